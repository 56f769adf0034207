using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Core;
using UnityEngine;

/// <summary>
/// Why the player's wealth changed.
/// </summary>
public enum TransactionType
{
    Purchase
}

/// <summary>
/// The session's link with the partner and the game server. Init creates the payment service that
/// GlobalSetup names on this object and starts it (it signs the player in and authorizes them with
/// the server). The service gets the game's purchases and credits what is paid into the player's
/// wealth, which this class keeps; the requests to the server go out from here.
/// </summary>
public class IntegrationService : MonoBehaviour, PlayerWealth
{
    internal IPaymentService paymentService;

    /// <summary>
    /// The game server's authorization of the player; null until it is given.
    /// </summary>
    internal InitResponse CurrentAuth;

    public FriendInfo myInfo;
    public List<FriendInfo> friends = new List<FriendInfo>();

    public DateTime LastHeartIncrease { get; set; }

    public void Init()
    {
        paymentService = AddPaymentService();
        Debug.Log("Payment service: " + paymentService.GetType().Name);
        Session.TrySetLanguage(PlayerPrefs.GetString("language"), paymentService.GetDefaultLanguage());
        paymentService.Init(OnPurchased, OnAuthorized, GlobalSetup.DeviceID);
        StartCoroutine(WaitForAuthorization());
    }

    // The cheats service, which grants what is bought, only in the editor.
    private AbstractPaymentService AddPaymentService()
    {
        if (Application.isEditor)
        {
            return gameObject.AddComponent<CheatsPaymentService>();
        }
        switch (GlobalSetup.PaymentService)
        {
            case "Amazon":
                return gameObject.AddComponent<AmazonPaymentService>();
            case "Empty":
                return gameObject.AddComponent<EmptyPaymentService>();
            case "Bririrel":
                return gameObject.AddComponent<BririrelAndroidServiceChinaMobile>();
            case "Facebook":
                FacebookPlugin facebook = gameObject.AddComponent<FacebookPlugin>();
                facebook.localProgress = Session.sessionPlayer;
                facebook.localDescription = string.Join(", ", Session.sessionPlayer.Wealth.Select(wealth => wealth.Key + " " + wealth.Value));
                return facebook;
        }
        return gameObject.AddComponent<AndroidPlayStore>();
    }

    // Warns where the server has not authorized the player within the service's timeout.
    private IEnumerator WaitForAuthorization()
    {
        yield return new WaitForSeconds(paymentService.GetAuthTimeout());
        if (CurrentAuth == null)
        {
            Debug.LogWarning("Not authorized after " + paymentService.GetAuthTimeout() + " s: playing without the game server");
        }
    }

    // The program's end: the player is saved on this device, and the statistics hear of it, with
    // the authorization.
    void OnApplicationQuit()
    {
        Session.SaveToServer(localSave: true, cloudSave: false, updateDate: true);
        StatisticCollector.ApplicationQuit(CurrentAuth);
    }

    private void OnAuthorized()
    {
        Debug.Log("Authorized by the game server: user " + CurrentAuth.userId + " of " + paymentService.GetPartnerName());
    }

    /// <summary>
    /// The message of a platform that signs the player in to Facebook outside the game (its Java
    /// side, or the page): "uid|token|name". The login becomes the player's authorization, or their
    /// uid changes to it; the payment service then goes on with the new uid.
    /// </summary>
    public void OnFacebookLogin(string data)
    {
        gameObject.AddComponent<FacebookLoginAdapter>().OnFacebookLogin(paymentService, paymentService.GetClientId(), data, paymentService.OverwriteUserId);
    }

    public void Purchase(ItemType type)
    {
        Debug.Log("Purchase of " + type + " through " + paymentService.GetPartnerName());
        paymentService.Purchase(type);
    }

    private void OnPurchased(ItemType type, int newValue, int delta)
    {
        Debug.Log("Purchased " + type + ": " + delta);
        if (type == ItemType.premium_account)
        {
            GiveEnchant(WealthType.PREMIUM_ACCOUNT);
        }
        else
        {
            AddLocally(WealthType.RUBIES, newValue - Get(WealthType.RUBIES), TransactionType.Purchase, DateTime.UtcNow);
        }
        Session.SaveToServer(localSave: true, cloudSave: true, updateDate: true);
    }

    /// <summary>
    /// The rubies that the item gives at the partner's prices.
    /// </summary>
    public static int GetItemValue(ItemType type)
    {
        ItemPrice price = PartnerSetup.CurrentPartnerConfig.Prices[type];
        return price.baseRubies + price.bonusRubies;
    }

    public float GetItemPriceFloat(ItemType type)
    {
        return PartnerSetup.CurrentPartnerConfig.Prices[type].price;
    }

    public string GetItemPrice(ItemType type)
    {
        return paymentService.GetItemPrice(type);
    }

    /// <summary>
    /// Publishes the share through the partner's service; isAutomatic where the game shares on its
    /// own, not at the player's press.
    /// </summary>
    /// <summary>
    /// The sprite of the partner's share button; empty where the partner has none.
    /// </summary>
    public string GetPartnerShareIcon()
    {
        return paymentService.GetPartnerShareIcon() ?? string.Empty;
    }

    public void CallStreamPublish(ShareObject shareObject, bool isAutomatic = false)
    {
        paymentService.CallStreamPublish(shareObject, isAutomatic);
    }

