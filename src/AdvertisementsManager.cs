/*
 * Keeps a single persistent object that starts loading ads from several networks in Start and
 * offers three fallback chains: a splash interstitial, a game-reload interstitial and a rewarded
 * video. Each chain tries networks in a fixed order and stops at the first Show method that
 * returns true, which means an ad was ready and was shown. Most networks reload themselves from
 * their open, close or expiry callbacks. Every reward path ends in Reward, which hands off to
 * MainMenuScript.instance.GiveReward; the AdMob rewarded path instead sets a flag that Update
 * consumes.
 */
using System;
using System.Collections.Generic;
using AdColony;
using appnext;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using InterstitialAd = GoogleMobileAds.Api.InterstitialAd;

public class AdvertisementsManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so it is null for any script that reads it before this
    /// component's Start has run.
    /// </summary>
    public static AdvertisementsManager instance;

    //Admob interstitials
    private InterstitialAd adMob_Interstitial_1;
    private InterstitialAd adMob_Interstitial_2;

    //Admob Reward Ads
    private RewardBasedVideoAd adMob_RewardedVideo_1;

    //AdColony
    private AdColony.InterstitialAd AdColonyInterstitial;

    //Appnext
    private appnext.Interstitial appNext_Interstitial;


    [Header("AdMob Interstitials")]
    public string AdMobInterstitialID_1;
    public string AdMobInterstitialID_2;

    public string AdMobRewardedVideoID_1;

    [Header("AdColony")]
    public string AdColonyAppID;
    public string AdColonyZoneID;

    [Header("AppNext")]
    public string AppNextInterstitialID;

    [Header("UnityAds")]
    public string UnityGameId;

    private bool isAdColonyInitialized;
    private bool isAdColonyAvailable;
    private bool AdMobRewardBasedEventHandlersSet;
    private bool isAppNextLoaded;

    /// <summary>
    /// Set by the AdMob reward callback and cleared in Update right after Reward runs, so one AdMob
    /// reward is granted once, inside Unity's frame loop.
    /// </summary>
    private bool shouldRewardUser;

    [HideInInspector]
    public bool isAdsTime;
    private string appversion;
    private GameObject homeAdsTime;
    private GameObject restartAdsTime;
    // Use this for initialization
    private void Start()
    {
        instance = this;
        // Kept across scene loads because the splash screen shows an interstitial and loads
        // another scene immediately after; the ad objects and callbacks held here must survive
        // that.
        DontDestroyOnLoad(gameObject);

        RequestAppNextInterstitial();
        RequestAdmobInterstitial_1();
        RequestAdmobInterstitial_2();


        InitializeAdMobReward_1();

        // AdColonyHandlers must run before ConfigureAdColony so the configuration-completed
        // handler is already attached when configuration finishes.
        AdColonyHandlers();
        ConfigureAdColony();

        InitializeAppLovin();

        SetupChartboostHandlers();

        InitializeUnityAds();
    }



    private void Update()
    {

        if (shouldRewardUser)
        {
            Reward();
            shouldRewardUser = false;
        }
    }


    //Admob Interstitials
    private void RequestAdmobInterstitial_1()
    {
        adMob_Interstitial_1 = new InterstitialAd(AdMobInterstitialID_1);
        AdRequest request = new AdRequest.Builder().Build();
        adMob_Interstitial_1.LoadAd(request);

        // Each close destroys this object and builds a fresh one through this method, so every
        // shown interstitial is replaced by a newly loaded one.
        adMob_Interstitial_1.OnAdClosed += AdMob_Insterstitial_1_OnAdClosed;
    }


    public bool ShowAdmobInterstitial_1()
    {
        // Returns false without requesting anything when the ad has not loaded; the calling chain
        // then falls through to the next network.
        if (adMob_Interstitial_1.IsLoaded())
        {
            adMob_Interstitial_1.Show();
            return true;
        }
        else
        {
            return false;
        }

    }


    private void DestroyAdmobInterstitial_1()
    {
        if (adMob_Interstitial_1 != null)
        {
            adMob_Interstitial_1.Destroy();
        }
    }

    private void AdMob_Insterstitial_1_OnAdClosed(object sender, EventArgs e)
    {
        DestroyAdmobInterstitial_1();
        RequestAdmobInterstitial_1();
    }


    //Second Interstitial

    private void RequestAdmobInterstitial_2()
    {
        // Same cycle as the first interstitial but with its own ID and close handler, so the
        // splash and game-reload slots load and refresh independently.
        adMob_Interstitial_2 = new InterstitialAd(AdMobInterstitialID_2);
        AdRequest request = new AdRequest.Builder().Build();
        adMob_Interstitial_2.LoadAd(request);

        adMob_Interstitial_2.OnAdClosed += AdMob_Insterstitial_2_OnAdClosed;
    }


    public bool ShowAdmobInterstitial_2()
    {
        if (adMob_Interstitial_2.IsLoaded())
        {
            adMob_Interstitial_2.Show();
            return true;
        }
        else
        {
            return false;
        }

    }


    private void DestroyAdmobInterstitial_2()
    {
        if (adMob_Interstitial_2 != null)
        {
            adMob_Interstitial_2.Destroy();
        }
    }

    private void AdMob_Insterstitial_2_OnAdClosed(object sender, EventArgs e)
    {
        DestroyAdmobInterstitial_2();
        RequestAdmobInterstitial_2();
    }


    //Admob Reward Based Video Ads


    private void InitializeAdMobReward_1()
    {
        // RewardBasedVideoAd.Instance is a shared singleton, so after every close the same object
        // is reloaded rather than replaced.
        adMob_RewardedVideo_1 = RewardBasedVideoAd.Instance;


        RequestAdmobReward_1();
    }

    private void RequestAdmobReward_1()
    {
        // load the ad
        AdRequest request = new AdRequest.Builder()
        .Build();
        adMob_RewardedVideo_1.LoadAd(request, AdMobRewardedVideoID_1);


        // RequestAdmobReward_1 runs again after every close; without this guard the handlers would
        // be added again each time and one rewarded view would call back several times.
        if (!AdMobRewardBasedEventHandlersSet)
        {
            adMob_RewardedVideo_1.OnAdRewarded += AdMob_RewardedVideo_1_OnAdRewarded;
            adMob_RewardedVideo_1.OnAdClosed += AdMob_RewardedVideo_1_OnAdClosed;

            AdMobRewardBasedEventHandlersSet = true;
        }
    }

    private void AdMob_RewardedVideo_1_OnAdClosed(object sender, EventArgs e)
    {
        RequestAdmobReward_1();

    }

    /// <summary>
    /// Does not call Reward directly; it only raises shouldRewardUser for Update to act on.
    /// </summary>
    private void AdMob_RewardedVideo_1_OnAdRewarded(object sender, Reward e)
    {
        shouldRewardUser = true;
    }


    public bool ShowAdmobRewardedVideo_1()
    {
        if (adMob_RewardedVideo_1.IsLoaded())
        {
            adMob_RewardedVideo_1.Show();
            return true;
        }
        else
        {
            return false;
        }
    }








    //AppLovin for Reward Videos and Interstitials
    private void InitializeAppLovin()
    {



        AppLovin.InitializeSdk(); //initialize SDK
        AppLovin.LoadRewardedInterstitial(); //preload ad
        // The listener is registered by GameObject name, so incoming AppLovin events reach this
        // object by that name and are handled in onAppLovinEventReceived.
        AppLovin.SetUnityAdListener(this.gameObject.name); //set listener for incomig responses



    }

    /// <summary>
    /// numberOfInterstitial is passed straight to AppLovin: "1" from the splash chain, "2" from the
    /// game-reload chain. When nothing is preloaded it starts a preload for a later call and
    /// reports false.
    /// </summary>
    public bool ShowAppLovinInterstitial(string numberOfInterstitial)
    {
        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial(numberOfInterstitial);
            return true;
        }
        else
        {
            AppLovin.PreloadInterstitial();
            return false;
        }
    }

    public bool ShowAppLovinRewardedVideo()
    {
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial("Rewarded1");
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Events are matched by substring in this order; only REWARDAPPROVEDINFO grants a reward,
    /// HIDDENREWARDED loads the next rewarded ad, and load results do nothing.
    /// </summary>
    void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            Debug.Log("AppLovin - Nikola ti je dao nagradu budi zahvalan");
            Reward();
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            AppLovin.LoadRewardedInterstitial();
        }
        else if (ev.Contains("LOADEDREWARDED"))
        {
        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {

        }

    }











    //AdColony
    private void AdColonyHandlers()
    {
        Ads.OnConfigurationCompleted += (List<Zone> zones_) =>
        {

            // A null or empty zone list leaves isAdColonyInitialized false and makes no ad
            // request.
            if (zones_ == null || zones_.Count <= 0) { return; }
            isAdColonyInitialized = true;
            RequestAdColony();
        };
        Ads.OnRequestInterstitial += (AdColony.InterstitialAd ad_) =>
        {
            // The stored ad is what ShowAdColony checks; failure, closing and expiry clear it, and
            // closing also requests the next one.
            AdColonyInterstitial = ad_;
            isAdColonyAvailable = true;
        };
        Ads.OnRequestInterstitialFailed += () =>
        {
            isAdColonyAvailable = false;
            AdColonyInterstitial = null;
        };
        Ads.OnOpened += (AdColony.InterstitialAd ad_) =>
        {
            isAdColonyAvailable = false;
        };
        Ads.OnClosed += (AdColony.InterstitialAd ad_) =>
        {
            isAdColonyAvailable = false;
            AdColonyInterstitial = null;
            RequestAdColony();
        };
        Ads.OnExpiring += (AdColony.InterstitialAd ad_) =>
        {
            AdColonyInterstitial = null;
            isAdColonyAvailable = false;
        };
        Ads.OnRewardGranted += (string zoneId, bool success, string name, int amount) =>
        {
            Debug.Log("AdColony - Nikola ti je dao nagradu budi zahvalan");
            Reward();
        };
        Ads.OnCustomMessageReceived += (string type, string message) =>
        {
        };
    }

    private void ConfigureAdColony()
    {


        AppOptions options = new AppOptions();
        options.AdOrientation = AdColony.AdOrientationType.AdColonyOrientationAll;


        string[] zoneIds = new string[] { AdColonyZoneID };

        // Registers only the single configured zone; completion arrives through the
        // OnConfigurationCompleted handler set in AdColonyHandlers.
        Ads.Configure(AdColonyAppID, options, zoneIds);
    }

    private void RequestAdColony()
    {
        AdOptions adOptions = new AdOptions();

        adOptions.ShowPrePopup = true;
        adOptions.ShowPostPopup = true;

        Ads.RequestInterstitialAd(AdColonyZoneID, adOptions);
    }


    public bool ShowAdColony()
    {
        if (AdColonyInterstitial != null)
        {
            AdColony.Ads.ShowAd(AdColonyInterstitial);
            return true;
        }
        else
        {
            return false;
        }
    }














    //Chartboost Method Handlers
    private void SetupChartboostHandlers()
    {
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        // Only the initialization callback caches a rewarded video here; nothing in this class
        // re-caches after one is watched, and cacheChartboost is the public way to load another.
        Chartboost.didInitialize += Chartboost_didInitialize;
    }

    private void Chartboost_didInitialize(bool obj)
    {
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    }

    void didCompleteRewardedVideo(CBLocation location, int reward)
    {

        Debug.Log("Chartboost - Nikola ti je dao nagradu budi zahvalan");
        Reward();
    }

    public void cacheChartboost()
    {
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    }

    public bool ShowChartboost()
    {
        if (Chartboost.hasRewardedVideo(CBLocation.Default))
        {
            Chartboost.showRewardedVideo(CBLocation.Default);
            return true;
        }
        else
        {
            return false;
        }
    }







    //AppNext Methods Handlers

    public void RequestAppNextInterstitial()
    {
        appNext_Interstitial = new appnext.Interstitial(AppNextInterstitialID);
        appNext_Interstitial.loadAd();
        // Delegates are attached to each new Interstitial object; isAppNextLoaded is set by the
        // loaded callback and cleared when the ad opens or closes.
        appNext_Interstitial.onAdLoadedDelegate += AppNext_Interstitial_onAdLoadedDelegate;
        appNext_Interstitial.onAdClosedDelegate += AppNext_Interstitial_onAdClosedDelegate;
        appNext_Interstitial.onAdErrorDelegate += AppNext_Interstitial_onAdErrorDelegate;
        appNext_Interstitial.onAdOpenedDelegate += AppNext_Interstitial_onAdOpenedDelegate;
    }

    private void AppNext_Interstitial_onAdOpenedDelegate(Ad ad)
    {
        isAppNextLoaded = false;
    }

    private void AppNext_Interstitial_onAdErrorDelegate(Ad ad, string error)
    {
        
    }

    private void AppNext_Interstitial_onAdClosedDelegate(Ad ad)
    {

        // The same object is reloaded after closing; isAppNextLoaded stays false until
        // onAdLoadedDelegate fires again, and a load error leaves it false.
        appNext_Interstitial.loadAd();
        isAppNextLoaded = false;
    }



    private void AppNext_Interstitial_onAdLoadedDelegate(Ad ad)
    {

        isAppNextLoaded = true;
    }



    public bool ShowAppNextInterstitial()
    {
        // When not loaded, a whole new Interstitial is created and starts loading, so a later call
        // may succeed.
        if (isAppNextLoaded) {
                                appNext_Interstitial.showAd();
                                return true;
                            }
        else {
                RequestAppNextInterstitial();
                return false; 
             }

    }













    //Unity Ads Methods

    private void InitializeUnityAds()
    {
        // The second argument, false, turns off Unity Ads test mode.
        Advertisement.Initialize(UnityGameId, false);
    }




    public bool ShowUnityRewardAd()
    {
        // In AdCallbackhandler only ShowResult.Finished grants a reward; skipped or failed views
        // only log.
        var options = new ShowOptions { resultCallback = AdCallbackhandler };
        if (Advertisement.IsReady("rewardedVideo"))
        {

            Advertisement.Show("rewardedVideo", options);
            return true;
        }
        else return false;
    }

    private void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("UnityAds - Nikola gave you a reward, be grateful");
                Reward();
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am so dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;
        }
    }
    /// <summary>
    /// Every network's reward path ends here, so MainMenuScript.instance must be set by the time a
    /// reward arrives.
    /// </summary>
    public void Reward()
    {
        MainMenuScript.instance.GiveReward();
    }














    //Destroy Interstitials
    public void DestroyInterstitials()
    {
        // Destroys both AdMob interstitials without requesting replacements, unlike the close
        // handlers.
        DestroyAdmobInterstitial_1();
        DestroyAdmobInterstitial_2();

    }

    //Show Ad Methods
    public void ShowSplashInterstitial()
    {
        // Order is AdMob slot 1, AppLovin "1", then Appnext; if none is ready nothing is shown,
        // though the AppLovin and Appnext checks have started new loads.
        if (ShowAdmobInterstitial_1())
        {
            return;
        }
        else if (ShowAppLovinInterstitial("1"))
        {
            return;
        }
        else if (ShowAppNextInterstitial())
        {
            return;
        }
    }

    public void ShowRewardedVideo()
    {
        // Tries AdMob, Unity Ads, AppLovin, AdColony, then Chartboost; only when all five report
        // false does NoAdsMethod run.
        if (ShowAdmobRewardedVideo_1())
        {
            return;
        }
        else if (ShowUnityRewardAd())
        {
            return;
        }
        else if (ShowAppLovinRewardedVideo())
        {
            return;
        }
        else if (ShowAdColony())
        {
            return;
        }
        else if (ShowChartboost())
        {
            return;
        }
        else
        {
            MainMenuScript.instance.NoAdsMethod();
            return;
        }
    }

    public void ShowGameReloadInterstitial()
    {
        // Mirrors the splash chain but uses AdMob slot 2 and AppLovin "2", so the two interstitial
        // slots load separately.
        if (ShowAdmobInterstitial_2())
        {
            return;
        }
        else if (ShowAppLovinInterstitial("2"))
        {
            return;
        }
        else if (ShowAppNextInterstitial())
        {
            return;
        }
    }


}
