using UnityEngine;

public static class UIUtils
{
    /// <summary>
    /// Mutes the game's sound, or brings it back; the choice is kept in the setting "SoundMuted".
    /// </summary>
    public static void ToggleSound()
    {
        PlayerPrefs.SetInt("SoundMuted", IsSoundMuted() ? 0 : 1);
        AudioListener.volume = IsSoundMuted() ? 0 : 1;
    }

    public static bool IsSoundMuted()
    {
        return PlayerPrefs.GetInt("SoundMuted") == 1;
    }
}