    /// <summary>
    /// Where a share leads: the page that the game runs in, or the game's site outside a page.
    /// </summary>
    public string GetPartnerUrl()
    {
        return string.IsNullOrEmpty(Application.absoluteURL) ? "http://game-site.example/" : Application.absoluteURL;
    }

    /// <summary>
    /// The player as the partner knows them (null where it told nothing), and the opponent of a
    /// network game, whom its lobby names; a game against the computer has none.
    /// </summary>
    public FriendInfo GetMyInfo()
    {
        return myInfo;
    }

    public OpponentInfoResponse GetOpponentInfo()
    {
        return null;
    }

    /// <summary>
    /// The player's id with the partner, as the statistics name them.
    /// </summary>
    public string GetClientUid()
    {
        return paymentService.GetClientId();
    }

    public void UpdateFriends(List<FriendInfo> newFriends)
    {
        friends = newFriends;
        Debug.Log("Friends: " + string.Join(", ", friends.Select(friend => friend.name)));
    }

    /// <summary>
    /// Adds the session's headers: the partner, the client's id and, once authorized, the user.
    /// </summary>
    public void WrapRequest(Request request)
    {
        request.AddHeader("partner", paymentService.GetPartnerName());
        request.AddHeader("client", paymentService.GetClientId());
        if (CurrentAuth != null)
        {
            request.AddHeader("user", CurrentAuth.userId.ToString());
        }
    }

    /// <summary>
    /// The friends sync, whose friends go as the items of SendPostRequestArray; the list given is
    /// where the caller read them, null where it has only the items.
    /// </summary>
    public Request SyncFriendsRequest(List<SyncFriend> syncFriends)
    {
        return Wrapped(new ServerRequest("friends/sync"));
    }

    /// <summary>
    /// Asks for the hash of the player's save on the server (a SaveLogInfo).
    /// </summary>
    public Request SaveInfoRequest()
    {
        return Wrapped(new ServerRequest("save/info"));
    }

    public Request SyncMyInfoRequest(string name, string photo, string gender, int age, string language)
    {
        return Wrapped(new SyncMyInfo(name, photo, gender, age, language));
    }

    /// <summary>
    /// Links the player to a Facebook login; the callback hears whether the server did.
    /// </summary>
    public void ChangeUid(string uid, string data, Action<ChangeUidResponse> callback)
    {
        StartCoroutine(SendPostRequest(Wrapped(new ChangeUidRequest(uid, data)), delegate(WWWRequest response)
        {
            callback(WWWRequestEncoder.DecodeResponse<ChangeUidResponse>(response));
        }, null));
    }

    /// <summary>
    /// Offers the choice between the progress on this device and the save on the server; the game
    /// has no window for it, so the log shows it.
    /// </summary>
    public void ShowMergeDialog(SessionPlayer localProgress, string localDescription, SaveLogInfo remote)
    {
        Debug.Log("Merge dialog: this device's progress (" + localDescription + ") or the server's save (" + remote.saveHash + ")");
    }

    private T Wrapped<T>(T request) where T : Request
    {
        WrapRequest(request);
        return request;
    }

    public IEnumerator SendPostRequest(Request request, Action<WWWRequest> onSuccess, Action<WWWRequest> onFailure)
    {
        return Send(request, request.Serialize(), onSuccess, onFailure);
    }

    public IEnumerator SendPostRequestArray(Request request, List<AbstractRequest> items, Action<WWWRequest> onSuccess, Action<WWWRequest> onFailure)
    {
        return Send(request, "[" + string.Join(",", items.Select(item => item.Serialize())) + "]", onSuccess, onFailure);
    }

    // Posts the body to the request's url on the game server, with the request's headers.
    private IEnumerator Send(Request request, string body, Action<WWWRequest> onSuccess, Action<WWWRequest> onFailure)
    {
        var headers = new Dictionary<string, string>();
        if (request.additionalHeaders != null)
        {
            foreach (var header in request.additionalHeaders)
            {
                headers[header.Key] = header.Value;
            }
        }
        var sent = new WWWRequest(new WWW(GlobalSetup.ServerUrl + request.url, Encoding.UTF8.GetBytes(body), headers));
        yield return sent.www;
        if (sent.www.error == null)
        {
            onSuccess(sent);
        }
        else
        {
            Debug.LogWarning(request + " failed: " + sent.www.error);
            if (onFailure != null)
            {
                onFailure(sent);
            }
        }
    }

    public int Get(WealthType resourceType)
    {
        int amount;
        Session.sessionPlayer.Wealth.TryGetValue(resourceType, out amount);
        return amount;
    }

    public void Set(WealthType resourceType, int amount)
    {
        Session.sessionPlayer.Wealth[resourceType] = amount;
    }

    public bool HasEnchant(WealthType itemType)
    {
        return Get(itemType) > 0;
    }

    public void GiveEnchant(WealthType itemType)
    {
        Set(itemType, 1);
    }

    public bool Consume(WealthType resourceType, int value, TransactionType type)
    {
        if (Get(resourceType) < value)
        {
            return false;
        }
        AddLocally(resourceType, -value, type, DateTime.UtcNow);
        return true;
    }

    /// <summary>
    /// Changes the amount here and tells the payment service, which may keep its own count.
    /// </summary>
    public void AddLocally(WealthType key, int amount, TransactionType txType, DateTime when)
    {
        Set(key, Get(key) + amount);
        paymentService.OnWealthChanged(key, Get(key), amount, txType, when);
    }
}
