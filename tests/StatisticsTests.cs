/*
 * Tests the statistics collector: how the level setting gates events, that computer units go
 * unrecorded, that events queue while offline, and that each reporter writes its batch. Umeng
 * output is read from MobclickAgent.calls, PHP output from the game server's stored file, and
 * Splunk output from a loopback UDP socket. Because the collector keeps static state, the
 * constructor and Dispose both clear it through reflection.
 */
using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

public class StatisticsTests : IDisposable
{
    public StatisticsTests()
    {
        ResetCollector();
        MobclickAgent.calls.Clear();
    }

    // The collector inits its reporters once a run: each test starts it anew, and leaves it so.
    public void Dispose()
    {
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        ResetCollector();
    }

    private static void ResetCollector()
    {
        const BindingFlags Static = BindingFlags.NonPublic | BindingFlags.Static;
        // The private static fields are reached by name, so renaming initialized, reporters or
        // requests breaks this at run time.
        typeof(StatisticCollector).GetField("initialized", Static).SetValue(null, false);
        foreach (string list in new[] { "reporters", "requests" })
        {
            ((IList)typeof(StatisticCollector).GetField(list, Static).GetValue(null)).Clear();
        }
    }

    private static bool Recorded(string evnt)
    {
        // The trailing comma keeps a name from matching longer event names that begin with it.
        return MobclickAgent.calls.Any(call => call.StartsWith("onEvent(" + evnt + ","));
    }

    [Fact]
    public void TheLevelGatesTheEventsAndTheComputersUnitsAreNotRecorded()
    {
        // Level 3 lets building_built through but holds back research and unit_build.
        Match.Start("statistics=Umeng", "statistics.level=3", "LocalAI=1");
        Match.Run(60);
        Assert.True(Recorded("building_built"));
        Assert.False(Recorded("unit_build"));
        Assert.False(Recorded("research"));

        // The second match in the same test needs a fresh collector and an empty call log.
        ResetCollector();
        MobclickAgent.calls.Clear();
        Match.Start("statistics=Umeng");
        Match.Run(60);
        Assert.True(Recorded("research"));
        // This proves the computer did make non-hero monsters, so a missing unit_build comes from
        // filtering, not from a lack of units.
        Assert.Contains(The.Cells.GetAllUnits(), unit => unit.player.player == Player.Computer && unit.monster != null && unit.monster != The.Players.Local.Enemy.Hero);
        Assert.False(Recorded("unit_build"));
    }

    [Fact]
    public void EventsWaitInTheQueueWhileOfflineAndGoOutWithTheNextFlush()
    {
        PaymentTests.Start("statistics=Umeng");
        Application.internetReachability = NetworkReachability.NotReachable;
        // While unreachable, the research event waits in the queue. The hacking event sent once
        // back online flushes it along with itself.
        StatisticCollector.Researched("Scout", Player.Local);
        Assert.False(Recorded("research"));

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        StatisticCollector.HackingAttempt("rubies");
        Assert.True(Recorded("research"));
        Assert.True(Recorded("hacking_attempt"));
    }

    [Fact]
    public void EachReporterWritesTheBatchTillTheQuit()
    {
        // Port 0 binds any free loopback port, and the 5 s ReceiveTimeout makes Receive throw
        // rather than hang.
        using (var splunk = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            splunk.Client.ReceiveTimeout = 5000;
            PaymentTests.Start("statistics=PHP,Splunk,Umeng", "splunk=127.0.0.1:" + ((IPEndPoint)splunk.Client.LocalEndPoint).Port);
            Debug.LogError("Out of wood");
            PaymentTests.RunUntil(() => (GameServer.Stored("stats.php") ?? "").Contains("Out of wood"));

            Assert.Contains("\"evnt\":\"error\"", GameServer.Stored("stats.php"));
            IPEndPoint from = null;
            // Datagrams are read in order: game_loading first, then the logged error.
            Assert.Contains("evnt=\"game_loading\"", Encoding.UTF8.GetString(splunk.Receive(ref from)));
            Assert.Contains("message=\"Out of wood\"", Encoding.UTF8.GetString(splunk.Receive(ref from)));
            Assert.Contains(MobclickAgent.calls, call => call.StartsWith("onEvent(error,") && call.Contains("message=Out of wood"));

            EngineHost.Broadcast("OnApplicationQuit");
            Assert.True(Recorded("game_quit"));
            // Quitting records game_quit, and onPause is the last Umeng call.
            Assert.Equal("onPause()", MobclickAgent.calls.Last());
        }
    }
}
