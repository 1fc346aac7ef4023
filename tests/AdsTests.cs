/*
 * Drives the ad manager through the Scene base. Tests advance frames, raise IronSourceEvents by
 * hand or call the manager, then check the captured console text from Said. Said clears the buffer
 * on each call, so a bare Said() marks a point and later assertions see only newer output. Each
 * test gets a rebuilt scene, a fresh IronSource.Agent and nulled event fields, so no state carries
 * over between tests.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AdsTests : Scene
{
    /// <summary>
    /// Looks the component up on the "ads" scene object on every access; the scene is rebuilt per
    /// test, so this never outlives one test.
    /// </summary>
    AdIronSourcesManager ads => Get<AdIronSourcesManager>("ads");

    [Fact]
    public void StartInitialisesWithTheAdvertiserIdAndKeepsTheLoadedBannerHidden()
    {
        // Two frames are expected to be enough for initialisation, including both availability
        // events, to reach the output.
        Frames(2);
        string said = Said();
        Assert.Contains("IronSource: user id " + IronSource.Agent.getAdvertiserId(), said);
        // Cuts the output at the first " Initialize" and requires the text before it to end with
        // the banner being hidden. If that word never appears, IndexOf gives -1 and Substring
        // throws, failing the test.
        Assert.EndsWith("IronSource: banner hidden", said.Substring(0, said.IndexOf(" Initialize")).Trim());
        // These lines are matched exactly as logged, spelling and spacing included, so rewording
        // the log breaks the test.
        Assert.Contains("onRewardedVideoAvailabilityChangedEvent isChanged : True", said);
        Assert.Contains("onOfferwallAvailableEvent  isAvaulabe   True", said);
        Assert.True(ads.IsBannerLoaded());
    }

    [Fact]
    public void ShowBannerDisplaysALoadedBannerElseLoadsOne()
    {
        Frames(1);
        // A failure raised by hand marks the banner as not loaded; the Said() below drops
        // everything logged so far.
        IronSourceEvents.onBannerAdLoadFailedEvent(new IronSourceError(1, "no fill"));
        Assert.False(ads.IsBannerLoaded());
        Said();
        // With no banner loaded, ShowBanner shows nothing but starts a load, which the next
        // assertions expect to have finished at once.
        ads.ShowBanner();
        Assert.DoesNotContain("banner shown", Said());
        Assert.True(ads.IsBannerLoaded());
        ads.ShowBanner();
        Assert.Contains("IronSource: banner shown", Said());
        ads.HideBanner();
        Assert.Contains("IronSource: banner hidden", Said());
    }

    [Fact]
    public void ShowInterstitialCallsBackOnceAfterTheAdOrAtOnce()
    {
        Frames(1);
        List<string> calls = new List<string>();
        // Before a second frame no interstitial is ready, so the callback runs at once, yet one is
        // ready afterwards.
        ads.ShowInterstitial(() => calls.Add("no ad ready"));
        Assert.Equal(new[] { "no ad ready" }, calls);
        Assert.True(ads.IsInterstitialReady());

        Said();
        // The callback captures the output when it runs, so calls[1] holding the opened event
        // proves it fires after the ad opened.
        ads.ShowInterstitial(() => calls.Add(Said()));
        Assert.Equal(2, calls.Count);
        Assert.Contains("onInterstitialAdOpenedEvent", calls[1]);

        // With IsCostMoney at 1 the callback still runs, but no ad opens.
        PlayerPrefs.SetInt("IsCostMoney", 1);
        ads.ShowInterstitial(() => calls.Add("paid"));
        Assert.Equal("paid", calls[2]);
        Assert.DoesNotContain("onInterstitialAdOpenedEvent", Said());
    }

    [Fact]
    public void CheckInterstitialLoadsOneAfterTwoSecondsThenEveryThirty()
    {
        // Frame lengths add up: at 0.5 + 1.5 = 2.0 s nothing is loaded yet, and by 2.5 s an
        // interstitial is ready.
        Frames(1, 0.5f);
        Frames(1, 1.5f);
        Assert.DoesNotContain("LoadInterstitial", Said());
        Frames(1, 0.5f);
        Assert.True(IronSource.Agent.isInterstitialReady());
        Said();
        // A fresh agent is not initialised, so the next timed load attempt shows up as that
        // failure message.
        IronSource.Agent = new IronSource();
        // 29.5 s after the loading frame nothing is logged; the 0.5 s frame that reaches 30 s
        // triggers the next load.
        Frames(1, 29.5f);
        Assert.DoesNotContain("LoadInterstitial", Said());
        Frames(1, 0.5f);
        Assert.Contains("onInterstitialAdLoadFailedEvent : ironSource is not initialised", Said());
    }

    [Fact]
    public void ARewardedVideoAnswersOnceWithTheReward()
    {
        Frames(1);
        List<bool> answers = new List<bool>();
        Assert.True(ads.IsRewardVideoLoaded());
        // Passing answers.Add records each answer; one true per show means each video answers
        // exactly once, with the reward.
        ads.ShowRewardVideo(answers.Add);
        Assert.Equal(new[] { true }, answers);
        ads.ShowRewardVideoArgument(answers.Add, "level_end");
        Assert.Equal(new[] { true, true }, answers);
        Assert.Contains("MyAdsManager ShowAds MyAdsType_Reward level_end", Said());
    }

    [Fact]
    public void ARewardedVideoAnswersFalseWhenNoneIsAvailableOrItClosesUnrewarded()
    {
        List<bool> answers = new List<bool>();
        // Before any frame no video is available, so the answer is false at once.
        ads.ShowRewardVideo(answers.Add);
        Assert.Equal(new[] { false }, answers);

        Frames(1);
        // Replaces the callback so that a closed event raised without a reward answers false.
        MyAdsManager.Instance.SetCallback((type, rewarded) => answers.Add(rewarded));
        IronSourceEvents.onRewardedVideoAdClosedEvent();
        Assert.Equal(new[] { false, false }, answers);
    }

    [Fact]
    public void TheOfferwallCreditsEachCompletedOfferOnce()
    {
        Frames(2);
        Assert.True(ads.IsOfferwallAvailable());
        ads.ShowOfferWall();
        ads.ShowOfferWall();
        Assert.Contains("onOfferwallClosedEvent", Said());
        // The first read reports 2 new credits with a total of 2, the second 0 new with the total
        // still 2, so no offer is credited twice.
        ads.GetOfferwallCredits();
        Assert.Contains("credits 2  totalRewardNum : totalCredits   2", Said());
        ads.GetOfferwallCredits();
        Assert.Contains("credits 0  totalRewardNum : totalCredits   2", Said());
    }

    [Fact]
    public void ResumingRestoresTimeAndTurnsAPortraitScreenLandscapeASecondLater()
    {
        Frames(1);
        // Pausing is passed on to the agent's log; resuming sets a timeScale of 0 back to 1.
        Host.SendApplicationPause(true);
        Assert.Contains("IronSource: application paused True", Said());
        Time.timeScale = 0;
        Host.SendApplicationPause(false);
        Assert.Equal(1, Time.timeScale);
        // Orientation changes after a delay: still portrait at 0.5 s, landscape by 0.5 + 3 × 0.5 =
        // 2.0 s.
        Frames(1, 0.5f);
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Frames(3, 0.5f);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
    }
}
