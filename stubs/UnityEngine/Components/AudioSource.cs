// Stand-in for Unity's AudioSource: the sound device. There is no sound here; playing logs the clip's name.
namespace UnityEngine
{
    /// <summary>Plays clips; each play is logged with Debug.Log.</summary>
    public class AudioSource : Behaviour
    {
        /// <summary>Plays the clip once: logs "AudioSource.PlayOneShot: name".</summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null)
            {
                Debug.LogError("PlayOneShot was called with a null AudioClip.");
                return;
            }
            Debug.Log("AudioSource.PlayOneShot: " + clip.name);
        }
    }
}
