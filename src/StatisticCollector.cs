/*
 * Collects gameplay, error and telemetry events into one static queue and writes them in batches
 * to every reporter that Init creates. Each public report method compares
 * GlobalSetup.LevelOfStatistic with its own threshold (1 to 4, where higher levels allow more
 * kinds of events) and checks StatisticEnabled. It then Adds a GameStat and calls Apply or Flush.
 * Flush sends only when an integration service exists and the internet is reachable; otherwise the
 * events stay queued for a later flush. Init has to run before events are flushed, because with no
 * reporters a flush clears the queue without writing anything, and GameStart uses EarlyFlush,
 * which needs no integration service.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StatisticCollector
{
    #region private
    /// <summary>
    /// With a threshold of 0, Apply flushes whenever the queue holds anything: one Add gives Count
    /// 1 &gt; 0 and triggers Flush, and a larger value would batch maxCount + 1 events per send. It
    /// is declared before requests, so that list's initial capacity reads the value 0.
    /// </summary>
    private static int maxCount = 0;
    /// <summary>
    /// Set only after the reporters are created, so a run that returns early on the developer
    /// network leaves it false and a later Init repeats the check.
    /// </summary>
    private static bool initialized = false;
    
    private static List<GameStat> requests = new List<GameStat>(maxCount);
    /// <summary>
    /// Keys are the log type joined with the message text, so Error reports each distinct message
    /// once per run, whatever its stack trace.
    /// </summary>
    private static HashSet<string> reportedErrors = new HashSet<string>();
    private static List<AbstractStatisticReporter> reporters = new List<AbstractStatisticReporter>();

    public static void Init()
    {
        if (initialized) return;
        // A machine whose address starts with the developer network prefix turns statistics off
        // for the whole session and gets no reporters or log hook.
        string ip = Network.player.ipAddress;
        if (ip.StartsWith(GlobalSetup.DeveloperNetwork))
        {
            GlobalSetup.StatisticEnabled = false;
            return;
        }
        foreach (StatisticsKind kind in GlobalSetup.statisticsKinds)
        {
            AbstractStatisticReporter reporter = CreateReporter(kind);
            if (reporter != null)
            {
                reporters.Add(reporter);
            }
        }
        initialized = true;
        // Hooked only once, because the initialized guard returns before this point on later
        // calls; from now on every logged error or exception is reported through Error.
        Debug.logMessage += OnLogMessage;
    }

    // The errors and exceptions of the log.
    private static void OnLogMessage(string logString, string stackTrace, LogType type)
    {
        if (type == LogType.Error || type == LogType.Exception)
        {
            // Log callbacks pass flush as false, so errors are queued through Apply; while
            // maxCount is 0 this still flushes at once.
            Error(type, logString, stackTrace, false);
        }
    }
    private static AbstractStatisticReporter CreateReporter(StatisticsKind kind)
    {
        AbstractStatisticReporter statReporter = null;
        // If a reporter's constructor or Init throws, the reporter is shut down when it was
        // already created and the method returns null, so Init skips it and keeps the others.
        try
        {
            switch (kind)
            {
                case StatisticsKind.Splunk:
                    statReporter = new SplunkUdpReporter();
                    statReporter.Init();
                    break;
                case StatisticsKind.PHP:
                    statReporter = new PhpReporter();
                    statReporter.Init();
                    break;
                case StatisticsKind.Umeng:
                    statReporter = new UmengStatisticReporter();
                    statReporter.Init();
                    break;
                default:
                    // Unknown kinds get EmptyStatisticCollector, which is added without calling
                    // Init.
                    statReporter = new EmptyStatisticCollector();
                    break;
            }
        }
        catch (Exception e)
        {
            Debug.Log("Failed to init stat client:" + e);
            if (statReporter != null)
            {
                statReporter.Shutdown();
                statReporter = null;
            }
        }
        return statReporter;
    }
    #endregion
    public static void UnitBuilt(Monster monster)
    {
        if (GlobalSetup.LevelOfStatistic < 4)
            return;
        // Units owned by Player.Computer are not reported.
        if (GlobalSetup.StatisticEnabled && monster.attackable.player.player != Player.Computer)
        {
            Add(new UnitBuiltStat(monster.MonsterKind.ToString(), monster.attackable.player.player));
            Apply();
        }
    }

    private static void Apply()
    {
        if (requests.Count > maxCount)
        {
            Flush();
        }
    }
    public static void EarlyFlush()
    {
        if (GlobalSetup.StatisticEnabled && Application.internetReachability != NetworkReachability.NotReachable)
        {
            // string.Format turns a null DeviceID into an empty string instead of passing null on.
            string deviceID = string.Format("{0}", GlobalSetup.DeviceID);

            if (requests.Count == 0) return;

            // The uid comes from the uid web argument rather than the integration service, so this
            // path works before a session service exists.
            var gameUpdate = new GameUpdate(requests, deviceID, SystemInfo.processorType, SystemInfo.graphicsDeviceName, Utils.GetWebArgument("uid"));

            foreach (AbstractStatisticReporter reporter in reporters)
            {
                reporter.Write(gameUpdate);
            }
            // The queue is cleared only after every reporter has received the batch, and only when
            // sending was attempted; while statistics are off or the device is offline, events
            // stay queued.
            requests.Clear();
        }
    }
    public static void Add(GameStat stat)
    {
        requests.Add(stat);
    }

    public static void Flush()
    {
        // All three conditions must hold, or the method returns silently and leaves requests
        // untouched for the next Flush or EarlyFlush.
        if (GlobalSetup.StatisticEnabled && Session.IntegrationServiceExists() && Application.internetReachability != NetworkReachability.NotReachable)
        {
            string deviceID = string.Format("{0}", GlobalSetup.DeviceID);

            if (requests.Count == 0)
                return;

            var gameUpdate = new GameUpdate(requests, deviceID, SystemInfo.processorType, SystemInfo.graphicsDeviceName, Session.IntegrationService.GetClientUid());

            foreach (AbstractStatisticReporter reporter in reporters)
            {
                reporter.Write(gameUpdate);
            }
            requests.Clear();
        }
    }

    public static void SpellCast(SpellKind spell, Spell theSpell)
    {
        if (GlobalSetup.LevelOfStatistic < 4)
            return;
        // These spell kinds are skipped, so only the other casts are reported.
        if (spell == SpellKind.BuildUnit || spell == SpellKind.SteamShot || spell == SpellKind.Lightning || spell == SpellKind.AlienShot)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new SpellCast(spell.ToString(), theSpell.player.player));
            Apply();
        }

    }

    public static void BuildingBuilt(BuildingKind kind, int level, float x, Building building)
    {
        
        if (GlobalSetup.LevelOfStatistic < 3)
            return;
        if (GlobalSetup.StatisticEnabled && building.attackable.player.player != Player.Computer)
        {
            // Goes into requests directly rather than through Add, with the same effect.
            requests.Add(new BuildingBuilt(kind.ToString(), level, x, building.attackable.player.player));
            Apply();
        }
    }

    public static void Researched(string name, Player player)
    {
        if (GlobalSetup.LevelOfStatistic < 4)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new Research(name, player));
            Apply();
        }
    }

    public static void PanelOpened(WindowPanelUnlock.PanelType panelType)
    {
        if (GlobalSetup.LevelOfStatistic < 4)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new PanelOpened(panelType.ToString()));
            Apply();
        }
    }

    public static void MainMenuLoading()
    {
        if (GlobalSetup.LevelOfStatistic < 3)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new MainMenuLoading());
            Apply();
        }
    }

    public static void HeroLevelReceived(int newHeroLevel)
    {
        if (GlobalSetup.LevelOfStatistic < 2)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new HeroLevelReceived(newHeroLevel));
            Apply();
        }
    }

    public static void HeroSkillUpgraded(SkillKind skillSelected, int skillLevel, int newHeroLevel)
    {
        if (GlobalSetup.LevelOfStatistic < 2)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new HeroLevelUp(skillSelected, skillLevel, newHeroLevel));
            Apply();
        }
    }

    public static void PlayerAuthorized(AuthData currentAuth, SaveProgressState saveState, int diamonds, string platform)
    {
        if (GlobalSetup.LevelOfStatistic < 1)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            // A null auth is reported with the token "unauthorized"; saveState is dereferenced and
            // must not be null.
            Add(new GameInit(currentAuth != null ? currentAuth.loginToken : "unauthorized", saveState.localSaveHash, saveState.remoteSaveHash, diamonds, Localization.language, platform));
            Apply();
        }
    }

    public static void ApplicationQuit(AuthData currentAuth)
    {
        if (GlobalSetup.LevelOfStatistic < 1)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new GameQuit(currentAuth != null ? currentAuth.loginToken : "unauthorized"));
            // Apply runs before OnQuit, so the quit event is written while the reporters are still
            // running.
            Apply();
            OnQuit();
        }
    }

    /// <summary>
    /// Reached only from ApplicationQuit, and only when statistics are enabled; the reporters stay
    /// in the list after Shutdown.
    /// </summary>
    private static void OnQuit()
    {
        foreach (AbstractStatisticReporter reporter in reporters)
        {
            reporter.Shutdown();
        }
    }

    public static void GameStolen(string domain)
    {
        if (GlobalSetup.LevelOfStatistic < 1)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new GameStolen(domain));
            Apply();
        }
    }

    public static void GenericEvent(string message, bool flush = true)
    {
        if (GlobalSetup.LevelOfStatistic < 4)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new GenericEvent(message));
            // While maxCount is 0 both branches end in Flush, because Add leaves at least one
            // event queued; passing flush as true skips the maxCount threshold if that value is
            // raised.
            if (flush)
            {
                Flush();
            }
            else
            {
                Apply();
            }
        }
    }

    public static void SupportEvent(string message, bool flush = true)
    {
        // There is no LevelOfStatistic check, so support messages are recorded at every statistic
        // level as long as statistics are enabled.
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new SupportEvent(message));
            if (flush)
            {
                Flush();
            }
            else
            {
                Apply();
            }
        }
    }

    public static void Error(LogType type, string logString, string stackTrace, bool flush)
    {
        // Errors raised in the Unity editor are never reported.
        if (Application.isEditor)
            return;
        if (GlobalSetup.LevelOfStatistic < 2)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            // A repeat of the same type and message is dropped before queuing, and the first
            // occurrence stays in reportedErrors for the rest of the run.
            if (reportedErrors.Contains(type + logString))
                return;
            reportedErrors.Add(type + logString);
            Add(new ErrorEvent(type.ToString(), logString, stackTrace));
            if (flush)
            {
                Flush();
            }
            else
            {
                Apply();
            }
        }
    }

    public static void MonsterUpgraded(MonsterKind kind, int newMonsterLevel)
    {
        if (GlobalSetup.LevelOfStatistic < 2)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new MonsterUpgrade(kind, newMonsterLevel));
            Apply();
        }

    }

    public static void SpellUpgraded(SpellKind spellKind, int newSpellLevel)
    {
        if (GlobalSetup.LevelOfStatistic < 2)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new SpellUpgrade(spellKind, newSpellLevel));
            Apply();
        }
    }

    public static void BuildingUpgraded(BuildingKind buildingKind, int newBuildingLevel)
    {
        if (GlobalSetup.LevelOfStatistic < 2)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new BuildingUpgrade(buildingKind, newBuildingLevel));
            Apply();
        }
    }

    public static void FinishLevel(FinishState finishState, float duration)
    {
        if (GlobalSetup.LevelOfStatistic < 1)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            // The difficulty is read from Session.sessionPlayer at the moment of reporting, so
            // that player must be set.
            Add(new LevelFinish(Session.sessionPlayer.DifficultyLevel, finishState, duration));
            Apply();
        }
    }

    public static void HackingAttempt(string hackedElement)
    {
        if (GlobalSetup.LevelOfStatistic < 1)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new HackingAttempt(hackedElement));
            Apply();
        }
    }

    public static void ReportConsume(WealthType resourceType, int delta, int balance, TransactionType txType)
    {
        if (GlobalSetup.LevelOfStatistic < 1)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            // txType is stored as its name, while resourceType is passed to TransactionReport as
            // is.
            Add(new TransactionReport(resourceType, delta, balance, txType.ToString()));
            Apply();
        }
    }

    public static void ReportSuccessfulUpgrade(ArtifactKind artifactKind, int level)
    {
        if (GlobalSetup.LevelOfStatistic < 2)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new ArtifactUpgrade(artifactKind, level));
            Apply();
        }
    }

    public static void ReportFailedUpgrade(ArtifactKind artifactKind, int level)
    {
        if (GlobalSetup.LevelOfStatistic < 2)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new ArtifactFailedUpgrade(artifactKind, level));
            Apply();
        }
    }

    public static void ReportArtifactSell(ArtifactKind artifactKind, int level)
    {
        if (GlobalSetup.LevelOfStatistic < 2)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new ArtifactSell(artifactKind, level));
            Apply();
        }
    }

    public static void SaveInfo(string localHash, string lastKnownServerHash, string serverHash, string description, string type)
    {
        if (GlobalSetup.LevelOfStatistic < 2)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            SaveInfo stat = new SaveInfo(localHash, lastKnownServerHash, serverHash, description, type);
            Add(stat);
            Apply();
        }    
    }  
    public static void SignatureWrong(string outsig, string url, string text, string byteArrayToHexString, string responseHeader)
    {
        if (GlobalSetup.LevelOfStatistic < 1)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            SignatureWrong stat = new SignatureWrong(outsig, url, text, byteArrayToHexString, responseHeader);
            Add(stat);
            Apply();
        }
    }

    public static void GameStart()
    {
        // There is no LevelOfStatistic check, and EarlyFlush is used so the start event can be
        // sent without an integration service.
        if (GlobalSetup.StatisticEnabled)
        {
            GameStart stat = new GameStart();
            Add(stat);
            EarlyFlush();
        }
    }

    public static void NetworkEvent(string eventType, string details)
    {
        if (GlobalSetup.LevelOfStatistic < 4)
            return;
        if (GlobalSetup.StatisticEnabled)
        {
            Add(new NetworkEvent(eventType, details));
            Apply();
        }
    }
}
