// Stand-in for Unity's AudioClip: a named sound asset with no samples behind it.
namespace UnityEngine
{
    /// <summary>A sound asset; here only its name.</summary>
    public sealed class AudioClip : Object
    {
        private AudioClip()
        {
        }

        /// <summary>Makes a clip, as Unity's AudioClip.Create does (its samples are silence).</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            return clip;
        }
    }
}
