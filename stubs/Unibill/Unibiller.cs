// Stand-in for Unibill, the in-app billing plugin that the project's UnibillPurchaseService wraps:
// a billing service that records each purchase asked of it and answers it unpaid, through the
// failure callback, as the store does when the player does not pay.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Unibiller
{
    /// <summary>Every item whose purchase was asked for.</summary>
    public static readonly List<string> purchases = new List<string>();

    public static Action<string> onPurchaseComplete;
    public static Action<string> onPurchaseFailed;

    public static void Initialise()
    {
        Debug.Log("[unibill] initialised");
    }

    public static void initiatePurchase(string itemId)
    {
        purchases.Add(itemId);
        Debug.Log("[unibill] purchase of " + itemId + ": not paid");
        if (onPurchaseFailed != null)
        {
            onPurchaseFailed(itemId);
        }
    }
}
