using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's session: who plays and with what settings, across the scenes.
/// </summary>
public static class Session
{
    public static SessionPlayer sessionPlayer = new SessionPlayer();

    /// <summary>
    /// The kind of game being played.
    /// </summary>
    public static GameType GameType = GameType.Skirmish;

    /// <summary>
    /// The scene that the loading screen loads: the skirmish level by default.
    /// </summary>
    public static string SceneToLoad = GameLogic.SceneName;

    /// <summary>
    /// Whether the loading screen shows a tip.
    /// </summary>
    public static bool ShowHints = true;

    /// <summary>
    /// What runs once the current level is loaded again; none is scheduled here.
    /// </summary>
    public static Action ScheduledLoadCurrentGameLevelAction;

    private static readonly List<string> errors = new List<string>();
    private static int errorsPrinted;

    static Session()
    {
        Debug.logMessage += (text, stack, type) =>
        {
            if (type == LogType.Error || type == LogType.Exception)
            {
                errors.Add(text);
            }
        };
    }

    /// <summary>
    /// Loads the scene, through the loading screen where asked.
    /// </summary>
    public static void LoadScene(string scene, bool loadingScreen, Action onLoaded)
    {
        SceneToLoad = scene;
        Application.LoadLevel(loadingScreen ? LoadingVersusScene.Name : scene);
        if (onLoaded != null)
        {
            onLoaded();
        }
    }

    /// <summary>
    /// Shows the errors logged since the last time.
    /// </summary>
    public static void PrintErrors()
    {
        for (; errorsPrinted < errors.Count; errorsPrinted++)
        {
            Debug.Log("Shown on screen: " + errors[errorsPrinted]);
        }
    }

    /// <summary>
    /// What collecting a ruby item does.
    /// </summary>
    public static void CollectRubyCallback()
    {
        Debug.Log("Ruby collected");
    }

    public static IntegrationService IntegrationService;

    public static Language CurrentLanguage = Language.English;

    private static readonly Dictionary<string, Language> Locales = new Dictionary<string, Language>
    {
        { "en", Language.English },
        { "ru", Language.Russian },
        { "zh", Language.Chinese }
    };

    /// <summary>
    /// Starts the session's services once, on an object kept across the scenes: the player's wealth
    /// is read back, and the integration service starts the payment service that GlobalSetup names.
    /// </summary>
    public static void StartServices()
    {
        if (IntegrationServiceExists())
        {
            return;
        }
        sessionPlayer.Load();
        StatisticCollector.Init();
        StatisticCollector.GameStart();
        GameObject services = new GameObject("IntegrationService");
        UnityEngine.Object.DontDestroyOnLoad(services);
        IntegrationService = services.AddComponent<IntegrationService>();
        IntegrationService.Init();
        AdMobMediation.Create().Init();
    }

    public static bool IntegrationServiceExists()
    {
        return IntegrationService != null;
    }

    public static SessionPlayer GetPlayer()
    {
        return sessionPlayer;
    }

    /// <summary>
    /// The kind of the player's hero, by their race.
    /// </summary>
    public static MonsterKind GetMyMonsterKind()
    {
        return TiersSetup.Heroes[GetPlayer().Race];
    }

    /// <summary>
    /// The kind of the hero that the player fights in the match, as the hero of its race (not the
    /// enemy's own copy of it, such as SteamHeroEnemy).
    /// </summary>
    public static MonsterKind GetEnemyMonsterConverted()
    {
        return TiersSetup.Heroes[The.Players.Local.Enemy.Race];
    }

    /// <summary>
    /// The campaign level played, from 1, and the level that a win opens next (or the endless level
    /// once the campaign is done). A skirmish, the only game here, is on no campaign level: 0 and
    /// none.
    /// </summary>
    public static int GetCurrentLevelIndex()
    {
        return 0;
    }

    public static CampaignLevel DetectNextUnlockedOrEndlessLevel()
    {
        return null;
    }

    /// <summary>
    /// The language of a locale such as "ru_RU" or "zh-CN"; the default one where the locale names
    /// none of the game's languages.
    /// </summary>
    public static void TrySetLanguage(string locale, Language defaultLanguage)
    {
        if (locale == null || locale.Length < 2 || !Locales.TryGetValue(locale.Substring(0, 2).ToLower(), out CurrentLanguage))
        {
            CurrentLanguage = defaultLanguage;
        }
        Localization.language = CurrentLanguage.ToString();
        Debug.Log("Language: " + CurrentLanguage);
    }

    /// <summary>
    /// Saves the player on this device and, once the server has authorized them, on the server;
    /// updateDate stamps the save with the time now.
    /// </summary>
    public static void SaveToServer(bool localSave, bool cloudSave, bool updateDate)
    {
        if (updateDate)
        {
            sessionPlayer.SaveDate = DateTime.UtcNow;
        }
        if (localSave)
        {
            sessionPlayer.Save();
        }
        if (cloudSave && IntegrationServiceExists() && IntegrationService.CurrentAuth != null)
        {
            SaveRequest save = new SaveRequest(sessionPlayer);
            IntegrationService.WrapRequest(save);
            IntegrationService.StartCoroutine(IntegrationService.SendPostRequest(save, delegate { Debug.Log("Saved on the server"); }, null));
        }
    }
}

/// <summary>
/// A level of a campaign, by the name that its texts are keyed by.
/// </summary>
public class CampaignLevel
{
    public string name;

    public string GetLevelName()
    {
        return name;
    }
}
