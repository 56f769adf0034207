/// <summary>
/// The game's settings for this build.
/// </summary>
public static class GlobalSetup
{
    public static string AssetBundleVersion = "1";
}
