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

    public List<BuildingSpawn> buildingSpawns = new List<BuildingSpawn>();
    public InputManager inputManager;
    public CameraScroller cameraScroller;
    public GameUIPanel gui;
    public bool GameStarted;
    public bool GameEnded;
    public PlayerClass Winner;
    private Timer statusTimer = new Timer(StatusInterval);
    private const float StatusInterval = 20;

    /// <summary>What the skirmish scene holds: the object with the game's start component.</summary>
    public static void MakeScene()
    {
        new GameObject("GameLogic").AddComponent<GameLogic>();
    }

    void Awake()
    {
        The.gameLogic = this;
        The.Cells = new Cells();
        The.Graph = SkirmishMap.MakeGraph();
        var cameraObject = new GameObject("Main Camera");
        cameraObject.tag = "MainCamera";
        The.camera = cameraObject.AddComponent<Camera>();
        The.ui = new GameObject("UI").AddComponent<UI>();
        GuiBase.CheckOrAddUIRoot();
        gui = GuiBase.UIRoot2D.gameObject.AddComponent<GameUIPanel>();
        inputManager = gameObject.AddComponent<InputManager>();
        cameraScroller = cameraObject.AddComponent<CameraScroller>();

        Session.sessionPlayer.DifficultyLevel = Setting("Difficulty", DifficultyLevel.Normal);
        The.Players = new Players();
        PlayerClass local = MakePlayer("Player", Setting("Race", Race.Human), GraphDirection.Right);
        PlayerClass enemy = MakePlayer("Enemy", Setting("EnemyRace", Race.Nature), GraphDirection.Left);
        The.Players.Local = local;
        local.Enemy = enemy;
        enemy.Enemy = local;
        enemy.player = Player.Computer;

        foreach (var spawn in SkirmishMap.Spawns())
        {
            buildingSpawns.Add(MakeSpawn(spawn.Key, spawn.Value, SkirmishMap.SpawnResources(spawn.Value)));
        }
        PlaceMain(local, SkirmishMap.MainSpawn);
        PlaceMain(enemy, SkirmishMap.Width - SkirmishMap.MainSpawn);
        local.DefaultTarget = enemy.DefaultSpawn;
        enemy.DefaultTarget = local.DefaultSpawn;
        local.SpawnHero();
        enemy.SpawnHero();
        Debug.Log("GameLogic: skirmish match, " + local.Race + " against " + enemy.Race + ", " + Session.sessionPlayer.DifficultyLevel);
        Session.StartServices();
    }

    void Start()
    {
        SkirmishConfig config = SkirmishConfig.ForDifficulty(Session.sessionPlayer.DifficultyLevel);
        StartComputer(The.Players.Local.Enemy, config);
        if (PlayerPrefs.GetInt("LocalAI") == 1)
        {
            StartComputer(The.Players.Local, config);
        }
        GameStarted = true;
    }

    void Update()
    {
        cameraScroller.ManualUpdate();
        if (statusTimer.IsEnded() && !GameEnded)
        {
            statusTimer = new Timer(StatusInterval);
            foreach (PlayerClass player in The.Players)
            {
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
        if (GameEnded)
        {
            return;
        }
        GameEnded = true;
        Winner = winner;
        Debug.Log("Match over: " + winner.name + " (" + winner.Race + ") wins at " + Mathf.RoundToInt(Time.time) + " s");
        AdMobMediation.Instance.ShowInterstitialWithMatchMediator(winner == The.Players.Local);
        StatisticCollector.FinishLevel(winner == The.Players.Local ? FinishState.Win : FinishState.Lose, Time.time);
        foreach (PlayerClass player in The.Players)
        {
            if (player.skirmishAI != null)
            {
                Destroy(player.skirmishAI);
            }
        }
    }

    private static T Setting<T>(string key, T fallback) where T : struct
    {
        T value;
        return Enum.TryParse(PlayerPrefs.GetString(key), true, out value) ? value : fallback;
    }

    private PlayerClass MakePlayer(string name, Race race, GraphDirection forward)
    {
        PlayerClass player = new GameObject(name).AddComponent<PlayerClass>();
        player.sessionPlayer = Session.sessionPlayer;
        player.Setup(race, forward, The.Graph);
        player.Resources = new GameResources(SkirmishMap.StartResources);
        The.Players.Add(player);
        return player;
    }

    private BuildingSpawn MakeSpawn(float x, BuildingRole[] roles, GameResources resources)
    {
        var go = new GameObject("Spawn " + x);
        go.transform.position = new Vector3(x, 0, 2);
        BuildingSpawn spawn = go.AddComponent<BuildingSpawn>();
        spawn.Setup(roles, resources);
        return spawn;
    }

    private void PlaceMain(PlayerClass player, float x)
    {
        BuildingSpawn spawn = MakeSpawn(x, new[] { BuildingRole.Main }, SkirmishMap.MainSpawnResources);
        buildingSpawns.Add(spawn);
        player.DefaultSpawn = spawn.transform;
        player.MainBuilding = spawn.Place(player.GetBuildingKind(BuildingRole.Main), player, 0);
    }

    private void StartComputer(PlayerClass player, SkirmishConfig config)
    {
        player.skirmishAI = player.gameObject.AddComponent<SkirmishAI>();
        player.skirmishAI.ManualStart(player, config);
        player.AllowSpellsToComputer();
        Debug.Log("GameLogic: the computer plays " + player.name);
    }
}
