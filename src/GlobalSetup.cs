using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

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

    public static string DeviceID { get { return SystemInfo.deviceUniqueIdentifier; } }

    /// <summary>
    /// The game server's address: the setting "server", this machine by default.
    /// </summary>
    public static string ServerUrl { get { return PlayerPrefs.GetString("server", "http://127.0.0.1:8090/"); } }

    /// <summary>
    /// The payment service outside the editor: the setting "payment" (PlayStore, Amazon, Empty,
    /// Bririrel), the partner PlaystoreAndroid's PlayStore by default.
    /// </summary>
    public static string PaymentService { get { return PlayerPrefs.GetString("payment", "PlayStore"); } }

    /// <summary>
    /// Whether the HUD offers the fullscreen button.
    /// </summary>
    public static bool allowFullScreen = true;

    public static ProjectConfig ProjectConfig = new ProjectConfig();

    public static string GameVersion = "1.0";

    /// <summary>
    /// Statistics are on, unless the device is on the developers' network (addresses beginning
    /// with DeveloperNetwork).
    /// </summary>
    public static bool StatisticEnabled = true;
    public static string DeveloperNetwork = "192.168.0.";

    /// <summary>
    /// How many of the game's events are recorded, from 1 (the session's) to 4 (every unit and
    /// spell): the setting "statistics.level", 4 by default.
    /// </summary>
    public static int LevelOfStatistic { get { return PlayerPrefs.GetInt("statistics.level", 4); } }

    /// <summary>
    /// Where the events go: the setting "statistics", reporters such as "PHP,Splunk,Umeng"; none
    /// by default.
    /// </summary>
    public static IEnumerable<StatisticsKind> statisticsKinds
    {
        get
        {
            return PlayerPrefs.GetString("statistics").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Select(kind => (StatisticsKind)Enum.Parse(typeof(StatisticsKind), kind, true));
        }
    }

    /// <summary>
    /// The statistics script on the game server, where the PHP reporter posts the events.
    /// </summary>
    public static string StatisticsPath { get { return ServerUrl + "stats.php"; } }

    /// <summary>
    /// Where the Splunk reporter sends the events, one UDP datagram each: the setting "splunk",
    /// HOST:PORT, this machine's port 8091 by default.
    /// </summary>
    public static string SplunkAddress { get { return PlayerPrefs.GetString("splunk", "127.0.0.1:8091"); } }
}

/// <summary>
/// The build's ad settings: the AdMob app and ad units (Google's test ones), and after how many
/// wins, or losses, an interstitial shows.
/// </summary>
public class ProjectConfig
{
    public string adMobAppId = "ca-app-pub-3940256099942544~3347511713";
    public string adMobInterstitialId = "ca-app-pub-3940256099942544/1033173712";
    public string adMobRewardedVideoId = "ca-app-pub-3940256099942544/5224354917";
    public int winLevelShowAdInterval = 3;
    public int loseLevelShowAdInterval = 2;
}
