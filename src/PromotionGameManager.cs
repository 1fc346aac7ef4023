/*
 * Builds two lists of promoted games, common and highly, from a JSON text file cached under the
 * app's persistent data folder. On first run that file is seeded from a Resources text asset. Each
 * entry's icon comes from a texture bundled in Resources, else from the on-disk texture cache.
 * Entries with neither are queued and fetched one at a time through PlayFabManager, which is
 * expected to feed each image into DowloadImageFromUrl; that method stores the image, adds the
 * entry and requests the next. ApplyJsonData replaces the cached JSON and reloads it after 0.2
 * seconds, and EventDispatcher events tell listeners when a list gains icons.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using PlayFab.Json;
using UnityEngine;
using System.Linq;
using System;

public class PromotionGameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the most recently awoken instance is the one other classes reach.
    /// </summary>
    public static PromotionGameManager instance;
    /// <summary>
    /// The entry whose icon download is currently pending; DowloadImageFromUrl completes it, so
    /// downloads of one kind must run one after another.
    /// </summary>
    CommonPromotionGameInfo _currentUpdateCommonPromotionInfo;
    HighlyPromotionGameInfo _currentUpdateHighlyPromotionInfo;

    /// <summary>
    /// Set to true only when ApplyJsonData's delayed reload runs for that kind.
    /// </summary>
    bool _isHighlyPromotionDataDownLoad = false;
    bool _isCommonPromotionDataDownLoad = false;

    /// <summary>
    /// Refilled from Resources on every LoadAndCheckLocalJsonTxt call and matched by texture name
    /// in LocalTextureIndex.
    /// </summary>
    List<Texture2D> _commonLocalTexture2d = new List<Texture2D>();
    List<Texture2D> _highlyLocalTexture2d = new List<Texture2D>();
    /// <summary>
    /// Returns the live list, so callers see later additions and clears.
    /// </summary>
    public List<CommonPromotionGameInfo> CommonPromotionGameInfoList
    {
        get { return _commonPromotionGameList; }
    }
    List<CommonPromotionGameInfo> _commonPromotionGameList = new List<CommonPromotionGameInfo>();
    public List<HighlyPromotionGameInfo> HighlyPromotionGameInfoList
    {
        get { return _highlyPromotionGameList; }
    }
    List<HighlyPromotionGameInfo> _highlyPromotionGameList = new List<HighlyPromotionGameInfo>();
    string _cachePath = string.Empty;

    /// <summary>
    /// Root for the JsonData, Texture/Common and Texture/Highly subfolders used below.
    /// </summary>
    string CachePath
    {
        get
        {
            return Application.persistentDataPath + "/Cache";
        }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Keeps the manager and its lists alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void Update()
    {
    }
   
    /// <summary>
    /// Uses the default argument, so only the common list is loaded here.
    /// </summary>
    public void LocalLoadJsonData()
    {
        LoadAndCheckLocalJsonTxt();


    }
    string _highlyJsonTxtName = "HighlyPromotionLocalJson.txt";
    /// <summary>
    /// Resources.Load uses this same name minus its four-character extension, so the asset name and
    /// this string must match exactly as spelled.
    /// </summary>
    string _commonJsonTxtName = "CommmonPromotionLocalJson.txt";
   
    /// <summary>
    /// Reads the JSON for one kind, from the cache file if present, else from Resources (also
    /// writing it to the cache), then hands it to DealPromotionMessages.
    /// </summary>
    void LoadAndCheckLocalJsonTxt( bool isHighlyPromotion = false)
    {
        #region Init
        _commonLocalTexture2d = new List<Texture2D>(Resources.LoadAll<Texture2D>("CommonPromotionIcon/"));
        _highlyLocalTexture2d = new List<Texture2D>(Resources.LoadAll<Texture2D>("HighlyPromotionIcon/"));
        string localTxtName = isHighlyPromotion ? _highlyJsonTxtName : _commonJsonTxtName;
        string jsonText = string.Empty;
        // Writes the shared targetFilePath field that ApplyJsonData also sets.
        targetFilePath = CachePath + "/JsonData";
        bool isSave = false;
        string targetFileFullpath = Path.Combine(targetFilePath, localTxtName);

        // The pending-download queue is rebuilt by parsing, so it is emptied first to avoid
        // queuing entries twice.
        if (!isHighlyPromotion) _needUpdateCommonPromotionInfo.Clear();
        else _needUpdateHighlyPromotionInfo.Clear();
       
        if (!Directory.Exists(targetFilePath))
        {
            Debug.Log("not dictionary   " + targetFilePath);
            Directory.CreateDirectory(targetFilePath);
        }
        if (File.Exists(targetFilePath + "/" + localTxtName))
        {
            isSave = true;
        }
        #endregion

        if (!isSave)
        {
            Debug.Log(" not saved");
            // Resources names carry no extension: "HighlyPromotionLocalJson.txt" becomes
            // "HighlyPromotionLocalJson".
            string resourcesTxtName = localTxtName.Substring(0, localTxtName.Length - 4);
            Debug.Log(resourcesTxtName);
            TextAsset txtA = Resources.Load(resourcesTxtName) as TextAsset;
            Debug.Log(txtA.text);
            jsonText = txtA.text;
            // Saving the asset's text makes the next call take the file branch instead.
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(jsonText.ToCharArray());
            Debug.Log(targetFileFullpath);
            File.WriteAllBytes(targetFileFullpath, buffer);
        }
        else
        {
            string msgTxtPath = "file:///" + targetFilePath + "/" + localTxtName;
            Debug.Log("Already Had");
            // The loop below spins until the request finishes, so the read completes before the
            // method continues.
            WWW www = new WWW(msgTxtPath);


            while (!www.isDone)
            {
            }
            if (www != null && string.IsNullOrEmpty(www.error))
            {
                jsonText = www.text;
            }
            else
            {
                Debug.Log(www.error);
            }


        }
        // A failed read leaves jsonText empty and skips parsing, so the current lists stay as they
        // were.
        if (jsonText != string.Empty)
        {
            DealPromotionMessages(jsonText, isHighlyPromotion);
        }



    }
    /// <summary>
    /// Clears the target list, then for each element of the "AdContent" array builds an info object
    /// and takes its icon from Resources, then the texture cache, otherwise queues it; finally
    /// starts the download chain.
    /// </summary>
    void DealPromotionMessages(string message, bool isHighlyPromotion)
    {
        if (isHighlyPromotion) _highlyPromotionGameList.Clear();
        else _commonPromotionGameList.Clear();
        // A missing "AdContent" key or a non-object root throws here, before any entry is built.
        JsonObject jObject = PlayFab.Json.PlayFabSimpleJson.DeserializeObject<JsonObject>(message);

        JsonArray jArray = (PlayFab.Json.JsonArray)jObject["AdContent"];

        int commonIndex = 0;
        foreach (var pM in jArray)
        {
            // Each array element is turned back into text and parsed again to get a JsonObject for
            // key lookup.
            JsonObject jo = PlayFab.Json.PlayFabSimpleJson.DeserializeObject<JsonObject>(pM.ToString());
            string gameName = jo["GameName"].ToString();
            string iconTextureName = jo["GameTextureName"].ToString();
            string gamePackageId = jo["GamePackageId"].ToString();
            // Highly entries take DisplayWeight from the JSON; common entries get their array
            // position, e.g. the third common entry gets 2, counting entries that were queued or
            // failed too.
            int showWeight = isHighlyPromotion ? int.Parse(jo["DisplayWeight"].ToString()) : commonIndex;
            if (isHighlyPromotion)
            {
                HighlyPromotionGameInfo cp = new HighlyPromotionGameInfo();

                cp.textureName = iconTextureName;
                cp.highlyGamePackageId = gamePackageId;
                cp.gameName = gameName;
                cp.showWeight = showWeight;
                int localIndex = LocalTextureIndex(_highlyLocalTexture2d, iconTextureName);
                if (localIndex > -1)
                {
                    cp.highlyGameIconTexture = _highlyLocalTexture2d[localIndex];
                    // Highly entries for the running app's own package are dropped; common entries
                    // are filtered later, in GetMoreGameIconListWithOutSelf.
                    if (cp.highlyGamePackageId != Application.identifier) _highlyPromotionGameList.Add(cp);
                    Debug.Log("local highly Textrue download success");
                    EventDispatcher.GetInstance().GetEventManagerInstance.TriggerEvent("On_HighlyRecommentedData_DownLoad");
                }
                else if (IsInsideFolder(CachePath + "/Texture/Highly", CachePath + "/Texture/Highly/" + iconTextureName) && File.Exists(CachePath + "/Texture/Highly/" + iconTextureName))
                {
                    string textureUrl = "file:///" + CachePath + "/Texture/Highly/" + iconTextureName;
                    Debug.Log(textureUrl);
                    WWW www = new WWW(textureUrl);
                    while (!www.isDone)
                    {
                    }
                    if (www != null && string.IsNullOrEmpty(www.error))
                    {
                        // The texture is created at the image's size as RGB24 without mipmaps,
                        // then filled by LoadImageIntoTexture.
                        Texture2D bd = new Texture2D(www.texture.width, www.texture.height, TextureFormat.RGB24, false);
                        www.LoadImageIntoTexture(bd);
                        cp.highlyGameIconTexture = bd;
                        if (cp.highlyGamePackageId != Application.identifier) _highlyPromotionGameList.Add(cp);
                        Debug.Log("out local highly Textrue download success");
                        EventDispatcher.GetInstance().GetEventManagerInstance.TriggerEvent("On_HighlyRecommentedData_DownLoad");
                    }
                    else
                    {
                        // On a read failure the entry is neither listed nor queued.
                        Debug.Log(www.error);
                    }
                }

                else
                {
                    Debug.Log("Image Not Load");
                    // Queued entries are fetched later, one per DonwLoadHighlyPromotionInfos call.
                    _needUpdateHighlyPromotionInfo.Add(cp);
                }
            }
            else
            {
                CommonPromotionGameInfo cp = new CommonPromotionGameInfo();
                
                cp.textureName = iconTextureName;
                cp.commonGamePackageId = gamePackageId;
                cp.gameName = gameName;
                cp.showWeight = showWeight;
                int localIndex = LocalTextureIndex(_commonLocalTexture2d, iconTextureName);
                if (localIndex > -1)
                {
                    cp.commonGameIconTexture = _commonLocalTexture2d[localIndex];
                    _commonPromotionGameList.Add(cp);
                    Debug.Log("local common Textrue download success");
                    EventDispatcher.GetInstance().GetEventManagerInstance.TriggerEvent("On_Common_Recommented_Icon_Chanegd");
                }
                else if (IsInsideFolder(CachePath + "/Texture/Common", CachePath + "/Texture/Common/" + iconTextureName) && File.Exists(CachePath + "/Texture/Common/" + iconTextureName))
                {
                    string textureUrl = "file:///" + CachePath + "/Texture/Common/" + iconTextureName;
                    Debug.Log(textureUrl);
                    WWW www = new WWW(textureUrl);
                    while (!www.isDone)
                    {
                    }
                    if (www != null && string.IsNullOrEmpty(www.error))
                    {
                        Texture2D bd = new Texture2D(www.texture.width, www.texture.height, TextureFormat.RGB24, false);
                        www.LoadImageIntoTexture(bd);
                        cp.commonGameIconTexture = bd;
                        _commonPromotionGameList.Add(cp);
                        Debug.Log("out local common Textrue download success");
                        EventDispatcher.GetInstance().GetEventManagerInstance.TriggerEvent("On_Common_Recommented_Icon_Chanegd");
                    }
                    else
                    {
                        Debug.Log(www.error);
                    }
                }
                else
                {

                    Debug.Log("Image Not Load");
                    _needUpdateCommonPromotionInfo.Add(cp);
                }
                commonIndex++;
            }

        }


        // Starts only the first download; each finished download requests the next.
        if (isHighlyPromotion)
        {
            DonwLoadHighlyPromotionInfos();
        }
        else
        {
            DonwLoadCommonPromotionInfos();
        }

    }

    /// <summary>
    /// Drops the last four characters, assuming a three-letter extension: "icon_a.png" becomes
    /// "icon_a", compared with each Texture2D.name; returns the first match or -1. A name shorter
    /// than four characters throws.
    /// </summary>
    int LocalTextureIndex(List<Texture2D> list,string textureName)
    {
        int index = -1;
        string name = textureName.Substring(0, textureName.Length - 4);
        for (int i = 0; i < list.Count; i++)
        {
            if (name == list[i].name)
            {
                index = i;
                break;
            }
        }
        return index;
    }

    string targetFilePath = string.Empty;
    /// <summary>
    /// Overwrites the cached JSON for one kind with contentMessage, then reparses it after a short
    /// delay.
    /// </summary>
    public void ApplyJsonData(bool isHighlyPromotion,string contentMessage)
    {

        string localTxtName = isHighlyPromotion ? _highlyJsonTxtName : _commonJsonTxtName;

        targetFilePath = CachePath + "/JsonData";

        string targetFileFullpath = Path.Combine(targetFilePath, localTxtName);
        if (!Directory.Exists(targetFilePath))
        {
            Debug.Log(targetFilePath);
            Directory.CreateDirectory(targetFilePath);
        }
        byte[] buffer = System.Text.Encoding.UTF8.GetBytes(contentMessage.ToCharArray());
        File.WriteAllBytes(targetFileFullpath, buffer);
        
        // The reload runs 0.2 seconds later in a coroutine, after this call has returned.
        StartCoroutine(DelayTimeCallBack(.2f, () =>
        {
            if(isHighlyPromotion)_isHighlyPromotionDataDownLoad = true;
            else _isCommonPromotionDataDownLoad = true;
            LoadAndCheckLocalJsonTxt(isHighlyPromotion);

        }));


    }
    List<CommonPromotionGameInfo> _needUpdateCommonPromotionInfo = new List<CommonPromotionGameInfo>();

    /// <summary>
    /// Takes the first queued common entry, records it as current and asks PlayFabManager for its
    /// image; with an empty queue it does nothing. Without a PlayFabManager the entry is still
    /// dequeued and the chain stops.
    /// </summary>
    public void DonwLoadCommonPromotionInfos()
    {
        Debug.Log(_needUpdateCommonPromotionInfo.Count);
        if (_needUpdateCommonPromotionInfo.Count > 0)
        {
            CommonPromotionGameInfo cp = _needUpdateCommonPromotionInfo[0];
            _currentUpdateCommonPromotionInfo = cp;
            _needUpdateCommonPromotionInfo.RemoveAt(0);
            if (PlayFabManager.instance)
            {
                PlayFabManager.instance.DownLoadCommonPromotionImageFromFileManagement(cp.textureName);
            }

        }
        Debug.Log(_needUpdateCommonPromotionInfo.Count);
    }
    List<HighlyPromotionGameInfo> _needUpdateHighlyPromotionInfo = new List<HighlyPromotionGameInfo>();

    public void DonwLoadHighlyPromotionInfos()
    {
        if (_needUpdateHighlyPromotionInfo.Count > 0)
        {
            HighlyPromotionGameInfo hp = _needUpdateHighlyPromotionInfo[0];
            _currentUpdateHighlyPromotionInfo = hp;
            _needUpdateHighlyPromotionInfo.RemoveAt(0);
            if (PlayFabManager.instance)
            {
                PlayFabManager.instance.DownLoadHighlyPromotionImageFromFileManagement(hp.textureName);
            }
        }
    }
    /// <summary>
    /// 从Playfab上读取文件 后用这个鉴定 不建议重写
    /// </summary>
    public IEnumerator DowloadImageFromUrl(string URL, string savedTextureName, PromotionType type)
    {
        // Folder for saved images, e.g. persistentDataPath/Cache/Texture/Highly.
        string path = string.Concat(CachePath, "/Texture/", type == PromotionType.Highly ? "Highly" : "Common");
        Texture2D _textrue = null;
        bool isDownload = false;
        Debug.LogError(URL);
        WWW www = new WWW(URL);
        // Waits across frames until the request finishes.
        yield return www;
        if (www != null && string.IsNullOrEmpty(www.error))
        {
            isDownload = true;
            Debug.Log("DownLoadSuccess");
            _textrue = new Texture2D(www.texture.width, www.texture.height, TextureFormat.RGB24, false);
            www.LoadImageIntoTexture(_textrue);
            string fileName = savedTextureName;
            Debug.Log(fileName);
            // The extension is the last dot-separated part, e.g. "a.b.png" gives "png";
            // CreateDirectory then makes the base folder.
            string fileType = fileName.Split('.')[fileName.Split('.').Length - 1];
            if (!Directory.Exists(Path.Combine(path, fileType)))
            { Directory.CreateDirectory(path); }

            if (IsInsideFolder(path, Path.Combine(path, fileName)))
            {
                try
                {
                    // Saves the downloaded bytes as received, so a later DealPromotionMessages
                    // finds the file in the cache folder; on failure the exception is logged and
                    // rethrown, ending this coroutine before the next download is requested.
                    File.WriteAllBytes(Path.Combine(path, fileName), www.bytes);
                }
                catch (Exception e)
                {
                    Debug.Log(e);
                    throw;
                }
            }
            else
            {
                Debug.Log("Texture name is outside of the texture folder: " + fileName);
            }

            string textureUrl = "file:///" + Path.Combine(path, fileName);
            Debug.Log(textureUrl);
        }
        else
        {
            Debug.Log(www.error);
        }
        Debug.Log("type    " + type);
        // On success the current entry takes the saved name and new texture, is marked as from
        // Playfab and added without duplicating its package; the next download and the event
        // follow even on failure, so one bad image does not stop the queue.
        if (type == PromotionType.Common)
        {
            if (isDownload && _textrue != null)
            if (_currentUpdateCommonPromotionInfo != null)
            {
                _currentUpdateCommonPromotionInfo.textureName = savedTextureName;
                _currentUpdateCommonPromotionInfo.commonGameIconTexture = _textrue;
                _currentUpdateCommonPromotionInfo.iconTexturefrom = PromotionTextureFrom.Playfab;
                AddCommonPromotionItem(_currentUpdateCommonPromotionInfo);
            }
            DonwLoadCommonPromotionInfos();

            EventDispatcher.GetInstance().GetEventManagerInstance.TriggerEvent("On_Common_Recommented_Icon_Chanegd");
            
        }
        else
        if (type == PromotionType.Highly)
        {
            // Same steps as the common branch, applied to the current highly entry.
            if (isDownload && _textrue != null)
                if (_currentUpdateHighlyPromotionInfo != null)
            {

                _currentUpdateHighlyPromotionInfo.textureName = savedTextureName;
                _currentUpdateHighlyPromotionInfo.highlyGameIconTexture = _textrue;
                _currentUpdateHighlyPromotionInfo.iconTexturefrom = PromotionTextureFrom.Playfab;
                 AddHighlyPromotionItem(_currentUpdateHighlyPromotionInfo);
            }
            Debug.Log("OnHighlyRecommentedDataDownloadOnHighlyRecommentedDataDownloadOnHighlyRecommentedDataDownloadOnHighlyRecommentedDataDownloadOnHighlyRecommentedDataDownloadOnHighlyRecommentedDataDownloadOnHighlyRecommentedDataDownloadOnHighlyRecommentedDataDownloadOnHighlyRecommentedDataDownload");
            EventDispatcher.GetInstance().GetEventManagerInstance.TriggerEvent("On_HighlyRecommentedData_DownLoad");

            DonwLoadHighlyPromotionInfos();
        }
    }
    /// <summary>
    /// Runs callBack once after the given number of seconds, as a coroutine on this component.
    /// </summary>
    IEnumerator DelayTimeCallBack(float time, Action callBack)
    {
        yield return new WaitForSeconds(time);
        callBack();
    }

    bool IsInsideFolder(string baseFolder, string filePath)
    {
        // Both paths are made absolute and normalized; the trailing separator stops ".../Common"
        // from matching ".../CommonX". For example, ".../Texture/Common/../Highly/a.png" resolves
        // outside ".../Texture/Common", so the check returns false. The comparison is ordinal and
        // case-sensitive.
        string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return Path.GetFullPath(filePath).StartsWith(basePath, StringComparison.Ordinal);
    }
    /// <summary>
    /// 添加数据
    /// </summary>
    public void AddCommonPromotionItem(CommonPromotionGameInfo newInfo)
    {
        // Entries are unique by package id; a second entry with the same id is ignored.
        int index = _commonPromotionGameList.Count;
        bool isAdd = true;
        for (int i = 0; i < index; i++)
        {
            if (newInfo.commonGamePackageId == _commonPromotionGameList[i].commonGamePackageId)
            {
                isAdd = false;
                break;
            }
        }
        Debug.Log(isAdd + " isAdd " + index);
        if (isAdd) _commonPromotionGameList.Add(newInfo);
        Debug.Log(isAdd + " isAdd " + _commonPromotionGameList.Count);

    }
    /// <summary>
    /// 添加数据
    /// </summary>
    public void AddHighlyPromotionItem(HighlyPromotionGameInfo newInfo)
    {
        bool isAdd = true;
        Debug.Log(isAdd + " AddHighlyPromotionItem isAdd " + _highlyPromotionGameList.Count);

        // Same package-id check as AddCommonPromotionItem, over the highly list.
        int index = _highlyPromotionGameList.Count;
        for (int i = 0; i < index; i++)
        {
            if (newInfo.highlyGamePackageId == _highlyPromotionGameList[i].highlyGamePackageId)
            {
                isAdd = false;
                break;
            }
        }
        if (isAdd) _highlyPromotionGameList.Add(newInfo);


    }
    /// <summary>
    /// Rotates through the common games other than this app: with three games, calls return
    /// positions 0, 1, 2, 0 and so on. An empty list fires the event with false and returns null.
    /// </summary>
    public CommonPromotionGameInfo GetIconAdsMessageItem()
    {
        List<CommonPromotionGameInfo> proList = GetMoreGameIconListWithOutSelf();
        adsIconIndex = adsIconIndex < proList.Count ? adsIconIndex : 0;
        if (adsIconIndex > proList.Count || proList.Count == 0)
        {
            //关闭广告
            EventDispatcher.GetInstance().GetEventManagerInstance.TriggerEvent("ON_Promotion_Ads_On", false);
            return null;
        }
        CommonPromotionGameInfo cp = proList[adsIconIndex];
        adsIconIndex++;
        EventDispatcher.GetInstance().GetEventManagerInstance.TriggerEvent("ON_Promotion_Ads_On", true);
        return cp;
    }
    /// <summary>
    /// Kept between calls so the rotation continues; reset to 0 when it reaches the list size.
    /// </summary>
    int adsIconIndex = 0;
    public List<CommonPromotionGameInfo> GetMoreGameIconListWithOutSelf()
    {
        // Builds a new list on every call, so changes to it do not affect the stored list.
        List<CommonPromotionGameInfo> proList = new List<CommonPromotionGameInfo>();
        string package = Application.identifier;
        foreach (CommonPromotionGameInfo item in CommonPromotionGameInfoList)
        {
            if (item.commonGamePackageId != package)
            {
                proList.Add(item);
            }
        }
        return proList;
    }
}

public class PromotionGameConfig
{
    /// <summary>
    /// Prefix of an Android market URI; appending a package id gives the store page of that app.
    /// </summary>
    public const string gameStore = "market://details?id=";
}

public enum PromotionType
{
    Common,
    Highly
}

/// <summary>
/// Local is the default; DowloadImageFromUrl sets Playfab on entries whose icon it downloaded.
/// </summary>
public enum PromotionTextureFrom
{
    Local,
    Playfab
}


/// <summary>
/// Info for one common promoted game; its showWeight is its position in the JSON array.
/// HideInInspector fields are still serialized but not shown in the Inspector.
/// </summary>
[Serializable]
public class CommonPromotionGameInfo
{
    //ICOn Icon 图标
    public Texture2D commonGameIconTexture;
    public string gameName;
    public string textureName = string.Empty;
    public string commonGamePackageId;
    [HideInInspector]
    public PromotionTextureFrom iconTexturefrom = PromotionTextureFrom.Local;
    [HideInInspector]
    public int showWeight = 0;
}

/// <summary>
/// Info for one highly promoted game; showWeight holds the JSON DisplayWeight, and entries for this
/// app's own package are not added by DealPromotionMessages.
/// </summary>
[Serializable]
public class HighlyPromotionGameInfo
{
    //Icon 图标
    public Texture2D highlyGameIconTexture;
    public string gameName;
    public string textureName = string.Empty;

    public string highlyGamePackageId;
    [HideInInspector]
    public PromotionTextureFrom iconTexturefrom = PromotionTextureFrom.Local;
    [HideInInspector]
    public int showWeight = 0;
}
