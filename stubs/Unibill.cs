// Stand-in for the Unibill billing plug-in: the six coin packs the game sells, with no localized
// prices (no store is reached, so callers show their fixed prices), and a purchase call whose every
// answer is "failed" (unpaid). Only a test's own call, Unibiller.completeNextPurchase(), makes the
// next purchase complete instead.
using System;

/// <summary>One product of the store: its id, its display name and the store's price text.</summary>
public class PurchasableItem
{
    public string Id;
    public string name;
    /// <summary>Always null here: the price the store would localize is never fetched.</summary>
    public string localizedPriceString;

    public PurchasableItem(string id, string name)
    {
        Id = id;
        this.name = name;
    }
}

public static class Unibiller
{
    /// <summary>
    /// The coin packs, cheapest first (the game shows them at $1.99, 2.99, 3.99, 4.99, 9.99 and
    /// 14.99). Each name starts with the number of coins the pack gives.
    /// </summary>
    public static readonly PurchasableItem[] AllPurchasableItems = new PurchasableItem[]
    {
        new PurchasableItem("coins_100", "100 coins"),
        new PurchasableItem("coins_200", "200 coins"),
        new PurchasableItem("coins_350", "350 coins"),
        new PurchasableItem("coins_500", "500 coins"),
        new PurchasableItem("coins_1200", "1200 coins"),
        new PurchasableItem("coins_2000", "2000 coins"),
    };

    private static bool nextPurchaseCompletes;

    /// <summary>
    /// Starts a purchase and answers it at once through one of the two callbacks: onFailed, unless
    /// a test called completeNextPurchase() before, in which case onComplete (once).
    /// </summary>
    public static void initiatePurchase(PurchasableItem item, Action<PurchasableItem> onComplete, Action<PurchasableItem> onFailed)
    {
        bool paid = nextPurchaseCompletes;
        nextPurchaseCompletes = false;
        UnityEngine.Debug.Log("Unibill: purchase of " + item.Id + (paid ? " completed" : " failed (unpaid)"));
        if (paid)
        {
            onComplete(item);
        }
        else
        {
            onFailed(item);
        }
    }

    /// <summary>For tests only: the next purchase started is answered as paid.</summary>
    public static void completeNextPurchase()
    {
        nextPurchaseCompletes = true;
    }
}
