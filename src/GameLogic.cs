/*
 * Builds and runs one skirmish match. Awake sets the shared globals on The, then makes the camera,
 * UI, prefabs and scenery. It reads the settings, makes two opposed players, the map spawns and
 * each side's main building and hero, then services, advisors, sounds, keys and the HUD view.
 * Start hands the enemy, and the local side too when asked, to the computer, sets GameStarted so
 * buildings begin to work, and fills the HUD. Update drives the camera scroller, bottom panel and
 * sound queue in that order and logs a status line every 20 seconds. EndGame records the result
 * once and removes the computer players.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The skirmish level's root: its Awake and Start build the match, and each frame it runs the
/// parts of the match that have a ManualUpdate. The choices a menu would make (race, enemy race,
/// difficulty, a computer player for the local side) are read from PlayerPrefs.
/// </summary>
public class GameLogic : Script
{
    public const string SceneName = "Skirmish";

    /// <summary>
    /// Holds the map spawns and both main spawns; MakeHud and the status log read it.
    /// </summary>
    public List<BuildingSpawn> buildingSpawns = new List<BuildingSpawn>();
    public InputManager inputManager;
    public CameraScroller cameraScroller;
    public GameUIPanel gui;
    public SoundQueue soundQueue;
    public Dictionary<Race, RacePrefabConfig> raceSoundsMap;
    /// <summary>
    /// Building.Update does nothing until this is set in Start and after GameEnded is set.
    /// </summary>
    public bool GameStarted;
    public bool GameEnded;
    public PlayerClass Winner;
    /// <summary>
    /// Replaced by a new timer after each status report, so reports repeat every StatusInterval
    /// seconds.
    /// </summary>
    private Timer statusTimer = new Timer(StatusInterval);
    private const float StatusInterval = 20;

    /// <summary>What the skirmish scene holds: the object with the game's start component.</summary>
    public static void MakeScene()
    {
        // Adding the component to a new active object runs Awake at once; Start follows before the
        // first Update.
        new GameObject("GameLogic").AddComponent<GameLogic>();
    }

    void Awake()
    {
        // Set first, with Cells and Graph next, since later steps read them: MakePlayer passes
        // The.Graph.
        The.gameLogic = this;
        The.Cells = new Cells();
        The.Graph = SkirmishMap.MakeGraph();
        var cameraObject = new GameObject("Main Camera");
        // The tag lets Unity's Camera.main find this camera.
        cameraObject.tag = "MainCamera";
        The.camera = cameraObject.AddComponent<Camera>();
        The.ui = new GameObject("UI").AddComponent<UI>();
        // The UI root must exist before the panel is added to it.
        GuiBase.CheckOrAddUIRoot();
        gui = GuiBase.UIRoot2D.gameObject.AddComponent<GameUIPanel>();
        inputManager = gameObject.AddComponent<InputManager>();
        cameraScroller = cameraObject.AddComponent<CameraScroller>();
        // One monster kind stands for the whole set: once it is in the library, the match prefabs
        // are not added again.
        if (!PrefabLibrary.ContainsMonster(MonsterKind.SteamHero))
        {
            PrefabLibrary.Add(MatchPrefabs.Get());
        }
        MakeScenery();

        // Read before the players are made; Start picks the computer's config from it.
        Session.sessionPlayer.DifficultyLevel = Setting("Difficulty", DifficultyLevel.Normal);
        The.Players = new Players();
        // Each side gets its race, and the local side faces right while the enemy faces left.
        PlayerClass local = MakePlayer("Player", Setting("Race", Race.Human), GraphDirection.Right);
        PlayerClass enemy = MakePlayer("Enemy", Setting("EnemyRace", Race.Nature), GraphDirection.Left);
        The.Players.Local = local;
        local.Enemy = enemy;
        enemy.Enemy = local;
        // Marked as the computer, so Building.Update leaves its upgrades out of the statistics.
        enemy.player = Player.Computer;

        foreach (var spawn in SkirmishMap.Spawns())
        {
            buildingSpawns.Add(MakeSpawn(spawn.Key, spawn.Value, SkirmishMap.SpawnResources(spawn.Value)));
        }
        PlaceMain(local, SkirmishMap.MainSpawn);
        // The enemy's main spawn mirrors the local one: with a width of 100 and MainSpawn 10 it
        // stands at 90.
        PlaceMain(enemy, SkirmishMap.Width - SkirmishMap.MainSpawn);
        // Set after PlaceMain, which assigns DefaultSpawn; each side aims at the other's main
        // spawn.
        local.DefaultTarget = enemy.DefaultSpawn;
        enemy.DefaultTarget = local.DefaultSpawn;
        local.SpawnHero();
        enemy.SpawnHero();
        Debug.Log("GameLogic: skirmish match, " + local.Race + " against " + enemy.Race + ", " + Session.sessionPlayer.DifficultyLevel);
        Session.StartServices();
        raceSoundsMap = MakeAdvisors().ToDictionary(advisor => advisor.race);
        soundQueue = new SoundQueue(gameObject.AddComponent<AudioSource>());
        cInput.SetKey("ResearchTier", KeyCode.T);
        cInput.SetKey("BuildingMode", KeyCode.B);
        BottomPanelView.Make(gui);
    }

    void Start()
    {
        SkirmishConfig config = SkirmishConfig.ForDifficulty(Session.sessionPlayer.DifficultyLevel);
        StartComputer(The.Players.Local.Enemy, config);
        if (PlayerPrefs.GetInt("LocalAI") == 1)
        {
            StartComputer(The.Players.Local, config);
        }
        // Set before MakeHud; buildings produce from the next frame on.
        GameStarted = true;
        MakeHud();
    }

    /// <summary>
    /// Starts the HUD: its buttons, the minimap, an upgrade button for each building of the local
    /// side and build buttons for each spawn on its half of the field.
    /// </summary>
    private void MakeHud()
    {
        // The cast needs the concrete panel; a panel of another type throws here.
        BottomPanel panel = (BottomPanel)gui.bottomPanel;
        PlayerClass local = The.Players.Local;
        // The main building's upgrade button is added before the panel's ManualStart.
        BottomPanelView.AddUpgradeButton(local.MainBuilding);
        panel.ManualStart();
        // The hero already has its spells, so a button is added for each one.
        foreach (Spell spell in local.Hero.attackable.spells)
        {
            panel.SpellAdded(spell);
        }
        panel.AddMiniMap();
        panel.DrawMinimapSwitches();
        foreach (BuildingSpawn spawn in buildingSpawns)
        {
            // A spawn counts as near within half the map width of the local main spawn: with width
            // 100 and the main at 10, spawns from -40 to 60.
            bool near = Mathf.Abs(spawn.transform.position.x - local.DefaultSpawn.position.x) <= SkirmishMap.Width / 2;
            // Only empty spawns get build buttons, so the local main spawn itself is skipped.
            if (near && spawn.building == null)
            {
                BottomPanelView.AddSpawnListener(spawn);
            }
        }
        panel.SetGoal(Localization.Get("SkirmishGoal"));
    }

    /// <summary>
    /// The advisors of the races, each line in the session's language.
    /// </summary>
    private List<RacePrefabConfig> MakeAdvisors()
    {
        SoundsSetup setup = gameObject.AddComponent<SoundsSetup>();
        setup.Advisor = new List<RacePrefabConfig>();
        foreach (Race race in new[] { Race.Human, Race.Nature, Race.Aliens })
        {
            var advisor = new RacePrefabConfig { race = race };
            // Each public SoundPool field of the advisor gets a new pool named by the race
            // followed by the field's name.
            foreach (var field in typeof(RacePrefabConfig).GetFields().Where(f => f.FieldType == typeof(SoundPool)))
            {
                field.SetValue(advisor, new SoundPool { name = race + field.Name });
            }
            // Only the session's current language is set for each advisor.
            advisor.SetLanguages(new List<Language> { Session.CurrentLanguage });
            setup.Advisor.Add(advisor);
        }
        return setup.Advisor;
    }

    void Update()
    {
        cameraScroller.ManualUpdate();
        gui.bottomPanel.ManualUpdate();
        soundQueue.ManualUpdate();
        // No status lines are logged once the match is over.
        if (statusTimer.IsEnded() && !GameEnded)
        {
            statusTimer = new Timer(StatusInterval);
            foreach (PlayerClass player in The.Players)
            {
                // Buildings are counted from the spawns the side owns, and units as its
                // attackables that have a monster.
                Debug.Log(string.Format("{0} s, {1}: {2}; tier {3}, {4} buildings, {5} units",
                    Mathf.RoundToInt(Time.time), player.name, player.Resources, player.GetCurrentTier(),
                    buildingSpawns.Count(s => s.building != null && s.building.attackable.player == player),
                    The.Cells.GetAllUnits().Count(a => a.player == player && a.monster != null)));
            }
        }
    }

    /// <summary>
    /// Ends the match once, when a side's main building falls.
    /// </summary>
    public void EndGame(PlayerClass winner)
    {
        // A second call returns here, so the first winner stands.
        if (GameEnded)
        {
            return;
        }
        GameEnded = true;
        Winner = winner;
        Debug.Log("Match over: " + winner.name + " (" + winner.Race + ") wins at " + Mathf.RoundToInt(Time.time) + " s");
        // A win is shared where the partner shares by itself, a star for each third of the main building left.
        if (winner == The.Players.Local && PartnerSetup.CurrentPartnerConfig.AutoShare)
        {
            // One star for each started third of the main building's HP: full gives 3, half gives
            // ceil(1.5) = 2, a tenth gives 1.
            int stars = Mathf.CeilToInt(3 * winner.MainBuilding.attackable.HpPercent);
            Session.IntegrationService.CallStreamPublish(ShareFunctions.GetShareObjectWin(stars, Session.sessionPlayer.DifficultyLevel), true);
        }
        AdMobMediation.Instance.ShowInterstitialWithMatchMediator(winner == The.Players.Local);
        StatisticCollector.FinishLevel(winner == The.Players.Local ? FinishState.Win : FinishState.Lose, Time.time);
        // The computer players' components are removed, so they stop acting after the match.
        foreach (PlayerClass player in The.Players)
        {
            if (player.skirmishAI != null)
            {
                Destroy(player.skirmishAI);
            }
        }
    }

    /// <summary>
    /// The scenery behind the field, in as much detail as the quality level allows.
    /// </summary>
    private void MakeScenery()
    {
        var scenery = new GameObject("Scenery");
        // Kept inactive while the levels are filled, so the group's components wake with every
        // Quality already set.
        scenery.SetActive(false);
        QualityGroup group = scenery.AddComponent<QualityGroup>();
        // One level is made for each Quality value below Max, stored at its int index.
        for (Quality quality = 0; quality < Quality.Max; quality++)
        {
            var detail = new GameObject("Scenery" + quality);
            detail.transform.SetParent(scenery.transform, false);
            detail.AddComponent<UISprite>().spriteName = "scenery_" + quality;
            group.Qualities[(int)quality] = new QualityLOD { objects = { detail } };
        }
        scenery.SetActive(true);
    }

    /// <summary>
    /// Case-insensitive enum parse of a string pref; a missing key or a name outside the enum gives
    /// the fallback.
    /// </summary>
    internal static T Setting<T>(string key, T fallback) where T : struct
    {
        T value;
        return Enum.TryParse(PlayerPrefs.GetString(key), true, out value) ? value : fallback;
    }

    private PlayerClass MakePlayer(string name, Race race, GraphDirection forward)
    {
        PlayerClass player = new GameObject(name).AddComponent<PlayerClass>();
        player.sessionPlayer = Session.sessionPlayer;
        player.Setup(race, forward, The.Graph);
        // Each side starts with the map's start resources.
        player.Resources = new GameResources(SkirmishMap.StartResources);
        The.Players.Add(player);
        return player;
    }

    private BuildingSpawn MakeSpawn(float x, BuildingRole[] roles, GameResources resources)
    {
        var go = new GameObject("Spawn " + x);
        // Spawns stand on the field line at z 2, placed along x only.
        go.transform.position = new Vector3(x, 0, 2);
        BuildingSpawn spawn = go.AddComponent<BuildingSpawn>();
        spawn.Setup(roles, resources);
        return spawn;
    }

    private void PlaceMain(PlayerClass player, float x)
    {
        // A main spawn allows only the Main role and has its own resources.
        BuildingSpawn spawn = MakeSpawn(x, new[] { BuildingRole.Main }, SkirmishMap.MainSpawnResources);
        buildingSpawns.Add(spawn);
        player.DefaultSpawn = spawn.transform;
        // Place skips the cost check that Build makes, and a time of 0 makes the building Ready at
        // once.
        player.MainBuilding = spawn.Place(player.GetBuildingKind(BuildingRole.Main), player, 0);
    }

    private void StartComputer(PlayerClass player, SkirmishConfig config)
    {
        // The AI is started with the config before the side's spells are allowed to the computer.
        player.skirmishAI = player.gameObject.AddComponent<SkirmishAI>();
        player.skirmishAI.ManualStart(player, config);
        player.AllowSpellsToComputer();
        Debug.Log("GameLogic: the computer plays " + player.name);
    }
}
