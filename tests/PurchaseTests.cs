/*
 * Tests the shop: after two frames it has registered four products. A buy fails unless
 * Store.Approve was called for that id first, and success sets IsCostMoney to 1. Either result is
 * raised as a game event one frame later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class PurchaseTests : Scene
{
    PurchaseManage shop => Get<PurchaseManage>("shop");

    [Fact]
    public void StartRegistersThePricedWeaponsTheMapAndNoAds()
    {
        Frames(2);
        // " Initialize 4" reports the four products that the loop then buys.
        Assert.Contains(" Initialize 4", Said());
        foreach (string id in new[] { "weapon_laser", "weapon_cannon", "unlock_map", "no_ads" })
        {
            shop.BuyProduct(id);
            Assert.Contains("_purchaseInProgress " + id, Said());
            // A frame after each buy settles it; without one, the next buy would be refused as
            // still in progress.
            Frames(1);
        }
    }

    [Fact]
    public void BuyingIsRefusedBeforeInitialisationForAnUnknownIdAndWhileInProgress()
    {
        // A buy before the first frames is refused as not initialised.
        shop.BuyProduct("no_ads");
        Assert.Contains("Purchasing is not initialized", Said());
        Frames(2);
        shop.BuyProduct("nothing");
        Assert.Contains("No product has id nothing", Said());
        shop.BuyProduct("no_ads");
        // A second buy while the first is unsettled is refused.
        shop.BuyProduct("weapon_laser");
        Assert.Contains("Please wait, purchase in progress", Said());
    }

    [Fact]
    public void AnUnpaidPurchaseFailsAndFreesTheNext()
    {
        List<object> failed = Heard("On_GooglePlay_PurchaseFailed");
        Frames(2);
        shop.BuyProduct("weapon_laser");
        Frames(1);
        Assert.Equal(new object[] { "weapon_laser" }, failed);
        // Once the failure has settled, a new buy is accepted.
        shop.BuyProduct("no_ads");
        Assert.DoesNotContain("Please wait", Said());
        Assert.Equal(0, PlayerPrefs.GetInt("IsCostMoney"));
    }

    [Fact]
    public void AnApprovedPurchaseSucceedsAndStopsInterstitials()
    {
        List<object> succeeded = Heard("On_GooglePlay_PurchaseSuccess");
        Frames(2);
        Store.Approve("no_ads");
        shop.BuyProduct("no_ads");
        Frames(1);
        Assert.Equal(new object[] { "no_ads" }, succeeded);
        Assert.Equal(1, PlayerPrefs.GetInt("IsCostMoney"));

        AdIronSourcesManager ads = Get<AdIronSourcesManager>("ads");
        // With IsCostMoney at 1, the callback runs at once and the loaded interstitial stays
        // ready, unshown.
        ads.LoadInterstitial();
        bool calledBack = false;
        ads.ShowInterstitial(() => calledBack = true);
        Assert.True(calledBack);
        Assert.True(IronSource.Agent.isInterstitialReady());
    }
}
