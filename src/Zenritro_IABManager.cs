/*
 * Wraps the Prime31 Google in-app billing plugin. Start validates the configured ids, writes an id
 * + "onetime" PlayerPrefs key for each one-time product, then calls GoogleIAB.init. Once billing
 * is reported supported, the inventory is queried, prices are cached, and owned purchases are
 * either restored or consumed. A one-time product is granted directly and marked with an id +
 * "given" key; every other product is consumed first and granted in a consume callback. Each grant
 * goes out through SendMessage("InappSuccessCallBacks"), and event handlers are attached in
 * OnEnable and detached in OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;
using UnityEngine.UI;
using System;

public class Zenritro_IABManager : MonoBehaviour
{
    /// <summary>
    /// Passed unchanged to GoogleIAB.init in Start, so it must be assigned before Start runs.
    /// </summary>
    public static string AndroidPublicKey =string.Empty;
    /// <summary>
    /// Holds whichever instance ran Awake last; nothing checks for duplicates.
    /// </summary>
    public static Zenritro_IABManager mee;


    void Awake()
    {
        mee = this;
    }

    void Start()
    {
        // These checks only toast warnings, and Start carries on regardless.
        if (GameConfigs2018.mee.inappIds_All == null || GameConfigs2018.mee.inappIds_All.Length == 0)
        {
            Zenritro_Utils2018.jarToast("Inaap IDs not added.!");
        }
        if (GameConfigs2018.mee.inappIds_All.Length < GameConfigs2018.mee.inappIds_Buy_OneTimeOnly.Length)
        {
            Zenritro_Utils2018.jarToast("All Inapps array should have all BuyOneTime ids");
        }

        // An id that is empty or absent from inappIds_All is skipped. The "onetime" keys written
        // here are what the purchase and inventory handlers test to choose between granting once
        // and consuming.
        for (int i = 0; i < GameConfigs2018.mee.inappIds_Buy_OneTimeOnly.Length; i++)
        {
            if (System.Array.IndexOf(GameConfigs2018.mee.inappIds_All, GameConfigs2018.mee.inappIds_Buy_OneTimeOnly[i]) < 0 || string.IsNullOrEmpty(GameConfigs2018.mee.inappIds_Buy_OneTimeOnly[i]))
            {
                Zenritro_Utils2018.jarToast("inappIds_All not contain OneTime IDs or Empty IDs");
                continue;
            }
            PlayerPrefs.SetInt(GameConfigs2018.mee.inappIds_Buy_OneTimeOnly[i] + "onetime", 1);
        }

        GoogleIAB.init(AndroidPublicKey );
    }

    private void OnEnable()
    {
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    private void OnDisable()
    {
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    void billingSupportedEvent()
    {
        Debug.Log("billingSupportedEvent");
        // The inventory is queried only after billing is confirmed as supported.
        queryInventory();
    }

    public void queryInventory()
    {
        GoogleIAB.queryInventory(GameConfigs2018.mee.inappIds_All);
    }
    /// <summary>
    /// indx indexes inappIds_All, so it must follow the order that InappSuccessCallBacks checks.
    /// </summary>
    public void BUY(int indx)
    {
        GoogleIAB.purchaseProduct(GameConfigs2018.mee.inappIds_All[indx],2018);
    }
    void billingNotSupportedEvent(string error)
    {
        Debug.Log("billingNotSupportedEvent: " + error);
        Zenritro_Utils2018.jarToast("IAB billing support error=" + error);
    }


    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);

        // Each product's price string is cached in PlayerPrefs under its productId.
        foreach (var sku in skus)
        {
            PlayerPrefs.SetString(sku.productId, sku.price);
        }
        // A one-time product without its "given" key is granted again through
        // purchaseSucceededEvent. Any other owned product has not been consumed, so it is consumed
        // now and granted in the consume callbacks.
        foreach (var purchase in purchases)
        {
            if (PlayerPrefs.HasKey(purchase.productId+"onetime"))
            {
                if (!PlayerPrefs.HasKey(purchase.productId + "given"))
                {
                    Zenritro_Utils2018.jarToast("Purchase restored..!");
                    purchaseSucceededEvent(purchase);
                }
            }
            else
            {
                Zenritro_Utils2018.jarToast("last time failed consumable try again \n "+purchase.productId,true);
                // With several unconsumed products in the list, each assignment overwrites the
                // previous one, so only the last is remembered.
                temppurchaseToconsume = purchase;
                GoogleIAB.consumeProduct(purchase.productId);
           }
        }
    }

    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
    }


    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);

    }
    /// <summary>
    /// Holds the purchase sent for consumption so that a failed consume can still grant it; a
    /// successful consume clears it.
    /// </summary>
    GooglePurchase temppurchaseToconsume;

    /// <summary>
    /// The "given" key written here makes later inventory queries skip this one-time product.
    /// Consumables are granted only after the consume callback, whether it succeeds or fails.
    /// </summary>
    void purchaseSucceededEvent(GooglePurchase purchase)
    {
      
        Debug.Log("purchaseSucceededEvent: " + purchase);
        if (PlayerPrefs.HasKey(purchase.productId+"onetime"))
        {
            Zenritro_Utils2018.jarToast("Only One Time Buy", true);
            PlayerPrefs.SetInt(purchase.productId + "given", 1);
            SendMessage("InappSuccessCallBacks", purchase);
        }
        else
        {
            temppurchaseToconsume = purchase;
            GoogleIAB.consumeProduct(purchase.productId);
        }
    }

    void purchaseFailedEvent(string error, int response)
    {
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
    }


    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);
        temppurchaseToconsume = null;
        SendMessage("InappSuccessCallBacks", purchase);
    }

    /// <summary>
    /// A failed consume still grants the remembered purchase. If the product is still owned, the
    /// next inventory query will try to consume it again.
    /// </summary>
    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
        Zenritro_Utils2018.jarToast("consumeFailed=" + error);
        if (temppurchaseToconsume != null)
        {
            SendMessage("InappSuccessCallBacks", temppurchaseToconsume);
        }
    }

}
