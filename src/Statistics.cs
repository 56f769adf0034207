using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using UnityEngine;

/// <summary>
/// Who plays a side: the player of this device, or the computer.
/// </summary>
public enum Player
{
    Local,
    Computer
}

/// <summary>
/// The main menu's window that unlocks a panel; the menu is not part of this code, so no panel is
/// named.
/// </summary>
public class WindowPanelUnlock
{
    public enum PanelType
    {
        None
    }
}

/// <summary>
/// An event of the game for the statistics: its name (evnt) and, in its public fields, what it
/// carries.
/// </summary>
public class GameStat
{
    public string evnt;

    public GameStat(string evnt)
    {
        this.evnt = evnt;
    }

    /// <summary>
    /// For a stat that sets evnt itself; the number is not used.
    /// </summary>
    public GameStat(int unused)
    {
    }

    /// <summary>
    /// Where the stat is posted: the game server's statistics script.
    /// </summary>
    public virtual string url
    {
        get { return GlobalSetup.StatisticsPath; }
    }
}

public class GameInit : GameStat
{
    public string token;
    public string localSaveHash;
    public string remoteSaveHash;
    public int diamonds;
    public string language;
    public string platform;

    public GameInit(string token, string localSaveHash, string remoteSaveHash, int diamonds, string language, string platform)
        : base("game_init")
    {
        this.token = token;
        this.localSaveHash = localSaveHash;
        this.remoteSaveHash = remoteSaveHash;
        this.diamonds = diamonds;
        this.language = language;
        this.platform = platform;
    }
}

public class GameStolen : GameStat
{
    public string domain;

    public GameStolen(string domain)
        : base("game_stolen")
    {
        this.domain = domain;
    }
}

public class ErrorEvent : GameStat
{
    public string type;
    public string message;
    public string stackTrace;

    public ErrorEvent(string type, string message, string stackTrace)
        : base("error")
    {
        this.type = type;
        this.message = message;
        this.stackTrace = stackTrace;
    }
}

public class TransactionReport : GameStat
{
    public WealthType resource;
    public int delta;
    public int balance;
    public string transaction;

    public TransactionReport(WealthType resource, int delta, int balance, string transaction)
        : base("transaction")
    {
        this.resource = resource;
        this.delta = delta;
        this.balance = balance;
        this.transaction = transaction;
    }
}

public class SaveInfo : GameStat
{
    public string localHash;
    public string lastKnownServerHash;
    public string serverHash;
    public string description;
    public string type;

    public SaveInfo(string localHash, string lastKnownServerHash, string serverHash, string description, string type)
        : base("save_info")
    {
        this.localHash = localHash;
        this.lastKnownServerHash = lastKnownServerHash;
        this.serverHash = serverHash;
        this.description = description;
        this.type = type;
    }
}

public class SignatureWrong : GameStat
{
    public string outsig;
    public string requestUrl;
    public string text;
    public string hex;
    public string responseHeader;

    public SignatureWrong(string outsig, string requestUrl, string text, string hex, string responseHeader)
        : base("signature_wrong")
    {
        this.outsig = outsig;
        this.requestUrl = requestUrl;
        this.text = text;
        this.hex = hex;
        this.responseHeader = responseHeader;
    }
}

/// <summary>
/// A batch of events with the device they come from and the player's uid.
/// </summary>
public class GameUpdate
{
    public List<GameStat> stats;
    public string deviceId;
    public string cpu;
    public string gpu;
    public string uid;

    public GameUpdate(List<GameStat> stats, string deviceId, string cpu, string gpu, string uid)
    {
        this.stats = new List<GameStat>(stats);
        this.deviceId = deviceId;
        this.cpu = cpu;
        this.gpu = gpu;
        this.uid = uid;
    }

    /// <summary>
    /// The batch as JSON, each stat with all its fields and its class ("_t").
    /// </summary>
    public string Serialize()
    {
        var stat = new JsonArray(stats.Select(s => JsonNode.Parse(WWWRequestEncoder.Encode(s))).ToArray());
        return new JsonObject { ["deviceId"] = deviceId, ["cpu"] = cpu, ["gpu"] = gpu, ["uid"] = uid, ["stats"] = stat }.ToJsonString();
    }
}

/// <summary>
/// Where the statistics' batches go: Init once, Write for each batch, Shutdown at the end.
/// </summary>
public abstract class AbstractStatisticReporter
{
    public virtual void Init()
    {
    }

    public abstract void Write(GameUpdate gameUpdate);

    public virtual void Shutdown()
    {
    }
}

/// <summary>
/// Sends each event as a UDP datagram to Splunk's input (GlobalSetup.SplunkAddress): a line of
/// key="value" pairs, the device's and the event's.
/// </summary>
public class SplunkUdpReporter : AbstractStatisticReporter
{
    private UdpClient client;
    private IPEndPoint splunk;

    public override void Init()
    {
        string[] address = GlobalSetup.SplunkAddress.Split(':');
        splunk = new IPEndPoint(IPAddress.Parse(address[0]), int.Parse(address[1]));
        client = new UdpClient();
    }

    public override void Write(GameUpdate gameUpdate)
    {
        foreach (GameStat stat in gameUpdate.stats)
        {
            var fields = new Dictionary<string, string> { { "device", gameUpdate.deviceId }, { "cpu", gameUpdate.cpu }, { "gpu", gameUpdate.gpu }, { "uid", gameUpdate.uid } };
            string line = string.Join(" ", fields.Concat(UmengStatisticReporter.ConvertObjectToHashTable(stat)).Select(f => f.Key + "=\"" + f.Value + "\""));
            byte[] datagram = Encoding.UTF8.GetBytes(line);
            client.Send(datagram, datagram.Length, splunk);
        }
    }

    public override void Shutdown()
    {
        if (client != null)
        {
            client.Close();
        }
    }
}

/// <summary>
/// Posts each batch, as JSON, to the statistics script on the game server (GlobalSetup.StatisticsPath).
/// </summary>
public class PhpReporter : AbstractStatisticReporter
{
    public override void Write(GameUpdate gameUpdate)
    {
        new WWW(GlobalSetup.StatisticsPath, Encoding.UTF8.GetBytes(gameUpdate.Serialize()), new Dictionary<string, string>());
    }
}

/// <summary>
/// The reporter of a kind that has none: the batches go nowhere.
/// </summary>
public class EmptyStatisticCollector : AbstractStatisticReporter
{
    public override void Write(GameUpdate gameUpdate)
    {
    }
}
