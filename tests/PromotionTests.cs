/*
 * Tests how the promotion manager fills its game lists from the bundled JSON, from the cache in
 * the test's data folder and from the PlayFab content folder. The Scene base places that folder
 * inside each test's own data folder through PLAYFAB_CONTENT_DIR. Games builds the JSON and
 * OnPlayFab plants an icon where a fetch finds it. Frames lets icon loads finish before the lists
 * are checked.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class PromotionTests : Scene
{
    PromotionGameManager promotion => Get<PromotionGameManager>("promotion");
    /// <summary>
    /// Path of a cached JSON file in the per-test data folder.
    /// </summary>
    string CachedJson(string name) => Path.Combine(dataPath, "Cache", "JsonData", name);

    static string Games(params string[] icons)
    {
        // Games("a") gives
        // {"AdContent":[{"GameName":"a","GameTextureName":"a.png","GamePackageId":"com.example.a","DisplayWeight":2}]},
        // one entry per argument.
        return "{\"AdContent\":[" + string.Join(",", icons.Select(icon =>
            "{\"GameName\":\"" + icon + "\",\"GameTextureName\":\"" + icon + ".png\",\"GamePackageId\":\"com.example." + icon + "\",\"DisplayWeight\":2}")) + "]}";
    }

    void OnPlayFab(string folder, string icon)
    {
        Directory.CreateDirectory(Path.Combine(dataPath, "playfab", folder));
        // The source path is relative, so the tests must run from a folder holding the bundled
        // Resources; the copied icon is the 64-pixel image that later size checks expect.
        File.Copy(Path.Combine("Resources", "CommonPromotionIcon", "tile_match.png"), Path.Combine(dataPath, "playfab", folder, icon));
    }

    [Fact]
    public void LocalLoadCopiesTheBundledJsonOnceThenReadsTheCache()
    {
        // Three raisings are expected, matching the three games in the bundled list.
        List<object> heard = Heard("On_Common_Recommented_Icon_Chanegd");
        promotion.LocalLoadJsonData();
        // The first load copies the bundled JSON into the cache unchanged, under the same file
        // name spelled as written.
        Assert.Equal(File.ReadAllText(Path.Combine("Resources", "CommmonPromotionLocalJson.txt")), File.ReadAllText(CachedJson("CommmonPromotionLocalJson.txt")));
        // The order follows the bundled file, and each icon's width comes from its PNG header.
        Assert.Equal(new[] { "com.example.spaceminer", "com.example.tilematch", "com.example.game" }, promotion.CommonPromotionGameInfoList.Select(g => g.commonGamePackageId));
        Assert.All(promotion.CommonPromotionGameInfoList, g => Assert.Equal(64, g.commonGameIconTexture.width));
        Assert.Equal(3, heard.Count);

        // Overwriting the cache shows that later loads read the cache, not the bundled file.
        File.WriteAllText(CachedJson("CommmonPromotionLocalJson.txt"), Games("tile_match"));
        promotion.LocalLoadJsonData();
        Assert.Equal("com.example.tile_match", promotion.CommonPromotionGameInfoList.Single().commonGamePackageId);
    }

    [Fact]
    public void ApplyJsonDownloadsMissingIconsThroughPlayFabAndCachesThem()
    {
        promotion.LocalLoadJsonData();
        OnPlayFab("CommonPromotionIcon", "fetched.png");
        // "lost" has no icon anywhere and "fetched" exists only in the PlayFab folder; the new
        // JSON replaces the cached file at once.
        promotion.ApplyJsonData(false, Games("lost", "fetched"));
        Assert.Equal(Games("lost", "fetched"), File.ReadAllText(CachedJson("CommmonPromotionLocalJson.txt")));
        // After 0.1 s the list still holds three entries.
        Frames(1, 0.1f);
        Assert.Equal(3, promotion.CommonPromotionGameInfoList.Count);
        // Half a second later the missing icon has failed with a file-not-found message. Only
        // "fetched" remains, marked as from PlayFab and written to the texture cache.
        Frames(5, 0.1f);
        Assert.Contains("Could not find file", Said());
        CommonPromotionGameInfo fetched = promotion.CommonPromotionGameInfoList.Single();
        Assert.Equal(PromotionTextureFrom.Playfab, fetched.iconTexturefrom);
        Assert.True(File.Exists(Path.Combine(dataPath, "Cache", "Texture", "Common", "fetched.png")));

        promotion.LocalLoadJsonData();
        // A reload finds the cached icon and reads its height from the PNG header.
        Assert.Equal(64, promotion.CommonPromotionGameInfoList.Single().commonGameIconTexture.height);
    }

    [Fact]
    public void ApplyHighlyJsonOnTheFirstRunDownloadsTheIconThenReadsItFromTheCache()
    {
        List<object> heard = Heard("On_HighlyRecommentedData_DownLoad");
        OnPlayFab("HighlyPromotionIcon", "fetched.png");
        promotion.ApplyJsonData(true, Games("fetched"));
        Frames(4, 0.2f);
        HighlyPromotionGameInfo fetched = promotion.HighlyPromotionGameInfoList.Single();
        Assert.Equal(PromotionTextureFrom.Playfab, fetched.iconTexturefrom);
        // DisplayWeight 2 from Games becomes showWeight.
        Assert.Equal(2, fetched.showWeight);

        // Applying the same JSON again reads the icon back from the cache; two download events are
        // heard across both applies.
        promotion.ApplyJsonData(true, Games("fetched"));
        Frames(2, 0.2f);
        Assert.Equal(64, promotion.HighlyPromotionGameInfoList.Single().highlyGameIconTexture.width);
        Assert.Equal(2, heard.Count);
    }

    [Fact]
    public void AddingSkipsAPackageAlreadyListed()
    {
        // A second item with a package id already listed is not added, on either list.
        promotion.AddCommonPromotionItem(new CommonPromotionGameInfo { commonGamePackageId = "a" });
        promotion.AddCommonPromotionItem(new CommonPromotionGameInfo { commonGamePackageId = "a" });
        promotion.AddHighlyPromotionItem(new HighlyPromotionGameInfo { highlyGamePackageId = "a" });
        promotion.AddHighlyPromotionItem(new HighlyPromotionGameInfo { highlyGamePackageId = "a" });
        Assert.Single(promotion.CommonPromotionGameInfoList);
        Assert.Single(promotion.HighlyPromotionGameInfoList);
    }

    [Fact]
    public void IconAdsTakeTheOtherGamesInTurn()
    {
        List<object> adsOn = Heard("ON_Promotion_Ads_On");
        // Nothing is listed before a load, so there is no item; ON_Promotion_Ads_On is heard four
        // times, false first, then true three times.
        Assert.Null(promotion.GetIconAdsMessageItem());
        promotion.LocalLoadJsonData();
        // Self is the game whose package id matches Application.identifier, which defaults to
        // com.example.game, so two of the three remain.
        Assert.Equal(2, promotion.GetMoreGameIconListWithOutSelf().Count);
        // Three calls cycle through the two other games and wrap back to the first.
        string[] shown = Enumerable.Range(0, 3).Select(i => promotion.GetIconAdsMessageItem().gameName).ToArray();
        Assert.Equal(new[] { "Space Miner", "Tile Match", "Space Miner" }, shown);
        Assert.Equal(new object[] { false, true, true, true }, adsOn);
    }
}
