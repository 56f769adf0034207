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
