using System;
using System.Collections;
using Core;
using UnityEngine;

/// <summary>
/// What a payment service calls when a purchase is made: the item, the new amount of what it
/// gives, and how much it added.
/// </summary>
public delegate void PurchaseCallback(ItemType type, int newValue, int delta);

/// <summary>
/// What a payment service calls once the game server has authorized the player.
/// </summary>
public delegate void IntegrationCallback();

namespace Core
{
    /// <summary>
    /// What the integration service asks of the partner's payment service.
    /// </summary>
    public interface IPaymentService
    {
        void Init(PurchaseCallback anPurchaseCallback, IntegrationCallback aCallback, string userid);
        void Purchase(ItemType type);
        void CallStreamPublish(ShareObject shareObject, bool isAutomatic = false);
        string GetPartnerShareIcon();
        string GetPartnerName();
        string GetClientId();
        Language GetDefaultLanguage();
        string GetItemPrice(ItemType type);
        float GetAuthTimeout();
        void OnWealthChanged(WealthType type, int newValue, int delta, TransactionType txType, DateTime updateTime);
        IEnumerator RequestAuthCoroutine(AuthRequest request);
        void OverwriteUserId(string userid);
    }

    /// <summary>
    /// A partner's payment service: it signs the player in, authorizes them with the game server,
    /// sells the items and syncs the friends. Each service says all of it; Init keeps the callbacks.
    /// </summary>
    public abstract class AbstractPaymentService : MonoBehaviour, IPaymentService
    {
        protected PurchaseCallback purchaseCallback;
        protected IntegrationCallback integrationCallback;

        public virtual void Init(PurchaseCallback anPurchaseCallback, IntegrationCallback aCallback, string userid)
        {
            purchaseCallback = anPurchaseCallback;
            integrationCallback = aCallback;
            ParseParams(userid);
        }

        public abstract void InviteFriends();
        public abstract string GetPartnerName();
        public abstract void ParseParams(string userid = "");
        public abstract void IncomeTimerEnded(WealthType wealthType);
        public abstract void OverwriteUserId(string userid);
        public abstract AuthRequest GetAuthRequest();
        public abstract void OnAuthorized();
        public abstract Language GetDefaultLanguage();
        public abstract void Auth(string userID);
        public abstract void Purchase(ItemType type);
        public abstract void OnFirstRun();
        public abstract void SyncFriends(string syncData);
        public abstract string GetClientId();
        public abstract void OnWealthChanged(WealthType type, int newValue, int delta, TransactionType txType, DateTime updateTime);

        /// <summary>
        /// The item's price as the shop shows it.
        /// </summary>
        public virtual string GetItemPrice(ItemType type)
        {
            return Session.IntegrationService.GetItemPriceFloat(type).ToString("0.00");
        }

        /// <summary>
        /// What the partner offers: sharing, friends, logins through Facebook or Odnoklassniki, and
        /// the share icon; the partner's config says, unless the service knows better.
        /// </summary>
        public virtual bool CanShare()
        {
            return PartnerSetup.CurrentPartnerConfig.CanShare;
        }

        public virtual bool IsFriendsSupported()
        {
            return PartnerSetup.CurrentPartnerConfig.IsFriendsSupported;
        }

        public virtual bool CanLoginWithFacebook()
        {
            return PartnerSetup.CurrentPartnerConfig.CanLoginWithFb;
        }

        public virtual bool CanLoginWithOk()
        {
            return PartnerSetup.CurrentPartnerConfig.CanLoginWithOk;
        }

        public virtual string GetPartnerShareIcon()
        {
            return PartnerSetup.CurrentPartnerConfig.PartnerShareIcon;
        }

        /// <summary>
        /// What the partner may hear of the player's progress, for its own feeds and notifications;
        /// nothing unless the service tells it.
        /// </summary>
        public virtual void ReportHeroLevelUp(MonsterKind hero, int level)
        {
        }

        public virtual void NotifyWhenLivesFull(bool onlyWhenEmpty)
        {
        }

