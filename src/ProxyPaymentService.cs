using Core;
using UnityEngine;

/// <summary>
/// The service of a social network partner (Facebook): the partner's SDK signs the player in and
/// the subclass authorizes them with it; a purchase goes through the game server, which starts the
/// payment and gives the partner's page where the player pays. The user id is the one the service
/// was started with until a login overwrites it.
/// </summary>
public abstract class ProxyPaymentService : StandalonePaymentService
{
    protected string userId;

    public override void Purchase(ItemType type)
    {
        InitPayment payment = new InitPayment(GetPartnerName());
        payment.type = type.ToString();
        Session.IntegrationService.WrapRequest(payment);
        StartCoroutine(SendPostRequest(payment, delegate(WWWRequest response)
        {
            Debug.Log("Payment of " + type + " at " + WWWRequestEncoder.DecodeResponse<Payment>(response).externalLink);
        }));
    }

    public override string GetPartnerName()
    {
        return "FACEBOOK";
    }

    public override void ParseParams(string userid = "")
    {
        userId = userid;
    }

    public override void OverwriteUserId(string userid)
    {
        userId = userid;
    }

    public override string GetClientId()
    {
        return userId;
    }

    public override Language GetDefaultLanguage()
    {
        return Language.English;
    }

    public override void OnFirstRun()
    {
    }

    public override void SyncFriends(string syncData)
    {
    }
}
