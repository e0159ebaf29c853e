// Stand-in for the engine's in-app purchasing package (not the real package): a store that
// initialises with the products the game registers and answers every purchase unpaid (the failure
// callback). Only a test's own call (StoreTestHooks.DeliverPurchase) makes it deliver a purchase.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }

    public enum PurchaseProcessingResult { Complete }

    public enum InitializationFailureReason { NoProductsAvailable }

    public enum PurchaseFailureReason { ProductUnavailable, PaymentDeclined }

    public interface IPurchasingModule { }

    public interface IStoreExtension { }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class ProductDefinition
    {
        internal ProductDefinition(string id, string storeSpecificId)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId ?? id;
        }

        public string id { get; }
        public string storeSpecificId { get; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, bool availableToPurchase, string receipt)
        {
            this.definition = definition;
            this.availableToPurchase = availableToPurchase;
            this.receipt = receipt;
        }

        public ProductDefinition definition { get; }
        public bool availableToPurchase { get; }
        /// <summary>The store's receipt; null until the product was bought.</summary>
        public string receipt { get; }
    }

    public class ProductCollection
    {
        private readonly List<Product> m_Products;

        internal ProductCollection(List<Product> products) { m_Products = products; }

        /// <summary>The product with this id (or store-specific id), or null.</summary>
        public Product WithID(string id)
        {
            foreach (Product p in m_Products)
                if (p.definition.id == id) return p;
            foreach (Product p in m_Products)
                if (p.definition.storeSpecificId == id) return p;
            return null;
        }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
        public Product purchasedProduct { get; }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        private static readonly StandardPurchasingModule s_Instance = new StandardPurchasingModule();
        private StandardPurchasingModule() { }
        public static StandardPurchasingModule Instance() => s_Instance;
    }

    public class ConfigurationBuilder
    {
        private readonly List<ProductDefinition> m_Products = new List<ProductDefinition>();

        private ConfigurationBuilder() { }

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            if (first == null) throw new ArgumentNullException(nameof(first));
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            if (string.IsNullOrEmpty(id)) throw new ArgumentException("product id is empty", nameof(id));
            m_Products.RemoveAll(p => p.id == id);
            m_Products.Add(new ProductDefinition(id, id));
            return this;
        }

        internal List<ProductDefinition> Definitions => m_Products;
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Initialises the store with the builder's products and calls listener.OnInitialized
        /// (or OnInitializeFailed with NoProductsAvailable when none were added).
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (listener == null) throw new ArgumentNullException(nameof(listener));
            if (builder == null) throw new ArgumentNullException(nameof(builder));
            if (builder.Definitions.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            var products = new List<Product>();
            foreach (ProductDefinition d in builder.Definitions)
                products.Add(new Product(d, true, null));
            var controller = new StoreController(listener, new ProductCollection(products));
            StoreTestHooks.s_Controller = controller;
            listener.OnInitialized(controller, new ExtensionProvider());
        }
    }

    internal class StoreController : IStoreController
    {
        internal readonly IStoreListener m_Listener;
        private readonly ProductCollection m_Products;

        internal StoreController(IStoreListener listener, ProductCollection products)
        {
            m_Listener = listener;
            m_Products = products;
        }

        public ProductCollection products => m_Products;

        /// <summary>No payment is ever taken: the purchase fails as declined (unknown products as unavailable).</summary>
        public void InitiatePurchase(Product product)
        {
            if (product == null) throw new ArgumentNullException(nameof(product));
            Product known = m_Products.WithID(product.definition.id);
            m_Listener.OnPurchaseFailed(product, known == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PaymentDeclined);
        }
    }

    internal class ExtensionProvider : IExtensionProvider
    {
        private readonly AppleExtensions m_Apple = new AppleExtensions();

        public T GetExtension<T>() where T : IStoreExtension
        {
            if (m_Apple is T t) return t;
            return default(T);
        }
    }

    internal class AppleExtensions : IAppleExtensions
    {
        /// <summary>There is nothing to restore: answers false.</summary>
        public void RestoreTransactions(Action<bool> callback)
        {
            callback?.Invoke(false);
        }
    }

    /// <summary>
    /// Test hooks of the stand-in store. Nothing in the game calls these; a test does.
    /// </summary>
    public static class StoreTestHooks
    {
        internal static StoreController s_Controller;

        /// <summary>
        /// Delivers a purchase of productId to the initialised listener's ProcessPurchase, with a
        /// made-up receipt (which the stand-in validator refuses). Returns what ProcessPurchase
        /// answered.
        /// </summary>
        public static PurchaseProcessingResult DeliverPurchase(string productId)
        {
            if (s_Controller == null) throw new InvalidOperationException("the store is not initialised");
            Product known = s_Controller.products.WithID(productId);
            if (known == null) throw new ArgumentException("unknown product " + productId, nameof(productId));
            string receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + Guid.NewGuid().ToString("N") + "\",\"Payload\":\"not-a-real-receipt\"}";
            var bought = new Product(known.definition, known.availableToPurchase, receipt);
            return s_Controller.m_Listener.ProcessPurchase(new PurchaseEventArgs(bought));
        }

        /// <summary>Forgets the initialised store (for tests that start over).</summary>
        public static void Reset() { s_Controller = null; }
    }
}
