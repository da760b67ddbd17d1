/*
 * Grants purchases by raising GoogleIABManager's billing events by hand. Raise reads a private
 * static event field by name and invokes its delegate with the given arguments. Paid wraps a
 * GooglePurchase for Ids[product] in the purchase-succeeded event. The tests then check coins,
 * unlocks, stored prices and the promo-code path.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>Billing answers unpaid; a paid answer is raised here, in the tests alone.</summary>
public class PurchaseTests : GameTest
{
    /// <summary>
    /// With no subscriber the field is null, and DynamicInvoke on it throws NullReferenceException.
    /// </summary>
    static void Raise(string billingEvent, params object[] args) =>
        ((Delegate)typeof(GoogleIABManager).GetField(billingEvent, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).DynamicInvoke(args);

    static void Paid(int product) => Raise("purchaseSucceededEvent", new GooglePurchase { productId = Ids[product] });

    [Fact]
    public void PaidPurchasesGrantTheirProducts()
    {
        Tap("MenuPage OnPlayClick");
        // These asserts show what each product grants: 0 removes ads, 1 adds 5000 coins, 2 adds
        // 10000, 4 opens all 10 levels, 3 unlocks trucks up to BikeUnlock[9], and 6 buys free
        // resumes.
        Paid(0);
        Assert.Equal("true", PlayerPrefs.GetString(GameConfigs2018.NoAdsDone));
        Paid(1);
        Assert.Equal(5050, Coins);
        Assert.Equal("5050", Text("Coinsshow"));
        Paid(2);
        Assert.Equal(15050, Coins);
        Paid(4);
        Assert.Equal(10, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
        Assert.False(Active("UnlockAllLevels"));
        Paid(3);
        Assert.Equal("Unlock", PlayerPrefs.GetString(StoreManager.BikeUnlock[9]));
        Paid(6);
        Assert.Equal("true", PlayerPrefs.GetString("freeResumesPurchased"));
    }

    [Fact]
    public void EverythingAndTheDiscountUnlockAllTrucksAndLevels()
    {
        foreach (int product in new[] { 5, 7 })
        {
            // Levels and truck 5 are locked again before each product, so both products start from
            // the same state.
            PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 1);
            PlayerPrefs.SetString(StoreManager.BikeUnlock[4], "Lock");
            Paid(product);
            Assert.Equal(10, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
            Assert.Equal("Unlock", PlayerPrefs.GetString(StoreManager.BikeUnlock[4]));
        }
    }

    [Fact]
    public void ConsumablesAreConsumedBeforeTheyAreGranted()
    {
        Raise("consumePurchaseSucceededEvent", new GooglePurchase { productId = Ids[2] });
        // A consumed Ids[2] grants 10000, so 50 becomes 10050.
        Assert.Equal(10050, Coins);
        Paid(1);
        // Paid(1) still adds its 5000, reaching 15050, even though consuming it fails, and no
        // given key is stored for Ids[1].
        Assert.Contains("consumePurchaseFailedEvent: never sold " + Ids[1], Log);
        Assert.Equal(15050, Coins);
        Assert.False(PlayerPrefs.HasKey(Ids[1] + "given"));
    }

    [Fact]
    public void InventoryStoresPricesAndRestoresOneTimePurchasesOnce()
    {
        Assert.Contains("billingSupportedEvent\nqueryInventorySucceededEvent. total purchases: 0, total skus: 0", Log);
        var bought = new List<GooglePurchase> { new GooglePurchase { productId = Ids[4] }, new GooglePurchase { productId = Ids[1] } };
        var skus = new List<GoogleSkuInfo> { new GoogleSkuInfo { productId = Ids[0], price = "$1.99" } };
        // The first inventory stores the Ids[0] price and restores both purchases. The second
        // comes after the level count is set back to 1: it does not open the levels again, but
        // adds the 5000 coins of Ids[1] a second time.
        Raise("queryInventorySucceededEvent", bought, skus);
        Assert.Equal("$1.99", PlayerPrefs.GetString(Ids[0]));
        Assert.Equal(10, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
        Assert.Equal(5050, Coins);
        PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 1);
        Raise("queryInventorySucceededEvent", bought, skus);
        Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
        Assert.Equal(10050, Coins);
        Tap("MenuPage OnStoreClick");
        Assert.Equal("$1.99", Text("NoAdsPrice"));
    }

    [Fact]
    public void AValidPromoCodeGrantsItsProductAndAnotherIsRefused()
    {
        Tap("PromoCode OpenPromoCode");
        Assert.Contains("[prompt] Please Enter Promo Code..!", Printed);
        // happy_2 grants what Paid(2) grants, 10000 coins, and leaves fromPromo false.
        Tap("promo happy_2");
        Assert.Equal(10050, Coins);
        Assert.False(GameConfigs2018.fromPromo);
        Tap("promo levels_4");
        Assert.Equal(10, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
        Tap("promo happy_3");
        Assert.Contains("[toast] Invalid promo code..!", Printed);
        Assert.Equal(10050, Coins);
        // The Lock default also lets the check pass when truck 3's key was never written.
        Assert.Equal("Lock", PlayerPrefs.GetString(StoreManager.BikeUnlock[3], "Lock"));
    }
}
