/*
 * Wraps the IronSource ad SDK for interstitial, rewarded video, banner and offerwall ads behind
 * one persistent singleton. Start initializes the SDK, then registers event handlers for each ad
 * type. Game code calls the Show methods, which check readiness and store one pending callback;
 * the SDK event handlers later invoke that callback once and clear it. Rewarded videos are shown
 * through MyAdsManager, with OnAdsResult registered as its callback. A repeating timer and the
 * readiness checks keep requesting interstitial loads, and the banner stays hidden until
 * ShowBanner is called after it has loaded.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class AdIronSourcesManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points to the most recent AdIronSourcesManager to wake.
    /// </summary>
    public static AdIronSourcesManager instance;

    /// <summary>
    /// Passed to IronSource.Agent.init in Start.
    /// </summary>
    private string appKey = "YOUR_IRONSOURCE_APP_KEY";
    /// <summary>
    /// Replaced in Start by the advertiser id before setUserId is called, so this initial value
    /// never reaches the SDK.
    /// </summary>
    private string userId = "playfabId";
    /// <summary>
    /// Set true by the banner loaded event and false by the load-failed event; ShowBanner uses it
    /// to choose between displaying and loading.
    /// </summary>
    private bool isBannerLoaded = false;
    /// <summary>
    /// Checked once in Start; when false, banner events are not registered and no banner is loaded
    /// at startup.
    /// </summary>
    private bool isNeedBanner = true;
    /// <summary>
    /// Holds at most one pending interstitial callback; a new ShowInterstitial call overwrites one
    /// that has not run yet.
    /// </summary>
    private Action InterstitialCallBack = null;
    /// <summary>
    /// Pending rewarded-video callback, set by both ShowRewardVideo variants and cleared by the
    /// IronSource rewarded and show-failed handlers.
    /// </summary>
    private Action<bool> rewardVideoCallBack = null;
    private void Awake()
    {
        instance = this;
        Screen.fullScreen = true;
        // Keeps this object alive across scene loads so its handlers and repeating interstitial
        // check keep running.
        DontDestroyOnLoad(gameObject);
    }
    // Use this for initialization

    void Start()
    {
        Debug.Log("unity-script: AdIronSourcesManager Start called");

        // Configured before init is called.
        IronSourceConfig.Instance.setClientSideCallbacks(true);

        string id = IronSource.Agent.getAdvertiserId();
        Debug.Log("unity-script: IronSource.Agent.getAdvertiserId : " + id);

        //The integration helper validates the integration, should be removed before releasing your game
        Debug.Log("unity-script: IronSource.Agent.validateIntegration");
        IronSource.Agent.validateIntegration();

        Debug.Log("unity-script: unity version" + IronSource.unityVersion());

        userId = id;

        Debug.Log("unity-script: IronSource.Agent.init");
        // The user id is set before init so the SDK starts with it.
        IronSource.Agent.setUserId(userId);
        IronSource.Agent.init(appKey);

        // Handlers are registered only after init; InterstitialEventInit also starts the periodic
        // readiness check, and BannerEventInit issues the first banner load.
        InterstitialEventInit();
        RewardvideoEventInit();
        OfferWallEventInit();
        if (isNeedBanner)
        {
            BannerEventInit();
        }
    }
    void OnApplicationPause(bool pause)
    {
        Debug.Log("unity-script: AdIronSourcesManager OnApplicationPause");
        // Forwards every pause and resume to the SDK before the game's own handling.
        IronSource.Agent.onApplicationPause(pause);

        if (pause)
        {
            Debug.Log("Game Pause 一切停止");

            //暂停
        }
        else
        {
            // On resume, game time is restored to normal speed and the orientation check runs one
            // second later.
            Time.timeScale = 1f;
            Debug.Log("Game Enter 一切开始");
            //恢复
            StartCoroutine("WaitToChangeScreenOrientation");

        }
    }

    /// <summary>
    /// One second after resume, a portrait screen is set to Portrait, held for one frame by
    /// yielding a plain value, then switched to LandscapeLeft; a screen already in landscape is
    /// left untouched. Example: resuming in PortraitUpsideDown ends in LandscapeLeft about one
    /// second plus one frame later.
    /// </summary>
    IEnumerator WaitToChangeScreenOrientation()
    {
        yield return new WaitForSeconds(1);
        if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
        {
            ScreenOrientation orientation = ScreenOrientation.Portrait;
            Screen.orientation = orientation;
            yield return orientation;
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
    }

    /// <summary>
    /// Requests a top-positioned standard banner and hides it right away, so loading alone never
    /// makes the banner visible.
    /// </summary>
    void LoadBanner()
    {
        Debug.Log("unity-script: LoadBanner");

        IronSourceBannerSize size = IronSourceBannerSize.BANNER;
        IronSourceBannerPosition position = IronSourceBannerPosition.TOP;
        IronSource.Agent.loadBanner(size, position);
        IronSource.Agent.hideBanner();

    }

    /// <summary>
    /// Displays a loaded banner; otherwise it only starts a load, and because the loaded handler
    /// hides the banner, a later ShowBanner call is needed to make it appear.
    /// </summary>
    public void ShowBanner()
    {
        Debug.Log("unity-script: ShowBanner");
        if (isBannerLoaded)
        {
            IronSource.Agent.displayBanner();
            return;
        }
        LoadBanner();
    }

    public void HideBanner()
    {
        Debug.Log("unity-script: HideBanner");
        IronSource.Agent.hideBanner();
    }

    public bool IsBannerLoaded()
    {
        return isBannerLoaded;
    }

    void BannerEventInit()
    {
        // Marks the banner loaded and hides it again, so it stays hidden until ShowBanner displays
        // it.
        IronSourceEvents.onBannerAdLoadedEvent += () =>
        {
            isBannerLoaded = true;
            IronSource.Agent.hideBanner();
            Debug.Log("unity-script: AdIronSourcesManager onBannerAdLoadedEvent");
        };

        IronSourceEvents.onBannerAdLoadFailedEvent += (errorMessage) =>
        {
            isBannerLoaded = false;
            Debug.Log("unity-script: AdIronSourcesManager onBannerAdLoadFailedEvent : " + errorMessage.getDescription());
        };

        IronSourceEvents.onBannerAdClickedEvent += () =>
        {
            Debug.Log("unity-script: AdIronSourcesManager onBannerAdLoadedEvent");
        };

        IronSourceEvents.onBannerAdScreenPresentedEvent += () =>
        {
            Debug.Log("unity-script: AdIronSourcesManager onBannerAdLoadedEvent");
        };

        IronSourceEvents.onBannerAdScreenDismissedEvent += () =>
        {
            Debug.Log("unity-script: AdIronSourcesManager onBannerAdLoadedEvent");
        };

        IronSourceEvents.onBannerAdLeftApplicationEvent += () =>
        {
            Debug.Log("unity-script: AdIronSourcesManager onBannerAdLoadedEvent");
        };


        // Loading starts only after the loaded and failed handlers are attached, so the first
        // result is caught.
        LoadBanner();
    }
    public void LoadInterstitial()
    {
        Debug.Log("unity-script: LoadInterstitial");
        // Skips the request when an interstitial is already ready.
        if (!IronSource.Agent.isInterstitialReady())
        {
            IronSource.Agent.loadInterstitial();
        }

    }
    void InterstitialEventInit()
    {
        IronSourceEvents.onInterstitialAdReadyEvent += () =>
        {
            Debug.Log("unity-script: AdIronSourcesManager onInterstitialAdReadyEvent");
        };

        IronSourceEvents.onInterstitialAdLoadFailedEvent += (errorMessage) =>
        {
            Debug.Log("unity-script: AdIronSourcesManager onInterstitialAdLoadFailedEvent : " + errorMessage.getDescription());
        };

        // Show-succeeded, show-failed and closed all run the pending callback; whichever arrives
        // first runs and clears it, so it fires at most once per ShowInterstitial.
        IronSourceEvents.onInterstitialAdShowSucceededEvent += () =>
        {
            // The readiness check here requests a load for the next interstitial when none is
            // ready.
            IsInterstitialReady();
            if (InterstitialCallBack != null)
            {
                InterstitialCallBack();
                InterstitialCallBack = null;
            }
            Debug.Log("unity-script: AdIronSourcesManager onInterstitialAdShowSucceededEvent");
        };

        IronSourceEvents.onInterstitialAdShowFailedEvent += (errorMessage) =>
        {
            IsInterstitialReady();
            if (InterstitialCallBack != null)
            {
                InterstitialCallBack();
                InterstitialCallBack = null;
            }
            Debug.Log("unity-script: AdIronSourcesManager onInterstitialAdShowFailedEvent : " + errorMessage);
        };

        IronSourceEvents.onInterstitialAdClickedEvent += () =>
        {
            Debug.Log("unity-script: AdIronSourcesManager onInterstitialAdClickedEvent");
        };

        IronSourceEvents.onInterstitialAdOpenedEvent += () =>
        {
            Debug.Log("unity-script: AdIronSourcesManager onInterstitialAdOpenedEvent");
        };

        IronSourceEvents.onInterstitialAdClosedEvent += () =>
        {
            IsInterstitialReady();
            if (InterstitialCallBack != null)
            {
                InterstitialCallBack();
                InterstitialCallBack = null;
            }
            Debug.Log("unity-script: AdIronSourcesManager onInterstitialAdClosedEvent");
        };

        // Runs CheckInterstitial two seconds after setup and every 30 seconds after that; the
        // string must match the method name.
        InvokeRepeating("CheckInterstitial", 2, 30);

    }
    /// <summary>
    /// Called only by the repeating timer; discards the result and relies on IsInterstitialReady
    /// requesting a load when none is ready.
    /// </summary>
    void CheckInterstitial()
    {
        IsInterstitialReady();
    }
    public void ShowInterstitial(Action callBack)
    {
        // A stored IsCostMoney value of 1 skips ads and runs the callback at once; PlayerPrefs
        // returns 0 for a missing key, so ads show by default.
        if(PlayerPrefs.GetInt("IsCostMoney") == 1)
        {
            callBack();
            Debug.Log("unity-script: ShowInterstitial  no show ads");
            return;
        }
        Debug.Log("unity-script: ShowInterstitial");
        // When an ad is ready, the callback waits for an interstitial event; otherwise it runs
        // immediately and a load is requested, so a later call can show one.
        if (IsInterstitialReady())
        {
            InterstitialCallBack = callBack;
            IronSource.Agent.showInterstitial();
        }
        else
        {
            callBack();
            Debug.Log("unity-script: ShowInterstitial  Interstitial is not ready");
            LoadInterstitial();
        }

    }
    /// <summary>
    /// Returns the SDK's readiness and, as a side effect, requests a load whenever it is false.
    /// </summary>
    public bool IsInterstitialReady()
    {
        if (IronSource.Agent.isInterstitialReady())
        {
            return true;
        }
        else
        {
            LoadInterstitial();
            return false;
        }
    }


    /// <summary>
    /// Stores the callback before checking availability, so an unavailable video reports false
    /// synchronously; an available one is shown through MyAdsManager with OnAdsResult registered
    /// and an empty argument.
    /// </summary>
    public void ShowRewardVideo(Action<bool> callBack)
    {
        rewardVideoCallBack = callBack;
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            MyAdsManager.Instance.SetCallback(OnAdsResult);
            MyAdsManager.Instance.ShowAds(eMyAdsTypes.MyAdsType_Reward, "");
        }
        else
        {
            rewardVideoCallBack(false);
            Debug.Log("unity-script: ShowRewardVideo IronSource.Agent.isRewardedVideoAvailable - False");
        }

    }

    public bool IsRewardVideoLoaded()
    {
        return IronSource.Agent.isRewardedVideoAvailable();
    }

    void RewardvideoEventInit()
    {
        IronSourceEvents.onRewardedVideoAdOpenedEvent += () =>
        {
            Debug.Log("unity-script: AdIronSourcesManager onRewardedVideoAdOpenedEvent");
        };

        IronSourceEvents.onRewardedVideoAdClosedEvent += () =>
        {
            Debug.Log("unity-script: AdIronSourcesManager onRewardedVideoAdClosedEvent");
        };

        // Availability changes are only logged; readiness is queried directly whenever a video is
        // requested.
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += (isChanged) =>
       {

           Debug.Log("unity-script: AdIronSourcesManager onRewardedVideoAvailabilityChangedEvent isChanged : " + isChanged);
       };

        IronSourceEvents.onRewardedVideoAdStartedEvent += () =>
        {
            Debug.Log("unity-script: AdIronSourcesManager onRewardedVideoAdStartedEvent");
        };

        IronSourceEvents.onRewardedVideoAdEndedEvent += () =>
        {
            Debug.Log("unity-script: AdIronSourcesManager onRewardedVideoAdEndedEvent");
        };

        // Reports true to the pending callback and clears it, so later IronSource reward or
        // failure events do not call it again.
        IronSourceEvents.onRewardedVideoAdRewardedEvent += (ironSourcePlacement) =>
       {
           IsRewardVideoLoaded();
           if (rewardVideoCallBack != null)
           {
               rewardVideoCallBack(true);
               rewardVideoCallBack = null;
           }
           Debug.Log("unity-script: AdIronSourcesManager onRewardedVideoAdRewardedEvent");
       };

        // Reports false and clears the callback.
        IronSourceEvents.onRewardedVideoAdShowFailedEvent += (errorMessage) =>
        {
            IsRewardVideoLoaded();
            if (rewardVideoCallBack != null)
            {
                rewardVideoCallBack(false);
                rewardVideoCallBack = null;
            }
            Debug.Log("unity-script: AdIronSourcesManager onRewardedVideoAdShowFailedEvent : " + errorMessage.getDescription());
        };

        IronSourceEvents.onRewardedVideoAdClickedEvent += (ironSourcePlacement) =>
        {
            Debug.Log("unity-script: AdIronSourcesManager onInterstitialAdReadyEvent");
        };

    }
    void OfferWallEventInit()
    {
        IronSourceEvents.onOfferwallClosedEvent += () =>
        {
            Debug.LogError("unity-script : onOfferwallClosedEvent ");
        };

        IronSourceEvents.onOfferwallOpenedEvent += () =>
        {
            Debug.LogError("unity-script : onOfferwallOpenedEvent ");
        };

        IronSourceEvents.onOfferwallShowFailedEvent += (errorMessage) =>
        {
            Debug.LogError("unity-script : onOfferwallShowFailedEvent code  " + errorMessage.getCode() + "   des " + errorMessage.getDescription());
        };

        IronSourceEvents.onOfferwallAdCreditedEvent += (creditedMessage) =>
        {
            // Reads both credit counts from the event data and only logs them; no credits are
            // stored or granted here.
            int credits = Convert.ToInt32(creditedMessage["credits"]);
            int totalCredits = Convert.ToInt32(creditedMessage["totalCredits"]);

            Debug.LogError("unity-script : onOfferwallAdCreditedEvent  rewardNum : credits " + credits + "  totalRewardNum : totalCredits   " + totalCredits);
        };

        IronSourceEvents.onGetOfferwallCreditsFailedEvent += (errorMessage) =>
        {
            Debug.LogError("unity-script : onGetOfferwallCreditsFailedEvent code  " + errorMessage.getCode() + "   des " + errorMessage.getDescription());
        };

        IronSourceEvents.onOfferwallAvailableEvent += (isAvaulabe) =>
        {
            Debug.LogError("unity-script : onOfferwallAvailableEvent  isAvaulabe   " + isAvaulabe);
        };


    }

    public void ShowOfferWall()
    {
        // Shows nothing when no offerwall is available, and no callback reports the outcome to the
        // caller.
        if (IronSource.Agent.isOfferwallAvailable())
        {
            Debug.Log("unity-script ShowOfferWall");
            IronSource.Agent.showOfferwall();
        }
        else
        {
            Debug.Log("unity-script IronSource.Agent.isOfferwallAvailable - False");
        }
    }

    public bool IsOfferwallAvailable()
    {
        return IronSource.Agent.isOfferwallAvailable();
    }

    public void GetOfferwallCredits()
    {
        IronSource.Agent.getOfferwallCredits();
    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Forwards MyAdsManager results for reward ads only, passing its success flag straight to the
    /// pending callback; unlike the IronSource reward handlers, it leaves the callback field set.
    /// </summary>
    void OnAdsResult(eMyAdsTypes adsTypes, bool ret)
    {

        if (adsTypes != eMyAdsTypes.MyAdsType_Reward)
        {

            return;
        }

        if (rewardVideoCallBack != null)
        {
            rewardVideoCallBack(ret);
        }
    }

    /// <summary>
    /// Same flow as ShowRewardVideo, except arg is passed to MyAdsManager in place of an empty
    /// string.
    /// </summary>
    public void ShowRewardVideoArgument(Action<bool> callBack,string arg)
    {
        rewardVideoCallBack = callBack;
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            MyAdsManager.Instance.SetCallback(OnAdsResult);
            MyAdsManager.Instance.ShowAds(eMyAdsTypes.MyAdsType_Reward, arg);
        }
        else
        {
            rewardVideoCallBack(false);
            Debug.Log("unity-script: ShowRewardVideo IronSource.Agent.isRewardedVideoAvailable - False");
        }
    }
}
