// Stand-in for Unity IAP and the store behind it (billing is not rebuilt): it answers on a later frame,
// and every purchase comes back unpaid unless a test's own call has approved it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum FakeStoreUIMode { StandardUser }

    public enum ProductType { Consumable }

    public enum PurchaseProcessingResult { Complete }

    public enum PurchaseFailureReason { PaymentDeclined }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public class StandardPurchasingModule
    {
        public FakeStoreUIMode useFakeStoreUIMode;

        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    /// <summary>Store-specific ids of one product, filled by a collection initialiser: { id, store }.</summary>
    public class IDs : Dictionary<string, string> { }

    public class ProductDefinition
    {
        public string id;
        public ProductType type;
    }

    public class Product
    {
        public ProductDefinition definition;

        public override string ToString() { return definition.id; }
    }

    public class ConfigurationBuilder
    {
        public readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type) { return AddProduct(id, type, null); }

        /// <summary>
        /// storeIDs is ignored, so store-specific ids never reach the product, whereas Unity IAP
        /// uses them to map the id to each store's own id.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.Add(new ProductDefinition { id = id, type = type });
            return this;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public interface IExtensionProvider { }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public class ProductCollection
    {
        readonly List<Product> _all;

        internal ProductCollection(IEnumerable<ProductDefinition> definitions)
        {
            _all = definitions.Select(d => new Product { definition = d }).ToList();
        }

        public Product WithID(string id) { return _all.FirstOrDefault(p => p.definition.id == id); }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Host.NextFrame(() =>
            {
                Store store = new Store(listener, builder.products);
                if (builder.products.Count == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                else listener.OnInitialized(store, store);
            });
        }
    }

    class Store : IStoreController, IExtensionProvider
    {
        static readonly HashSet<string> approved = new HashSet<string>();
        readonly IStoreListener _listener;

        public Store(IStoreListener listener, IEnumerable<ProductDefinition> definitions)
        {
            _listener = listener;
            products = new ProductCollection(definitions);
        }

        public ProductCollection products { get; }

        /// <summary>Only a test may call this: the next purchase of that product is paid.</summary>
        internal static void Approve(string productId) { approved.Add(productId); }

        public void InitiatePurchase(Product product)
        {
            Host.NextFrame(() =>
            {
                // The result that ProcessPurchase returns is dropped, whereas Unity IAP keeps a
                // purchase that is not reported Complete and delivers it again.
                if (approved.Remove(product.definition.id)) _listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                else _listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            });
        }
    }
}
