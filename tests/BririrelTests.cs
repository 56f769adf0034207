/*
 * Starts the services with the Bririrel payment setting and a qiho.login profile, then waits for
 * authorisation, which also asks the Java side for friends. A purchase must then reach Java as a
 * purchase call that carries a payment link on the local test server. The ruby balance stays at
 * zero, because issuing the link credits nothing.
 */
using UnityEngine;
using Xunit;

public class BririrelTests
{
    [Fact]
    public void BririrelPurchaseSendsInitPaymentAndCallsJavaWithTheLink()
    {
        PaymentTests.Start("payment=Bririrel", "qiho.login={\"id\":\"q7\",\"nick\":\"Bri\",\"name\":\"Bri Rel\",\"avatar\":\"a.png\"}");
        PaymentTests.RunUntil(() => Session.IntegrationService.CurrentAuth != null);
        Assert.Contains("com.unity3d.player.UnityPlayer.currentActivity.listFriends()", AndroidJavaObject.calls);

        Session.IntegrationService.Purchase(ItemType.purchase_25_rubies_playstore);
        string purchase = "com.unity3d.player.UnityPlayer.currentActivity.purchase(purchase_25_rubies_playstore, 0.99, 0.99, , " + PaymentTests.Server + "pay/";
        PaymentTests.RunUntil(() => AndroidJavaObject.calls.Exists(call => call.StartsWith(purchase)));

        Assert.Contains(AndroidJavaObject.calls, call => call.StartsWith(purchase));
        Assert.Equal(0, Session.IntegrationService.Get(WealthType.RUBIES));
    }
}
