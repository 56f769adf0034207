// Stand-in for the Unity engine (UnityEngine): the audio listener, the game's ears, and the audio
// sources that play clips; a played clip is logged, as there is no sound here.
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
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("[audio] " + name + " plays " + clip.name + (AudioListener.volume > 0 ? "" : " (muted)"));
        }
    }
}
