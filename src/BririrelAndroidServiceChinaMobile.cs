/*
 * Connects the game to the Android host activity for login, authorization, friends, sharing and
 * purchases. Init hands a stored login JSON to OnLogin, which saves the user id and profile and
 * then calls Auth. Auth starts a coroutine with a DeviceAuthRequest built from that saved id, so
 * OnLogin must run before it. OnAuthorized asks the activity for the friend list, which
 * OnListFriends turns into FriendInfo entries. Purchase first gets an external link from the
 * server and only then calls the activity's purchase method; OnPurchased reports the granted item
 * to the purchase callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

internal class BririrelAndroidServiceChinaMobile : StandalonePaymentService {

    private string uid;
    private string data;
    /// <summary>
    /// Resolved once, when the object is built, from UnityPlayer.currentActivity. Every Java call
    /// here (share, purchase, listFriends, runOnUiThread) goes through this one reference.
    /// </summary>
    private AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");

    public BririrelAndroidServiceChinaMobile() {
    }

    public override AuthRequest GetAuthRequest() {
        // uid is null until OnLogin has stored it, so this request is only meaningful after login.
        return new DeviceAuthRequest(uid, "QIHO", string.Empty);
    }

    public override void Init(PurchaseCallback anPurchaseCallback, IntegrationCallback aCallback, string userid) {
        // The base call runs first so the callbacks it stores are in place before OnLogin triggers
        // Auth.
        base.Init(anPurchaseCallback, aCallback, userid);
        Debug.LogWarning("Login");
        OnLogin(QihoLoader.loginData);
    }

    public override void Auth(string userID) {
        // The request is built from the uid field through GetAuthRequest, not from the argument.
        StartCoroutine(RequestAuthCoroutine(GetAuthRequest()));
    }

    public void OnLogin(string logindata) {
        Debug.Log("OnLogin:" + logindata);
        // A missing key gives null, not an exception, because the Hashtable indexer returns null
        // for unknown keys.
        Hashtable json = (Hashtable)JSON.JsonDecode(logindata);
        uid = (string)json["id"];
        data = (string)json["nick"];

        // The "nick" value fills lastName here and is also kept in the data field.
        Session.IntegrationService.myInfo = new FriendInfo {
            name = (string)json["name"],
            lastName = (string)json["nick"],
            photo = (string)json["avatar"],
            uid = (string)json["id"]
        };

        // Called last, so myInfo is already filled when authorization starts.
        Auth(uid);
    }

    public override void InviteFriends() {
    }

    public override float GetAuthTimeout() {
        return 999f;
    }

    public override void ParseParams(string userid = "") {
    }

    public override void CallStreamPublish(ShareObject shareObject, bool isAutomatic = false) {
        // Fullscreen is turned off before the activity's share method gets the type name, image
        // URL, title and message, in that order.
        Utils.SetFullscreen(false);
        activity.Call("share", shareObject.type.ToString(), shareObject.imageUrl, shareObject.title, shareObject.message);
    }

    public override string GetPartnerName() {
        return "BRIRIREL";
    }

    public override void OverwriteUserId(string userid) {
    }

    public override void Purchase(ItemType type) {
        var price = PartnerSetup.CurrentPartnerConfig.Prices[type];

        var paymentRequest = InitPaymentRequest();
        // If wrapping the request failed, the purchase stops here with no callback and no activity
        // call.
        if (paymentRequest == null) return;

        paymentRequest.type = type.ToString();

        Utils.SetFullscreen(false);
        // The success action gets the server's externalLink; the activity is called only when that
        // link is not null.
        ProcessPayment(paymentRequest, (externalInfo) => {
            if (externalInfo != null) {
                var player = Session.GetPlayer();
                MonsterKind myMonsterKind = Session.GetMyMonsterKind();

                int playerLevel = 0;
                if (player != null) {
                    playerLevel = player.HeroLevel[myMonsterKind].GetValue();
                }
                // Arguments in order: item name, the item price as a string (passed twice), an
                // empty string and the external link.
                activity.Call("purchase", type.ToString(),
                    Session.IntegrationService.GetItemPriceFloat(type).ToString(),
                    Session.IntegrationService.GetItemPriceFloat(type).ToString(),
                    string.Empty, externalInfo);
            }
        });
    }

    /// <summary>
    /// Posts the payment, decodes the reply as Payment and passes on its externalLink. A null
    /// decode is only logged. Only exceptions of type Error are caught here.
    /// </summary>
    protected void ProcessPayment(InitPayment payment, Action<string> onSuccess) {
        StartCoroutine(SendPostRequest(payment, request => {
            try {
                var goPaymentResponse = WWWRequestEncoder.DecodeResponse<Payment>(request);

                if (goPaymentResponse != null) {
                    onSuccess(goPaymentResponse.externalLink);
                } else {
                    Debug.Log("Failed to process a payment");
                }
            } catch (Error e) {
                Debug.Log("Error when processing payments:" + e);
                Debug.Log("Response:" + request.www.ResponseText());
            }
        }));
    }

    public InitPayment InitPaymentRequest() {
        var initPayment = new InitPayment("UC");
        try {
            // If WrapRequest throws, the error is logged and the method returns null, which
            // Purchase treats as a reason to stop.
            Session.IntegrationService.WrapRequest(initPayment);

            return initPayment;
        } catch (System.Exception e) {
            Debug.LogError("Error:" + e);
        }

        return null;
    }

    public void OnPurchased(string itemType) {
        // Enum.Parse is case-sensitive and throws on a name that is not an ItemType member.
        var val = (ItemType)System.Enum.Parse(typeof(ItemType), itemType);
        var valCount = IntegrationService.GetItemValue(val);
        // The premium account reports 1 and 1. Other items report the new ruby total and the
        // amount added. For example, with 100 rubies and an item worth 50, the callback gets
        // (item, 150, 50).
        if (val == ItemType.premium_account) {
            this.purchaseCallback(val, 1, 1);
        } else {
            this.purchaseCallback(val, Session.IntegrationService.Get(WealthType.RUBIES) + valCount, valCount);
        }
    }

    private void OnDisable() {

    }

    #region Empty stubs

    public override void OnFirstRun() {
    }

    public override void SyncFriends(string syncData) {
    }

    public override string GetClientId() {
        return GlobalSetup.DeviceID;
    }

    #endregion Empty stubs

    #region Authorization

    public override void OnAuthorized() {
        Debug.Log("OnAuthorized!");
        // listFriends is queued on the Android UI thread through runOnUiThread.
        activity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            Debug.Log("Calling friends...");
            activity.Call("listFriends");
        }));
    }

    #endregion Authorization

    #region Miscellaneous

    public override Language GetDefaultLanguage() {
        return Language.Chinese;
    }

    public void OnListFriends(string friendsJson) {
        Debug.Log("Friends:" + friendsJson);
        Hashtable json = (Hashtable)JSON.JsonDecode(friendsJson);
        // Each entry of the "data" array is read as an object with nick, avatar and qid. If the
        // key is missing, UpdateFriends is not called at all.
        var data = (ArrayList)json["data"];
        if (data != null) {
            var friends = new List<FriendInfo>();
            foreach (Hashtable val in data) {
                FriendInfo friend = new FriendInfo {
                    name = (string)val["nick"],
                    photo = (string)val["avatar"],
                    uid = (string)val["qid"]
                };
                friends.Add(friend);
            }

            Session.IntegrationService.UpdateFriends(friends);
        }
    }

    public override string GetItemPrice(ItemType type) {
        // The item's float price is inserted into the localized template with string.Format.
        return string.Format(Localization.Get("sod_item_name_template"), Session.IntegrationService.GetItemPriceFloat(type));
    }

    #endregion Miscellaneous
}