        public virtual void ReportCampaignCompleted(Campaign campaign)
        {
        }

        /// <summary>
        /// How long the game waits for the authorization before it goes on without the server.
        /// </summary>
        public virtual float GetAuthTimeout()
        {
            return 30f;
        }

        /// <summary>
        /// Publishes the share on the partner's wall; a service without one logs what it is handed.
        /// </summary>
        public virtual void CallStreamPublish(ShareObject shareObject, bool isAutomatic = false)
        {
            Debug.Log((isAutomatic ? "Automatic share " : "Share ") + shareObject.type + ": title \"" + shareObject.title + "\", message \""
                + shareObject.message + "\", image " + shareObject.imageUrl + ", Open Graph " + shareObject.GetOgUrl());
        }

        /// <summary>
        /// Sends the authorization to the game server. Its answer becomes the integration service's
        /// CurrentAuth; then this service and the integration service hear that the player is in.
        /// </summary>
        public IEnumerator RequestAuthCoroutine(AuthRequest request)
        {
            Debug.Log("Authorizing " + request.auth + " user " + request.uid);
            return SendPostRequest(request, delegate(WWWRequest response)
            {
                InitResponse auth = null;
                try
                {
                    auth = WWWRequestEncoder.DecodeResponse<InitResponse>(response);
                }
                catch (Error error)
                {
                    Debug.LogError("Authorization refused: " + error.error);
                }
                if (auth != null)
                {
                    Session.IntegrationService.CurrentAuth = auth;
                    OnAuthorized();
                    integrationCallback();
                }
            });
        }

        protected IEnumerator SendPostRequest(Request request, Action<WWWRequest> onSuccess)
        {
            return Session.IntegrationService.SendPostRequest(request, onSuccess, null);
        }
    }
}

/// <summary>
/// A payment service with its own store and sign-in; the hooks that most of them leave alone do
/// nothing here.
/// </summary>
public abstract class StandalonePaymentService : AbstractPaymentService
{
    public override void OnAuthorized()
    {
    }

    public override void OnWealthChanged(WealthType type, int newValue, int delta, TransactionType txType, DateTime updateTime)
    {
    }

    public override void IncomeTimerEnded(WealthType wealthType)
    {
    }
}

/// <summary>
/// Sells through the store's billing, by way of Unibill: a paid item is credited, an unpaid one is
/// only logged. Init authorizes the player, as the other services' Init do.
/// </summary>
public abstract class UnibillPurchaseService : StandalonePaymentService
{
    public override void Init(PurchaseCallback anPurchaseCallback, IntegrationCallback aCallback, string userid)
    {
        base.Init(anPurchaseCallback, aCallback, userid);
        Unibiller.onPurchaseComplete = OnPurchased;
        Unibiller.onPurchaseFailed = OnPurchaseFailed;
        Unibiller.Initialise();
        Auth(userid);
    }

    public override void Purchase(ItemType type)
    {
        Unibiller.initiatePurchase(type.ToString());
    }

    private void OnPurchased(string itemId)
    {
        var type = (ItemType)Enum.Parse(typeof(ItemType), itemId);
        int value = IntegrationService.GetItemValue(type);
        if (type == ItemType.premium_account)
        {
            purchaseCallback(type, 1, 1);
        }
        else
        {
            purchaseCallback(type, Session.IntegrationService.Get(WealthType.RUBIES) + value, value);
        }
    }

    private void OnPurchaseFailed(string itemId)
    {
        Debug.Log("Purchase of " + itemId + " not paid");
    }

    public override string GetPartnerName()
    {
        return PartnerSetup.Partner.ToString();
    }

    public override Language GetDefaultLanguage()
    {
        return Language.English;
    }

    public override void InviteFriends()
    {
    }

    public override void ParseParams(string userid = "")
    {
    }

    public override void OverwriteUserId(string userid)
    {
    }

    public override void OnFirstRun()
    {
    }

    public override void SyncFriends(string syncData)
    {
    }
}
