// Stand-in for Prime31's Google Play billing plugin (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo, Utils). Billing can't be reached here, so it answers unpaid: billing is supported,
// the inventory holds no purchases and no product details, every purchase fails, and consuming a
// product that it never sold fails. Nothing here can make it answer paid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;
        public override string ToString() => "GooglePurchase " + productId;
    }

    public class GoogleSkuInfo
    {
        public string productId, price;
        public override string ToString() => $"GoogleSkuInfo {productId} {price}";
    }

    public static class Utils
    {
        public static void logObject(object obj) => Debug.Log(obj is IEnumerable list ? "[" + string.Join(", ", list.Cast<object>()) + "]" : obj);
    }

    public static class GoogleIABManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string, int> purchaseFailedEvent;
        public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void Supported() => billingSupportedEvent?.Invoke();
        internal static void Inventory() => queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
        internal static void PurchaseFailed(string error) => purchaseFailedEvent?.Invoke(error, 1);
        internal static void ConsumeFailed(string error) => consumePurchaseFailedEvent?.Invoke(error);
    }

    public static class GoogleIAB
    {
        public static void init(string publicKey) => GoogleIABManager.Supported();

        public static void queryInventory(string[] skus) => GoogleIABManager.Inventory();

        public static void purchaseProduct(string sku, int developerPayload)
        {
            Console.WriteLine("[billing] purchase of " + sku + " asked: not paid");
            GoogleIABManager.PurchaseFailed("not paid");
        }

        public static void consumeProduct(string sku) => GoogleIABManager.ConsumeFailed("never sold " + sku);
    }
}
