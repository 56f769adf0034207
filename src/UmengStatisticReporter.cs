/*
 * Sends each queued GameStat to the Umeng analytics agent as a named event with string parameters.
 * Init creates a GameObject that survives scene loads and hosts the MobclickAgent component,
 * setting the game version before adding it, and Shutdown pauses the agent and destroys that
 * object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;


class UmengStatisticReporter : AbstractStatisticReporter
{
    private GameObject gameObject;

    private MobclickAgent mobclickAgent;

    public UmengStatisticReporter()
        : base()
    {

    }

    public override void Write(GameUpdate gameUpdate)
    {
        foreach (GameStat gameStat in gameUpdate.stats)
        {
            var dictionary = ConvertObjectToHashTable(gameStat);
            // evnt is removed because it is already sent as the event id.
            dictionary.Remove("evnt");
            MobclickAgent.onEvent(gameStat.evnt, dictionary);
        }
    }

    public override void Init()
    {
        gameObject = new GameObject("_UmengStats");
        MobclickAgent.gameVersion = GlobalSetup.GameVersion;
        mobclickAgent = gameObject.AddComponent<MobclickAgent>();
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
    }

    public override void Shutdown()
    {
        MobclickAgent.onPause();
        UnityEngine.Object.Destroy(gameObject);
    }

    public static Dictionary<string, string> ConvertObjectToHashTable(object myObject)
    {
        var hashTable = new Dictionary<string, string>();
        var fields = myObject.GetType().GetFields();
        foreach (var field in fields)
        {
            var value = field.GetValue(myObject);
            // Null fields are skipped, so unset strings send no parameter.
            if (value != null)
            hashTable.Add(field.Name, value.ToString());
        }
        return hashTable;
    }
}
