// Stand-in for the Unity engine's audio: sounds are lines in the engine log with the volume heard.
using System.Globalization;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool ignoreListenerVolume;
        internal float left;

        public bool isPlaying => left > 0f;

        public void PlayOneShot(AudioClip clip)
        {
            float heard = volume * (ignoreListenerVolume ? 1f : AudioListener.volume);
            Engine.log.Add(gameObject.name + " plays " + clip.name + " at volume " + heard.ToString("0.##", CultureInfo.InvariantCulture));
        }

        public void Play()
        {
            // Unlike Unity, where isPlaying turns false when the clip ends, this stub only sets
            // left and never counts it down.
            left = clip.length;
            PlayOneShot(clip);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
