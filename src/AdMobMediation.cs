/*
 * Loads and shows AdMob interstitial and rewarded video ads from one scene-persistent singleton
 * that Awake registers in Instance. Init must run once before anything is shown: it starts the SDK
 * with the app id, builds and loads each enabled ad type, and then restores the win and lose
 * counters from PlayerPrefs. Game code reports match results, and each result type has its own
 * counter that shows an interstitial only once every configured number of counted events. Every ad
 * is requested again right after it is shown or fails to load, so a loaded ad is usually waiting.
 * Both ad types share the open and close callbacks, and the rewarded-video flag tells them apart.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdMobMediation : MonoBehaviour
{
    [SerializeField]
    private bool _enableRewardedVideoAds;
    [SerializeField]
    private bool _enableInstersitialAds;

    /// <summary>
    /// PlayerPrefs keys under which SaveAdMediatorState and LoadAdMediatorState keep the two
    /// counters between sessions.
    /// </summary>
    private static readonly string KEY_WIN_MEDIATOR = "LOSE_MEDIATOR";
    private static readonly string KEY_LOSE_MEDIATOR = "WIN_MEDIATOR";

    private InterstitialAd _interstitialAd;

    private RewardBasedVideoAd _rewardBasedVideoAd;

    /// <summary>
    /// Set only while a rewarded video is being shown, so OnAdClosed runs the close callback for it
    /// and not for interstitials.
    /// </summary>
    private bool _isShowingRewardedVideo;

    private bool _isInitialized;

    /// <summary>
    /// Events counted since the last interstitial for each result type; reset to 0 whenever one is
    /// shown.
    /// </summary>
    private int _winMediator;
    private int _loseMediator;

    private Action onRewardBaseVideoFinished;
    private Action onRewardBaseVideoClosed;

    private static AdMobMediation _instance;
    public static AdMobMediation Instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// The ads object of the start, kept across scenes, with both kinds of ads on, as its inspector
    /// flags are set in the game's scene.
    /// </summary>
    public static AdMobMediation Create()
    {
        AdMobMediation mediation = new GameObject("AdMobMediation").AddComponent<AdMobMediation>();
        // AddComponent has already run Awake, so the instance is registered before this overwrite;
        // FromJsonOverwrite sets the private serialized flags, switching both ad types on before
        // Init reads them.
        JsonUtility.FromJsonOverwrite("{\"_enableRewardedVideoAds\":true,\"_enableInstersitialAds\":true}", mediation);
        return mediation;
    }

    public void Init()
    {
        if( _isInitialized )
        {
            Debug.Log("AdMobMediation: Already initialized !");
            return;
        }

        Debug.Log("AdMobMediation: Initialize app id: " + GlobalSetup.ProjectConfig.adMobAppId);

        MobileAds.Initialize(GlobalSetup.ProjectConfig.adMobAppId);

        if( _enableInstersitialAds )
        {
            InitInterstitialAd();
            RequestInterstitial();
        }

        if (_enableRewardedVideoAds) 
        {
            InitRewardBasedVideoAd();
            RequestRewardedVideo();
        }

        _isInitialized = true;

        // Runs after the requests and uses the current counters as defaults, so a fresh install
        // starts both at 0.
        LoadAdMediatorState();
    }

    public void ShowInterstitialAdWithWinMediator()
    {
        ShowInterstitialAdWithMediator(GlobalSetup.ProjectConfig.winLevelShowAdInterval, ref _winMediator);
    }

    public void ShowInterstitialWithLoseMediator()
    {
        ShowInterstitialAdWithMediator(GlobalSetup.ProjectConfig.loseLevelShowAdInterval, ref _loseMediator);
    }

    /// <summary>
    /// The end of a match: the local side's win or loss, counted by its mediator.
    /// </summary>
    public void ShowInterstitialWithMatchMediator(bool won)
    {
        if (won)
        {
            ShowInterstitialAdWithWinMediator();
        }
        else
        {
            ShowInterstitialWithLoseMediator();
        }
    }

    /// <summary>
    /// With interval 3, counted events raise the counter to 1 and 2 without an ad; the third makes
    /// it 3, and 3 % 3 is 0, so the counter resets and the ad shows. The counter is saved after
    /// every counted event.
    /// </summary>
    private void ShowInterstitialAdWithMediator(int mediationInterval, ref int mediator)
    {
        // _interstitialAd exists only if Init ran with interstitials enabled. While there is none
        // or no ad is loaded, the event is not counted at all.
        if( _interstitialAd != null && _interstitialAd.IsLoaded() )
        {
            mediator++;
            if( mediator % mediationInterval == 0 )
            {
                mediator = 0;
                ShowInterstitialAd();
            }

            SaveAdMediatorState();
        }
        else
        {
            Debug.LogWarning("AdMobMediation: ShowInterstitialAdWithMediator - Ad not yet loaded !");
        }
    }

    private void SaveAdMediatorState()
    {
        PlayerPrefs.SetInt( KEY_WIN_MEDIATOR, _winMediator );
        PlayerPrefs.SetInt( KEY_LOSE_MEDIATOR, _loseMediator );
    }

    private void LoadAdMediatorState()
    {
        _winMediator = PlayerPrefs.GetInt( KEY_WIN_MEDIATOR, _winMediator );
        _loseMediator = PlayerPrefs.GetInt( KEY_LOSE_MEDIATOR, _loseMediator );
    }

    private void ShowInterstitialAd()
    {
        if( !_enableInstersitialAds )
        {
            Debug.LogError("AdMobMediation: Trying to show interstitial ads when they are disabled !");
            return;
        }
        
        if( _interstitialAd.IsLoaded() )
        {
            _interstitialAd.Show();
            // Requests the next interstitial straight after Show, so one can be loading while this
            // one is on screen.
            RequestInterstitial();
        }
        else
        {
            Debug.LogWarning( "AdMobMediation: Interstitial ad not ready !" );
        }
    }

    private void ShowRewardBasedVideoAd( Action onRewardBaseVideoFinished, Action onRewardBaseVideoClosed = null )
    {
        if( !_enableRewardedVideoAds )
        {
            Debug.LogError("AdMobMediation: Trying to show reward based video ads when they are disabled !");
            return;
        }

        // The callbacks are stored only when the video can actually show, so a call that finds no
        // loaded ad leaves the earlier ones in place.
        if( _rewardBasedVideoAd.IsLoaded() )
        {
            this.onRewardBaseVideoFinished = onRewardBaseVideoFinished;
            this.onRewardBaseVideoClosed = onRewardBaseVideoClosed;
            _isShowingRewardedVideo = true;
            _rewardBasedVideoAd.Show();
            RequestRewardedVideo();
        }
        else
        {
            Debug.LogWarning( "AdMobMediation: Reward based video ad ad not ready !" );
        }
    }

    #region Interstitial ad
    private void RequestInterstitial()
    {
        AdRequest request = new AdRequest.Builder().Build();
        _interstitialAd.LoadAd( request ); 
    }

    private void InitInterstitialAd()
    {
        Debug.Log("AdMobMediation: Init interstitial: " + GlobalSetup.ProjectConfig.adMobInterstitialId);

        _interstitialAd = new InterstitialAd(GlobalSetup.ProjectConfig.adMobInterstitialId);

        _interstitialAd.OnAdFailedToLoad += OnInterstitialFailedToLoad;
        _interstitialAd.OnAdLoaded += OnInterstitialLoaded;
        _interstitialAd.OnAdOpening += OnAdOpening;
        _interstitialAd.OnAdClosed += OnAdClosed;
    }
    #endregion

    #region RewardedVideo ad
    private void InitRewardBasedVideoAd()
    {
        Debug.Log("AdMobMediation: Init interstitial: " + GlobalSetup.ProjectConfig.adMobRewardedVideoId);

        // This is the SDK's shared rewarded video object; the ad unit id is passed on each LoadAd
        // instead.
        _rewardBasedVideoAd = RewardBasedVideoAd.Instance;

        _rewardBasedVideoAd.OnAdFailedToLoad += OnRewardBasedVideoFailedToLoad;
        _rewardBasedVideoAd.OnAdLoaded += OnRewardBasedVideoLoaded;
        _rewardBasedVideoAd.OnAdOpening += OnAdOpening;
        _rewardBasedVideoAd.OnAdClosed += OnAdClosed;
        _rewardBasedVideoAd.OnAdRewarded += OnRewardUser;
    }

    private void RequestRewardedVideo()
    {
        AdRequest request = new AdRequest.Builder().Build();
        _rewardBasedVideoAd.LoadAd( request, GlobalSetup.ProjectConfig.adMobRewardedVideoId );
    }
    #endregion

    private void Awake()
    {
        if ( _instance == null )
        {
            _instance = this;
            // Keeps this object through scene loads; a later duplicate loses only its component,
            // not its GameObject.
            DontDestroyOnLoad( this );
        }
        else
        {
            Destroy( this );
            return;
        }
    }

    #region Callbacks
    private void OnInterstitialLoaded( object sender, EventArgs eventArgs)
    {
        Debug.Log("AdMobMediation: Interstitial ad loaded !");
    }

    private void OnInterstitialFailedToLoad( object sender, AdFailedToLoadEventArgs adFailedToLoadEventArgs )
    {
        Debug.Log("AdMobMediation: Interstitial ad failed to load ! Requesting again ! " + adFailedToLoadEventArgs.Message);
        // Retries at once, so loading repeats until a request succeeds.
        RequestInterstitial();
    }

    private void OnRewardBasedVideoLoaded( object sender, EventArgs eventArgs)
    {
        Debug.Log("AdMobMediation: Reward based video ad loaded !");
    }

    private void OnRewardBasedVideoFailedToLoad( object sender, AdFailedToLoadEventArgs adFailedToLoadEventArgs )
    {
        Debug.Log("AdMobMediation: Reward based video ad failed to load ! Requesting again !");
        RequestRewardedVideo();
    }

    private void OnRewardUser( object sender, GoogleMobileAds.Api.Reward reward)
    {
        // The reward's type and amount are not read; only the stored callback runs.
        if( onRewardBaseVideoFinished != null )
        {
            onRewardBaseVideoFinished();
        }
    }

    private void OnAdOpening( object sender, EventArgs eventArgs)
    {
        // Audio is paused only on iOS while any ad is open, and OnAdClosed resumes it.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            AudioListener.pause = true;
        }
    }

    private void OnAdClosed( object sender, EventArgs eventArgs)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            AudioListener.pause = false;
        }

        // The callbacks stay stored after close; only the flag is cleared, and the next rewarded
        // Show replaces them.
        if( _isShowingRewardedVideo )
        {
            if( onRewardBaseVideoClosed != null )
            {
                onRewardBaseVideoClosed();
            }

            _isShowingRewardedVideo = false;
        }
    }
    #endregion

}
