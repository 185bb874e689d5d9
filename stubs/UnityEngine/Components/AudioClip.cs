// Stand-in for Unity's AudioClip: a named sound asset with no samples behind it.
namespace UnityEngine
{
    /// <summary>A sound asset; here only its name and length.</summary>
    public sealed class AudioClip : Object
    {
        private AudioClip()
        {
        }

        public int samples { get; private set; }

        public int channels { get; private set; }

        public int frequency { get; private set; }

        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

        /// <summary>Makes a clip, as Unity's AudioClip.Create does (its samples are silence).</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.samples = lengthSamples;
            clip.channels = channels;
            clip.frequency = frequency;
            return clip;
        }
    }
}
