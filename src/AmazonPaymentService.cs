/*
 * Bridges the game's purchase flow to a native Android class through static calls on
 * AndroidJavaClass, and keys everything to the device ID rather than the user ID passed in. Init
 * authenticates with the server and then tells the native side to initialise. Purchases and ruby
 * changes are forwarded the same way. The native side reports back through the two public callback
 * methods, which turn its ruby total or premium status into purchaseCallback grants.
 */
using System;
using Boomlagoon.JSON;
using Core;
using UnityEngine;

internal class AmazonPaymentService : StandalonePaymentService
{
	private string uid;

	private const string SDK_JAVA_CLASS = "com.dalderio.amazon.AmazonAdapter";

	public override void Init(PurchaseCallback anPurchaseCallback, IntegrationCallback aCallback, string userid)
	{
		// The userid argument is ignored, and the device ID becomes uid, so GetAuthRequest and
		// GetClientId give the same ID.
		uid = GlobalSetup.DeviceID;
		base.Init(anPurchaseCallback, aCallback, uid);
		Auth(uid);
		CallSdkApi("init");
	}

	public override AuthRequest GetAuthRequest()
	{
		return new DeviceAuthRequest(uid, "DUA", string.Empty);
	}

	public override void Auth(string userID)
	{
		StartCoroutine(RequestAuthCoroutine(GetAuthRequest()));
	}

	public override void Purchase(ItemType type)
	{
		CallSdkApi("purchase", type.ToString());
	}

	public void AmazonRubiesCallback(string data)
	{
		Debug.Log("Seting rubies: " + data);
		// Throws FormatException on non-numeric data. Example: the native side reports 120 and the
		// local balance is 100, so num3 is 20 and the callback receives a new total of 120 and a
		// delta of 20; an equal or lower native total changes nothing.
		int num = int.Parse(data);
		int num2 = Session.IntegrationService.Get(WealthType.RUBIES);
		if (num > num2)
		{
			int num3 = num - num2;
			Debug.Log("syncedAmount > rubiesNow, difference: " + num3);
			purchaseCallback(ItemType.purchase_rubies, Session.IntegrationService.Get(WealthType.RUBIES) + num3, num3);
		}
	}

	public void AmazonPremiumCallback(string data)
	{
		Debug.Log("AmazonPremiumCallback() called");
		// Premium is granted only when it is absent, so repeated reports do nothing.
		if (!Session.IntegrationService.HasEnchant(WealthType.PREMIUM_ACCOUNT))
		{
			Debug.Log("Has no premium, adding premium account");
			purchaseCallback(ItemType.premium_account, 1, 1);
		}
	}

	public override void OnFirstRun()
	{
	}

	public override void SyncFriends(string syncData)
	{
	}

	public override string GetClientId()
	{
		return GlobalSetup.DeviceID;
	}

	public override void OnWealthChanged(WealthType type, int newValue, int delta, TransactionType txType, DateTime updateTime)
	{
		if (type == WealthType.RUBIES)
		{
			// Only ruby changes reach the native side, and they are sent as the delta, not the new
			// total.
			CallSdkApi("onRubiesChanged", delta.ToString());
		}
	}

	public override void ParseParams(string userid = "")
	{
	}

	public override void OnAuthorized()
	{
	}

	public override Language GetDefaultLanguage()
	{
		return Language.English;
	}

	public override string GetPartnerName()
	{
		return "AMAZON";
	}

	public override void OverwriteUserId(string userid)
	{
		uid = userid;
	}

	public override void InviteFriends()
	{
	}

	private static void CallSdkApi(string apiName, params object[] args)
	{
		Debug.Log("Unity3D " + apiName + " calling with: " + args);
		// Each call opens its own Java class handle, which the using block releases.
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass(SDK_JAVA_CLASS))
		{
			androidJavaClass.CallStatic(apiName, args);
		}
	}
}
