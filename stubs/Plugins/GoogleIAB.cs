// Stand-in for the Prime31 Google in-app billing plug-in (GoogleIAB, the IAP wrapper, GooglePurchase,
// Utils): the store answers UNPAID. Purchases fail and the inventory holds nothing, unless a test
// has marked a product bought with IAP.TestOnlyMarkPurchased. Answers come on the next frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Prime31
{
    public static class GoogleIAB
    {
        internal static bool initialized;

        public static void init(string publicKey)
        {
            initialized = true;
        }
    }

    public class GooglePurchase
    {
        public enum GooglePurchaseState
        {
            Purchased,
            Canceled,
            Refunded
        }

        public string productId;
        public GooglePurchaseState purchaseState;

        public override string ToString()
        {
            return productId + " (" + purchaseState + ")";
        }
    }

    public class IAPProduct
    {
        public string productId;
        public string price;

        public override string ToString()
        {
            return productId + " " + price;
        }
    }

    public static class IAP
    {
        private const string Price = "$3.99";
        private static readonly List<string> boughtSkus = new List<string>();

        /// <summary>The inventory found by the last product query (null before one).</summary>
        public static List<GooglePurchase> androidPurchasedItems;

        /// <summary>
        /// Only a test's own call may use this: marks the product bought on the player's account, so
        /// a purchase of it succeeds and inventory queries include it (bought: false takes it back,
        /// for the next test).
        /// </summary>
        public static void TestOnlyMarkPurchased(string sku, bool bought = true)
        {
            boughtSkus.Remove(sku);
            if (bought)
            {
                boughtSkus.Add(sku);
            }
        }

        public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
        {
            UnityEngine.Engine.NextFrame(() =>
            {
                if (!GoogleIAB.initialized)
                {
                    completionHandler(null);
                    return;
                }
                androidPurchasedItems = new List<GooglePurchase>();
                foreach (string sku in boughtSkus)
                {
                    androidPurchasedItems.Add(new GooglePurchase { productId = sku, purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
                }
                List<IAPProduct> products = new List<IAPProduct>();
                foreach (string sku in androidSkus)
                {
                    products.Add(new IAPProduct { productId = sku, price = Price });
                }
                completionHandler(products);
            });
        }

        public static void purchaseNonconsumableProduct(string productId, Action<bool, string> completionHandler)
        {
            UnityEngine.Engine.NextFrame(() =>
            {
                if (!GoogleIAB.initialized || !boughtSkus.Contains(productId))
                {
                    string error = GoogleIAB.initialized ? "payment declined" : "billing not initialized";
                    Console.WriteLine("[Billing] purchase of " + productId + " failed: " + error);
                    completionHandler(false, error);
                    return;
                }
                if (androidPurchasedItems == null)
                {
                    androidPurchasedItems = new List<GooglePurchase>();
                }
                if (!androidPurchasedItems.Exists(p => p.productId == productId))
                {
                    androidPurchasedItems.Add(new GooglePurchase { productId = productId, purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
                }
                Console.WriteLine("[Billing] purchased " + productId);
                completionHandler(true, null);
            });
        }
    }

    public static class Utils
    {
        public static void logObject(object obj)
        {
            string text = obj == null ? "null" : obj.ToString();
            if (obj is IEnumerable items && !(obj is string))
            {
                List<string> parts = new List<string>();
                foreach (object item in items)
                {
                    parts.Add(item == null ? "null" : item.ToString());
                }
                text = "[" + string.Join(", ", parts) + "]";
            }
            UnityEngine.Debug.Log(text);
        }
    }
}
