using System;
using UnityEngine;

public enum eMyAdsTypes
{
    MyAdsType_Reward,
}

/// <summary>
/// Shows the game's ads through ironSource and hands each result, when the ad closes, to the one
/// callback that SetCallback keeps.
/// </summary>
public class MyAdsManager : MonoBehaviour
{
    public static MyAdsManager Instance;
    private Action<eMyAdsTypes, bool> adsCallBack = null;
    private bool isRewarded = false;

    void Awake()
    {
        Instance = this;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += (placement) =>
        {
            isRewarded = true;
        };
        IronSourceEvents.onRewardedVideoAdClosedEvent += () =>
        {
            Debug.Log("MyAdsManager reward video closed, rewarded : " + isRewarded);
            if (adsCallBack != null)
            {
                adsCallBack(eMyAdsTypes.MyAdsType_Reward, isRewarded);
            }
            isRewarded = false;
        };
    }

    public void SetCallback(Action<eMyAdsTypes, bool> callBack)
    {
        adsCallBack = callBack;
    }

    /// <summary>
    /// arg, when not empty, is the ironSource placement of the rewarded video.
    /// </summary>
    public void ShowAds(eMyAdsTypes adsType, string arg)
    {
        Debug.Log("MyAdsManager ShowAds " + adsType + " " + arg);
        if (string.IsNullOrEmpty(arg))
        {
            IronSource.Agent.showRewardedVideo();
        }
        else
        {
            IronSource.Agent.showRewardedVideo(arg);
        }
    }
}
