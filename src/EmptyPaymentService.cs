/*
 * A payment service that does nothing: authentication, purchases, friend sync and wealth updates
 * are no-ops, and the client ID is empty. Only the partner name, English as default language and a
 * device-ID auth request tagged "EMPTY" carry values.
 */
using System;
using Core;
using UnityEngine;

internal class EmptyPaymentService : AbstractPaymentService
{
	private PurchaseCallback callback;

	public override void InviteFriends()
	{
		// This log line is the only visible effect of any member here.
		Debug.Log("Inviting friends:" + GetPartnerName());
	}

	public override string GetPartnerName()
	{
		return "EMPTY";
	}

	public override void ParseParams(string userid = "")
	{
	}

	public override void IncomeTimerEnded(WealthType wealthType)
	{
	}

	public override void OverwriteUserId(string userid)
	{
	}

	public override AuthRequest GetAuthRequest()
	{
		return new AuthRequest(GlobalSetup.DeviceID, "EMPTY");
	}

	public override void OnAuthorized()
	{
	}

	public override Language GetDefaultLanguage()
	{
		return Language.English;
	}

	public override void Auth(string userID)
	{
	}

	public override void Purchase(ItemType type)
	{
	}

	public override void OnFirstRun()
	{
	}

	public override void SyncFriends(string syncData)
	{
	}

	public override string GetClientId()
	{
		return string.Empty;
	}

	public override void OnWealthChanged(WealthType type, int newValue, int delta, TransactionType txType, DateTime updateTime)
	{
	}
}
