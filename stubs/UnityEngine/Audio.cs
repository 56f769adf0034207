// Stand-in for the Unity engine (UnityEngine): the audio listener, the game's ears, and the audio
// sources that play clips; a played clip is logged, as there is no sound here, and plays for its
// length in Time.
namespace UnityEngine
{
    public static class AudioListener
    {
        public static float volume { get; set; } = 1;

        /// <summary>Whether all sound is paused.</summary>
        public static bool pause { get; set; }
    }

    public class AudioClip : Object
    {
        /// <summary>The clip's length in seconds.</summary>
        public float length { get; private set; }

        /// <summary>A blank clip of that many samples at the frequency.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        private float playingUntil;

        /// <summary>Whether a clip is playing: until its length has passed.</summary>
        public bool isPlaying { get { return Time.time < playingUntil; } }

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("[audio] " + name + " plays " + clip.name + " at " + Time.time + " s" + (AudioListener.volume > 0 ? "" : " (muted)"));
            playingUntil = Time.time + clip.length;
        }
    }
}
