using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdsTests
{
    // AdMobMediation keeps the win count under "LOSE_MEDIATOR" and the loss count under "WIN_MEDIATOR".
    private const string WinCount = "LOSE_MEDIATOR";
    private const string LossCount = "WIN_MEDIATOR";

    private static int Shows()
    {
        return MobileAds.calls.Count(call => call == "InterstitialAd.Show()");
    }

    [Fact]
    public void TheIntervalsNthWinShowsTheInterstitialWithTheCountKeptFromEarlierRuns()
    {
        Match.Start(WinCount + "=2");
        Match.Run(2);
        MobileAds.calls.Clear();
        The.gameLogic.EndGame(Match.Local);

        Assert.Equal(1, Shows());
        Assert.Equal(0, PlayerPrefs.GetInt(WinCount));
    }

    [Fact]
    public void LossesCountOnlyOnceTheAdIsLoadedAndShowOnEverySecond()
    {
        Match.Start();
        MobileAds.calls.Clear();
        AdMobMediation.Instance.ShowInterstitialWithLoseMediator();
        Assert.Equal(0, PlayerPrefs.GetInt(LossCount));

        Match.Run(2);
        AdMobMediation.Instance.ShowInterstitialWithLoseMediator();
        Assert.Equal(1, PlayerPrefs.GetInt(LossCount));
        Assert.Equal(0, Shows());
        AdMobMediation.Instance.ShowInterstitialWithLoseMediator();
        Assert.Equal(1, Shows());
    }

    [Fact]
    public void WithInterstitialsOffAMatchsEndIsNotCounted()
    {
        Match.Start();
        Object.DestroyImmediate(AdMobMediation.Instance);
        new GameObject("Ads").AddComponent<AdMobMediation>().Init();
        AdMobMediation.Instance.ShowInterstitialWithMatchMediator(true);

        Assert.Equal(0, PlayerPrefs.GetInt(WinCount));
    }

    [Fact]
    public void AdvertisingIdIsAskedOfJavaUntilItIsKnownThenKept()
    {
        EngineHost.Reset();
        AndroidJavaObject.calls.Clear();
        GoogleAdId.adId = null;
        PlayerPrefs.SetString("android.advertisingId", "");
        Assert.Equal("", GoogleAdId.GetId());

        PlayerPrefs.SetString("android.advertisingId", "ad-1");
        Assert.Equal("ad-1", GoogleAdId.GetId());
        PlayerPrefs.SetString("android.advertisingId", "ad-2");
        Assert.Equal("ad-1", GoogleAdId.GetId());
        Assert.Equal(2, AndroidJavaObject.calls.Count(call => call.EndsWith(".getAdvertisingId()")));
    }
}
