/// <summary>
/// The game's settings for this build.
/// </summary>
public static class GlobalSetup
{
    public static string AssetBundleVersion = "1";

    /// <summary>
    /// How much higher the camera looks, and how much larger it sees, on a phone's screen.
    /// </summary>
    public static float CameraOffsetForPhones = 1;
    public static float CameraScaleForPhones = 0.8f;
}
