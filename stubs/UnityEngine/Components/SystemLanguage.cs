// Stand-in for Unity's SystemLanguage: the languages an application can be localized to (a few of Unity's values, with Unity's numbers).
namespace UnityEngine
{
    /// <summary>A language, as Unity names it.</summary>
    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        French = 14,
        German = 15,
        Japanese = 22,
        Russian = 30,
        Spanish = 34,
        Unknown = 42,
    }
}
