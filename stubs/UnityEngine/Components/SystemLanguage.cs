// Stand-in for Unity's SystemLanguage: the languages an application can be localized to (the one the game uses, with Unity's number).
namespace UnityEngine
{
    /// <summary>A language, as Unity names it.</summary>
    public enum SystemLanguage
    {
        English = 10,
    }
}
