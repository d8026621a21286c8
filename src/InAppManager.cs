/*
 * Registers every goldPacks id with the store as a consumable when Start runs, keeps the
 * controller the store hands back, and turns each finished purchase into gold. The six buy methods
 * only ask the controller to begin a purchase. The store answers through ProcessPurchase or
 * OnPurchaseFailed, and only ProcessPurchase changes the saved balance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the six gold packs through the store. A finished purchase adds the pack's gold to the
/// saved balance and reports the new balance through onGoldAdded.
/// </summary>
public class InAppManager : MonoBehaviour, IStoreListener
{

    public static InAppManager instance;

    public delegate void GoldAdded(int gold);
    /// <summary>
    /// Listeners receive the new total balance, not the amount in the pack.
    /// </summary>
    public static event GoldAdded onGoldAdded;

    // Product id of each consumable gold pack, and the gold it gives
    private static Dictionary<string, int> goldPacks = new Dictionary<string, int> {
        { "gold_400", 400 },
        { "gold_2400", 2400 },
        { "gold_5600", 5600 },
        { "gold_16000", 16000 },
        { "gold_36000", 36000 },
        { "gold_80000", 80000 },
    };

    /// <summary>
    /// Null until the store calls OnInitialized, so the buy methods rely on initialization having
    /// finished first.
    /// </summary>
    private IStoreController storeController;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // The registered ids are exactly the dictionary's keys, so a pack added here is both
        // offered and credited by ProcessPurchase.
        foreach (string productId in goldPacks.Keys) {
            builder.AddProduct(productId, ProductType.Consumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    public void buy400gold()
    {
        storeController.InitiatePurchase("gold_400");
    }

    public void buy2400gold()
    {
        storeController.InitiatePurchase("gold_2400");
    }

    public void buy5600gold()
    {
        storeController.InitiatePurchase("gold_5600");
    }

    public void buy16000gold()
    {
        storeController.InitiatePurchase("gold_16000");
    }

    public void buy36000gold()
    {
        storeController.InitiatePurchase("gold_36000");
    }

    public void buy80000gold()
    {
        storeController.InitiatePurchase("gold_80000");
    }

    void IStoreListener.OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
    }

    void IStoreListener.OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("store initialization failed: " + error);
    }

    PurchaseProcessingResult IStoreListener.ProcessPurchase(PurchaseEventArgs args)
    {
        // Adds the pack to the saved balance: with 370 saved, gold_400 gives 770, which is saved
        // and then passed to onGoldAdded. An id missing from goldPacks throws KeyNotFoundException
        // before anything is saved.
        int gold = PlayerPrefs.GetInt(GameShop.currentGold) + goldPacks[args.purchasedProduct.definition.id];
        PlayerPrefs.SetInt(GameShop.currentGold, gold);
        if (onGoldAdded != null) {
            onGoldAdded(gold);
        }
        // Complete tells the store that the gold has been granted, so the purchase is not
        // delivered again.
        return PurchaseProcessingResult.Complete;
    }

    void IStoreListener.OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("purchase of " + product.definition.id + " failed: " + failureReason);
    }
}
