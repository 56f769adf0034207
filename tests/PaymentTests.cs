/*
 * Runs the payment services against a local game server that is started once for the whole test
 * run on a free loopback port. Each test restarts the services with its own settings. The tests
 * cover the editor's cheat purchases and friend sync, the Amazon rubies callback, the session
 * headers on requests and a Play Store purchase. Other test classes use Start, RunUntil and Server
 * from here.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class PaymentTests : IDisposable
{
    internal static readonly string Server = StartServer();

    private static string StartServer()
    {
        // Port 0 lets the OS pick a free port. The probe listener is stopped straight away so the
        // game server can take that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        GameServer.Start(address);
        return address;
    }

    // A new start of the game with the settings given as KEY=VALUE, as the host's --set.
    internal static void Start(params string[] settings)
    {
        EngineHost.Reset();
        // Java calls are recorded across starts, so they are cleared here to hold only this
        // start's calls.
        AndroidJavaObject.calls.Clear();
        PlayerPrefs.SetString("server", Server);
        foreach (string setting in settings)
        {
            // Only the first '=' splits the setting, so JSON values keep any further '='.
            PlayerPrefs.SetString(setting.Split('=', 2)[0], setting.Split('=', 2)[1]);
        }
        Session.StartServices();
    }

    /// <summary>
    /// Runs at most 200 frames of 0.05 s, which is 10 s of game time. It returns quietly if the
    /// condition never holds, and the caller's asserts then fail.
    /// </summary>
    internal static void RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 200 && !done(); i++)
        {
            EngineHost.Frame(0.05f);
        }
    }

    // The editor, which only a test makes, leaves with it.
    public void Dispose()
    {
        // A test that sets isEditor would otherwise leave it on for the later tests of the run.
        Application.isEditor = false;
    }

    [Fact]
    public void CheatsPurchaseCreditsTheItemsRubies()
    {
        Application.isEditor = true;
        Start();
        // In the editor, purchases are credited at once: 55 rubies saved under wealth.RUBIES, plus
        // the premium account enchant.
        Session.IntegrationService.Purchase(ItemType.purchase_55_rubies_playstore);
        Session.IntegrationService.Purchase(ItemType.premium_account);

        Assert.Equal(55, Session.IntegrationService.Get(WealthType.RUBIES));
        Assert.Equal(55, PlayerPrefs.GetInt("wealth.RUBIES"));
        Assert.True(Session.IntegrationService.HasEnchant(WealthType.PREMIUM_ACCOUNT));
    }

    [Fact]
    public void CheatsFriendsSyncGoesThroughTheServer()
    {
        Application.isEditor = true;
        Start();
        RunUntil(() => Session.IntegrationService.CurrentAuth != null);
        Session.IntegrationService.GetComponent<CheatsPaymentService>().SyncFriends("[{\"_t\":\"SyncFriend\",\"uid\":\"f1\",\"name\":\"Ann\",\"photo\":\"ann.png\",\"lastName\":\"Lee\"}]");
        RunUntil(() => Session.IntegrationService.friends.Count > 0);

        Assert.Equal("Ann", Session.IntegrationService.friends[0].name);
        Assert.Equal("ann.png", Session.IntegrationService.friends[0].photo);
    }

    [Fact]
    public void AmazonRubiesCallbackCreditsOnlyAnIncrease()
    {
        Start("payment=Amazon");
        // The purchase only calls the adapter. The balance moves only with the adapter's
        // callbacks.
        Session.IntegrationService.Set(WealthType.RUBIES, 50);
        Session.IntegrationService.Purchase(ItemType.purchase_rubies);
        Assert.Contains("com.dalderio.amazon.AmazonAdapter.purchase(purchase_rubies)", AndroidJavaObject.calls);
        Assert.Equal(50, Session.IntegrationService.Get(WealthType.RUBIES));

        // The Java side's callbacks, sent to the services' object.
        GameObject.Find("IntegrationService").SendMessage("AmazonRubiesCallback", "80");
        GameObject.Find("IntegrationService").SendMessage("AmazonRubiesCallback", "70");

        // Only a rise is taken. The 80 over 50 sets the balance to 80 and reports 30 to the
        // adapter, while the later 70 is below 80 and ignored.
        Assert.Equal(80, Session.IntegrationService.Get(WealthType.RUBIES));
        Assert.Contains("com.dalderio.amazon.AmazonAdapter.onRubiesChanged(30)", AndroidJavaObject.calls);
    }

    [Fact]
    public void RequestsCarryTheSessionHeadersToTheServer()
    {
        Start();
        RunUntil(() => Session.IntegrationService.CurrentAuth != null);
        // The request is wrapped first so that it carries the partner, client and user headers.
        // The client is the GoogleAdId value.
        var payment = new InitPayment("UC") { type = "purchase_25_rubies_playstore" };
        Session.IntegrationService.WrapRequest(payment);
        string link = null;
        Session.IntegrationService.StartCoroutine(Session.IntegrationService.SendPostRequest(payment, response => link = WWWRequestEncoder.DecodeResponse<Payment>(response).externalLink, null));
        RunUntil(() => link != null);

        string client = GoogleAdId.GetId();
        string user = Session.IntegrationService.CurrentAuth.userId.ToString();
        // ToString joins the header names and values with no separators, then adds the request
        // path.
        Assert.Equal("Request: InitPayment, headers partner:PlaystoreAndroidclient:" + client + "user:" + user + " url: payment/init", payment.ToString());
        Assert.StartsWith(Server + "pay/", link);

        // The Play Store's billing answers unpaid.
        Session.IntegrationService.Purchase(ItemType.purchase_25_rubies_playstore);
        // Only the billing call is made, and with no payment nothing is credited.
        Assert.Contains("purchase_25_rubies_playstore", Unibiller.purchases);
        Assert.Equal(0, Session.IntegrationService.Get(WealthType.RUBIES));
    }
}
