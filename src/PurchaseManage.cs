/*
 * Registers products with Unity IAP and acts as the store listener. The product set is each weapon
 * with a positive price and a non-empty product id, plus the map product and a no-ads product.
 * Start runs Initialize, and the store controller is stored only once OnInitialized arrives, so
 * BuyProduct fails until then. One purchase may run at a time: a flag is set when a purchase
 * starts and cleared in the success or failure callback, and each outcome is broadcast with the
 * product id through EventDispatcher.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;


using Assets.Script.Common;
using UnityEngine.SceneManagement;
using System.Linq;

//


public class PurchaseManage : MonoBehaviour, IStoreListener
{
    public static PurchaseManage instance;
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";
    private ConfigurationBuilder _purchaseBuild;
    private IStoreController _iStoreController;
    /// <summary>
    /// Set when InitiatePurchase is called and cleared in ProcessPurchase or OnPurchaseFailed;
    /// while set, BuyProduct returns early.
    /// </summary>
    private bool _purchaseInProgress;
    public System.Action<string> OnPurchaseItemSuccess;
    public System.Action<string> OnPurchaseItemFailed;
    /// <summary>
    /// Guards building the product list; OnInitialized clears it again.
    /// </summary>
    bool _isIniting = false;
    bool _isInited = false;

    /// <summary>
    /// Set in the Inspector and applied to every product registered here.
    /// </summary>
    [SerializeField]
    ProductType _productType;
    string _noAds = "no_ads";

    public string NoAdsProductId
    {
        get { return _noAds; }
    }

    void Awake()
    {
        Debug.Log("PurchaseManage");
        instance = this;
    }

    void Start()
    {


        Initialize();
    }

    /// <summary>
    /// 初始化产品
    /// </summary>
    public void Initialize()
    {
        if (!_isIniting)
        {
            _isIniting = true;
            StandardPurchasingModule s = StandardPurchasingModule.Instance();
            s.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;
            _purchaseBuild = ConfigurationBuilder.Instance(s);
            // WeaponManager.Instance must already hold its weapons when Initialize runs.
            List<WeaponItem> ls = WeaponManager.Instance.weapons;
            foreach (WeaponItem item in ls)
            {
                // Each weapon's Google Play id is the same string as its product id.
                if (item.uPrice > 0 && item.productId != string.Empty)
                    _purchaseBuild.AddProduct(item.productId, _productType, new IDs() { { item.productId, GooglePlay.Name } });
            }
            _purchaseBuild.AddProduct(GameConst.GetInstance().mapProdutId, _productType, new IDs() { { GameConst.GetInstance().mapProdutId, GooglePlay.Name } });
            // Added without store-specific IDs, so "no_ads" is used as the store id as well.
            _purchaseBuild.AddProduct(NoAdsProductId, _productType);


        }
        Debug.Log(" Initialize " + _purchaseBuild.products.Count);
        // Called on every Initialize call, reusing the builder from the first one.
        UnityPurchasing.Initialize(this, _purchaseBuild);
    }

    /// <summary>
    /// 购买产品
    /// </summary>
    /// <param name="productID"></param>
    public void BuyProduct(string productID)
    {
        // Returns here only when the store is not initialized and the id is null; other cases go
        // on to the checks below.
        if (!_isInited && productID == null)
        {
            Debug.Log("productID Is Null");
            return;
        }
        if (_purchaseInProgress == true)
        {
            Debug.Log("Please wait, purchase in progress");
            return;
        }
        if (_iStoreController == null)
        {
            Debug.LogError("Purchasing is not initialized");
            return;
        }
        if (_iStoreController.products.WithID(productID) == null)
        {
            Debug.LogError("No product has id " + productID);
            return;
        }
        Debug.LogError("_purchaseInProgress " + productID);
        _purchaseInProgress = true;
        // The outcome arrives later in ProcessPurchase or OnPurchaseFailed.
        _iStoreController.InitiatePurchase(_iStoreController.products.WithID(productID));
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        _isInited = true;
        _isIniting = false;
        // Purchases become possible only after this controller is stored.
        _iStoreController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Billing failed to initialize!");
        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                // Ask the user if billing is disabled in device settings.
                Debug.LogError("Billing disabled!");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                // Developer configuration error; check product metadata.
                Debug.LogError("No products available for purchase!");
                break;
        }
    }

    /// <summary>
    /// 购买失败后执行
    /// </summary>
    /// <param name="productid">Productid.</param>
    /// <param name="p">Failure reason.</param>
    public void OnPurchaseFailed(Product productid, PurchaseFailureReason p)
    {
        Debug.LogError(productid + "     " + p);
        // Clearing the flag lets a new purchase start; the event carries the failed product id.
        _purchaseInProgress = false;
        EventDispatcher.GetInstance().GetEventManagerInstance.TriggerEvent("On_GooglePlay_PurchaseFailed", productid.definition.id);
    }
    /// <summary>
    /// 购买成功后执行
    /// </summary>
    /// <param name="e">The e.</param>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.LogError("PurchaseProcessingResult      " + e.purchasedProduct.definition.id);
        _purchaseInProgress = false;
        // Listeners receive the purchased product id; the flag is cleared first so a listener can
        // start another purchase.
        EventDispatcher.GetInstance().GetEventManagerInstance.TriggerEvent("On_GooglePlay_PurchaseSuccess", e.purchasedProduct.definition.id);
        ArchiveData.GetInstance().SetIsCostMoney(1);
        // Complete tells Unity IAP the transaction is handled, so it is not delivered again.
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Runs CallBack once after the given number of seconds, as a coroutine on this component.
    /// </summary>
    IEnumerator DelayTimeCallBack(float time, Action CallBack)
    {
        yield return new WaitForSeconds(time);
        CallBack();
    }
}
