/*
 * Records when a bonus was last used, how many uses were chained, and whether a one-time use is
 * allowed, and converts this to and from JSON. Fields at their default value are left out when
 * writing, and missing fields read back as defaults.
 */
using System;
using Boomlagoon.JSON;
using UnityEngine;

public class BonusHistory
{
    public DateTime lastUsed;
    public int chainedUse;
    public bool oneTimeAllowed;

    public BonusHistory()
    {
        // DateTime.MinValue equals default(DateTime), so a fresh history writes no lastUsed.
        lastUsed = DateTime.MinValue;
    }

    public BonusHistory (DateTime lastUsed, int chainedUse)
    {
        this.lastUsed = lastUsed;
        this.chainedUse = chainedUse;
    }

    public static BonusHistory Deserialize(string s)
    {
        return DeserializeJson(JsonObject.Parse(s));
    }

    public static BonusHistory DeserializeJson(JsonObject source)
    {
        if (source == null)
        {
            return null;
        }

        var bonusHistory = new BonusHistory();

        // An empty lastUsed, or one that fails to parse (logged), keeps DateTime.MinValue.
        if (!string.IsNullOrEmpty(source.GetString("lastUsed")))
        {
            try
            {
                bonusHistory.lastUsed = DateTime.Parse(source.GetString("lastUsed"));
            }
            catch (FormatException)
            {
                Debug.Log("Wrong date format: " + source.GetString("lastUsed"));
            }
        }

        bonusHistory.chainedUse = (int)source.GetLong("chainedUse");
        bonusHistory.oneTimeAllowed = source.GetBoolean("oneTimeAllowed");
        return bonusHistory;
    }


    public string Serialize()
    {
        return SerializeJson().ToString();
    }

    public JsonObject SerializeJson()
    {
        var result = new JsonObject();
        result.Add("_t", "BonusHistory");

        // A default date, zero chain count and false flag are each omitted, and DeserializeJson
        // restores MinValue for the missing date.
        if (lastUsed != default(DateTime))
        {
            result.Add("lastUsed", lastUsed.ToString());
        }

        if (chainedUse != 0)
        {
            result.Add("chainedUse", (long)chainedUse);
        }

        if (oneTimeAllowed)
        {
            result.Add("oneTimeAllowed", oneTimeAllowed);
        }

        return result;
    }
}
