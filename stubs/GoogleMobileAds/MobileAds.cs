// Stand-in for the Google Mobile Ads SDK for Unity (GoogleMobileAds.Api): an ad service. Each call is
// logged and recorded in MobileAds.calls. A request loads its ad a moment later (a second of game
// time) and raises OnAdLoaded, or OnAdFailedToLoad where no ad unit is named; Show of a loaded ad
// raises OnAdOpening, then, for a rewarded video, OnAdRewarded, then OnAdClosed, as when the player
// watches it to its end and closes it. A shown ad is used up until a new request loads one.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>Every call made to the SDK, as "method(arguments)".</summary>
        public static readonly List<string> calls = new List<string>();

        public static void Initialize(string appId)
        {
            Record("Initialize", appId);
        }

        internal static void Record(string method, params object[] args)
        {
            string call = method + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            Debug.Log("[ads] " + call);
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; internal set; }
    }

    public class Reward : EventArgs
    {
    }

    /// <summary>What the interstitial and the rewarded video share: loading, showing, their events.</summary>
    public abstract class Ad
    {
        private static Loader loader;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            MobileAds.Record(GetType().Name + ".Show");
            if (!loaded)
            {
                return;
            }
            loaded = false;
            Raise(OnAdOpening, EventArgs.Empty);
            Watched();
            Raise(OnAdClosed, EventArgs.Empty);
        }

        // What the player gets for watching the ad to its end.
        protected virtual void Watched()
        {
        }

        protected void Load(string adUnitId)
        {
            MobileAds.Record(GetType().Name + ".LoadAd", adUnitId);
            if (loader == null)
            {
                GameObject go = new GameObject("GoogleMobileAds");
                UnityEngine.Object.DontDestroyOnLoad(go);
                loader = go.AddComponent<Loader>();
            }
            loader.StartCoroutine(Loading(adUnitId));
        }

        private IEnumerator Loading(string adUnitId)
        {
            yield return new WaitForSeconds(1);
            if (string.IsNullOrEmpty(adUnitId))
            {
                Raise(OnAdFailedToLoad, new AdFailedToLoadEventArgs { Message = "no ad unit" });
                yield break;
            }
            loaded = true;
            Raise(OnAdLoaded, EventArgs.Empty);
        }

        protected void Raise<T>(EventHandler<T> handler, T args)
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private class Loader : MonoBehaviour
        {
        }
    }

    public class InterstitialAd : Ad
    {
        private readonly string adUnitId;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Load(adUnitId);
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;

        private RewardBasedVideoAd()
        {
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Load(adUnitId);
        }

        protected override void Watched()
        {
            Raise(OnAdRewarded, new Reward());
        }
    }
}
