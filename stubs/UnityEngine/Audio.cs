// Stand-in for the Unity engine (UnityEngine): the audio listener, the game's ears.
namespace UnityEngine
{
    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }
}
