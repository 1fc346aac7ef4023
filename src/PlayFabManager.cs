using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;

/// <summary>
/// Fetches promotion icons from PlayFab's content (file management) service and hands each to
/// PromotionGameManager to download.
/// </summary>
public class PlayFabManager : MonoBehaviour
{
    public static PlayFabManager instance;

    void Awake()
    {
        instance = this;
    }

    public void DownLoadCommonPromotionImageFromFileManagement(string textureName)
    {
        DownLoadPromotionImage(textureName, PromotionType.Common);
    }

    public void DownLoadHighlyPromotionImageFromFileManagement(string textureName)
    {
        DownLoadPromotionImage(textureName, PromotionType.Highly);
    }

    /// <summary>
    /// The content key is the icon's Resources folder followed by its name, such as CommonPromotionIcon/a.png.
    /// </summary>
    void DownLoadPromotionImage(string textureName, PromotionType type)
    {
        GetContentDownloadUrlRequest request = new GetContentDownloadUrlRequest { Key = type + "PromotionIcon/" + textureName };
        PlayFabClientAPI.GetContentDownloadUrl(request, result =>
        {
            StartCoroutine(PromotionGameManager.instance.DowloadImageFromUrl(result.URL, textureName, type));
        }, error =>
        {
            Debug.LogError("PlayFabManager GetContentDownloadUrl failed : " + error.GenerateErrorReport());
        });
    }
}
