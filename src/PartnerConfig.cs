using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What a partner (a store or a site the game is published on) offers, and its prices.
/// </summary>
public class PartnerConfig
{
    public bool ProfilesEnabled;
    public bool KeyOptionsEnabled;
    public bool FullMultiplayer;
    public bool MultiplayerDisabled;
    public bool IsFriendsSupported;
    public bool CanShare;
    public bool AutoShare;
    public bool CanLoginWithFb;
    public bool CanLoginWithOk;
    public bool ChatDisabled;
    public bool RealMoneyPurchaseDisabled;
    public bool AuthDisabled;
    public bool GiftCardEnabled;
    public string PartnerShareIcon;
    public string PartnerCurrencyIcon;
    public ShareImageSize ShareImageSize;
    public readonly Dictionary<ItemType, ItemPrice> Prices = new Dictionary<ItemType, ItemPrice>();
}

/// <summary>
/// An item's price in the partner's currency and in US dollars, and the rubies it gives.
/// </summary>
public class ItemPrice
{
    public float price;
    public int baseRubies;
    public int bonusRubies;
    public float usdPrice;
    public int discount;

    public ItemPrice(float price, int baseRubies, int bonusRubies, float usdPrice, int discount)
    {
        this.price = price;
        this.baseRubies = baseRubies;
        this.bonusRubies = bonusRubies;
        this.usdPrice = usdPrice;
        this.discount = discount;
    }
}

/// <summary>
/// Where a publisher hosts the asset bundles.
/// </summary>
public class PublisherConfig
{
    public AssetBundleServers FastAssetBundleServers;
    public AssetBundleServers SlowAssetBundleServers;
    public Dictionary<Pack, AssetBundleServers> OverrideHostingFast;
    public Dictionary<Pack, AssetBundleServers> OverrideHostingSlow;
}

/// <summary>
/// Servers that host the same files, each with a weight: a file's path is on one of them,
/// chosen at random by weight.
/// </summary>
public class AssetBundleServers : List<KeyValuePair<string, int>>
{
    public void Add(string server, int weight)
    {
        Add(new KeyValuePair<string, int>(server, weight));
    }

    public string GetPath(string file)
    {
        int total = 0;
        foreach (var server in this)
        {
            total += server.Value;
        }
        int pick = Random.Range(0, total);
        foreach (var server in this)
        {
            if (pick < server.Value)
            {
                return server.Key + file;
            }
            pick -= server.Value;
        }
        return this[0].Key + file;
    }
}
