// Stand-in for the ironSource ad network SDK (not rebuilt): no ad is fetched or drawn; each call
// answers at once, on the caller's thread, through the SDK's events.
using System;
using System.Collections.Generic;
using UnityEngine;

public class IronSource
{
    public static IronSource Agent = new IronSource();

    static readonly IronSourceError notInitialised = new IronSourceError(508, "ironSource is not initialised");
    /// <summary>
    /// A fresh random id on each run, where the real SDK returns the device's advertising id.
    /// </summary>
    readonly string _advertiserId = Guid.NewGuid().ToString();
    bool _initialised, _interstitialReady;
    int _offersCompleted, _offersCredited;

    public static string unityVersion() { return "stand-in"; }

    public string getAdvertiserId() { return _advertiserId; }

    /// <summary>
    /// Only logs, whereas the real SDK checks the app's SDK and adapter setup and logs what it
    /// finds.
    /// </summary>
    public void validateIntegration() { Debug.Log("IronSource: integration of the stand-in is valid"); }

    public void setUserId(string userId) { Debug.Log("IronSource: user id " + userId); }

    /// <summary>Rewarded video and offerwall become available; their events are raised on the next frame.</summary>
    public void init(string appKey)
    {
        _initialised = true;
        Debug.Log("IronSource: init " + appKey);
        Host.NextFrame(() =>
        {
            IronSourceEvents.onRewardedVideoAvailabilityChangedEvent?.Invoke(true);
            IronSourceEvents.onOfferwallAvailableEvent?.Invoke(true);
        });
    }

    public void onApplicationPause(bool isPaused) { Debug.Log("IronSource: application paused " + isPaused); }

    public void loadBanner(IronSourceBannerSize size, IronSourceBannerPosition position)
    {
        if (_initialised) IronSourceEvents.onBannerAdLoadedEvent?.Invoke();
        else IronSourceEvents.onBannerAdLoadFailedEvent?.Invoke(notInitialised);
    }

    public void displayBanner() { Debug.Log("IronSource: banner shown"); }

    public void hideBanner() { Debug.Log("IronSource: banner hidden"); }

    public void loadInterstitial()
    {
        // Ready at once whenever initialised, whereas the real SDK loads the ad over the network
        // and may fail to fill it.
        _interstitialReady = _initialised;
        if (_initialised) IronSourceEvents.onInterstitialAdReadyEvent?.Invoke();
        else IronSourceEvents.onInterstitialAdLoadFailedEvent?.Invoke(notInitialised);
    }

    public bool isInterstitialReady() { return _interstitialReady; }

    public void showInterstitial()
    {
        if (!_interstitialReady)
        {
            IronSourceEvents.onInterstitialAdShowFailedEvent?.Invoke(new IronSourceError(509, "no interstitial is ready"));
            return;
        }
        _interstitialReady = false;
        IronSourceEvents.onInterstitialAdOpenedEvent?.Invoke();
        IronSourceEvents.onInterstitialAdShowSucceededEvent?.Invoke();
        IronSourceEvents.onInterstitialAdClosedEvent?.Invoke();
    }

    public bool isRewardedVideoAvailable() { return _initialised; }

    public void showRewardedVideo() { showRewardedVideo("DefaultRewardedVideo"); }

    public void showRewardedVideo(string placementName)
    {
        if (!_initialised)
        {
            IronSourceEvents.onRewardedVideoAdShowFailedEvent?.Invoke(new IronSourceError(509, "no rewarded video is available"));
            return;
        }
        IronSourceEvents.onRewardedVideoAdOpenedEvent?.Invoke();
        IronSourceEvents.onRewardedVideoAdStartedEvent?.Invoke();
        IronSourceEvents.onRewardedVideoAdEndedEvent?.Invoke();
        // Rewards every show, whereas the real SDK rewards only a video that the user has watched
        // through.
        IronSourceEvents.onRewardedVideoAdRewardedEvent?.Invoke(new IronSourcePlacement(placementName));
        IronSourceEvents.onRewardedVideoAdClosedEvent?.Invoke();
    }

    public bool isOfferwallAvailable() { return _initialised; }

    /// <summary>Each show counts as one completed offer.</summary>
    public void showOfferwall()
    {
        if (!_initialised)
        {
            IronSourceEvents.onOfferwallShowFailedEvent?.Invoke(notInitialised);
            return;
        }
        IronSourceEvents.onOfferwallOpenedEvent?.Invoke();
        _offersCompleted++;
        IronSourceEvents.onOfferwallClosedEvent?.Invoke();
    }

    public void getOfferwallCredits()
    {
        if (!_initialised)
        {
            IronSourceEvents.onGetOfferwallCreditsFailedEvent?.Invoke(notInitialised);
            return;
        }
        int credits = _offersCompleted - _offersCredited;
        _offersCredited = _offersCompleted;
        IronSourceEvents.onOfferwallAdCreditedEvent?.Invoke(new Dictionary<string, object> { { "credits", credits }, { "totalCredits", _offersCompleted } });
    }
}

public class IronSourceConfig
{
    public static readonly IronSourceConfig Instance = new IronSourceConfig();

    public void setClientSideCallbacks(bool status) { }
}

public class IronSourceBannerSize
{
    public static readonly IronSourceBannerSize BANNER = new IronSourceBannerSize(320, 50);

    /// <summary>
    /// Ignores width and height, which set the banner's size in the real SDK.
    /// </summary>
    public IronSourceBannerSize(int width, int height) { }
}

public enum IronSourceBannerPosition { TOP }

public class IronSourceError
{
    readonly int _code;
    readonly string _description;

    public IronSourceError(int code, string description)
    {
        _code = code;
        _description = description;
    }

    public int getCode() { return _code; }

    public string getDescription() { return _description; }

    public override string ToString() { return _code + " : " + _description; }
}

public class IronSourcePlacement
{
    public readonly string placementName;

    public IronSourcePlacement(string placementName) { this.placementName = placementName; }
}

/// <summary>The SDK's events, as fields so that the stand-in can raise them.</summary>
public static class IronSourceEvents
{
    public static Action onBannerAdLoadedEvent, onBannerAdClickedEvent, onBannerAdScreenPresentedEvent,
        onBannerAdScreenDismissedEvent, onBannerAdLeftApplicationEvent;
    public static Action<IronSourceError> onBannerAdLoadFailedEvent;

    public static Action onInterstitialAdReadyEvent, onInterstitialAdShowSucceededEvent, onInterstitialAdClickedEvent,
        onInterstitialAdOpenedEvent, onInterstitialAdClosedEvent;
    public static Action<IronSourceError> onInterstitialAdLoadFailedEvent, onInterstitialAdShowFailedEvent;

    public static Action onRewardedVideoAdOpenedEvent, onRewardedVideoAdClosedEvent, onRewardedVideoAdStartedEvent,
        onRewardedVideoAdEndedEvent;
    public static Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent, onRewardedVideoAdClickedEvent;
    public static Action<IronSourceError> onRewardedVideoAdShowFailedEvent;

    public static Action onOfferwallClosedEvent, onOfferwallOpenedEvent;
    public static Action<IronSourceError> onOfferwallShowFailedEvent, onGetOfferwallCreditsFailedEvent;
    public static Action<Dictionary<string, object>> onOfferwallAdCreditedEvent;
    public static Action<bool> onOfferwallAvailableEvent;
}
