/*
 * Stands in for a store: it grants purchases at once through the stored callback and authenticates
 * with the device ID. SyncFriends parses a JSON array and keeps only the entries that are
 * SyncFriend objects. It posts them to the friend-sync endpoint and then applies the friend list
 * the server returns.
 */
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;
using Core;
using UnityEngine;

internal class CheatsPaymentService : StandalonePaymentService
{
	private PurchaseCallback callback;

	public override AuthRequest GetAuthRequest()
	{
		return new DeviceAuthRequest(GlobalSetup.DeviceID, "dua", string.Empty);
	}

	public override void Auth(string userID)
	{
		StartCoroutine(RequestAuthCoroutine(GetAuthRequest()));
	}

	public override void ParseParams(string userid = "")
	{
	}

	public override void InviteFriends()
	{
	}

	public override string GetPartnerName()
	{
		return "DUA";
	}

	public override void OverwriteUserId(string userid)
	{
	}

	public override void Init(PurchaseCallback anPurchaseCallback, IntegrationCallback aCallback, string userid)
	{
		base.Init(anPurchaseCallback, aCallback, userid);
		callback = anPurchaseCallback;
		// The userid is passed on, but Auth ignores it and always sends the device ID.
		Auth(userid);
	}

	public override void Purchase(ItemType type)
	{
		if (type == ItemType.premium_account)
		{
			callback(type, 1, 1);
		}
		else
		{
			// There is no payment step. The new total is current rubies plus the item's value, so
			// 50 rubies and an item worth 100 give (type, 150, 100).
			callback(type, Session.IntegrationService.Get(WealthType.RUBIES) + IntegrationService.GetItemValue(type), IntegrationService.GetItemValue(type));
		}
	}

	public override void OnFirstRun()
	{
	}

	public override void SyncFriends(string syncData)
	{
		try
		{
			// Empty input and the literal "TestVKFriends" return early without a request.
			if (string.IsNullOrEmpty(syncData) || syncData == "TestVKFriends")
			{
				return;
			}
			object parsed = JsonObject.Deserialize(syncData);
			if (parsed is Error)
			{
				// A parse Error is thrown only so the catch below logs it.
				throw parsed as Error;
			}
			if (parsed != null && parsed.GetType().IsArray)
			{
				object[] items = (object[])parsed;
				if (items.Length > 0)
				{
					List<SyncFriend> friends = new List<SyncFriend>();
					for (int i = 0; i < items.Length; i++)
					{
						SyncFriend item = items[i] as SyncFriend;
						if (item != null)
						{
							friends.Add(item);
						}
					}
					List<AbstractRequest> requests = new List<AbstractRequest>();
					foreach (SyncFriend friend in friends)
					{
						// Each request is a new SyncFriend copied from a kept entry's fields.
						requests.Add(new SyncFriend(friend.uid, friend.name, friend.photo, friend.lastName));
					}
					StartCoroutine(Session.IntegrationService.SendPostRequestArray(Session.IntegrationService.SyncFriendsRequest(friends), requests, delegate(WWWRequest request)
					{
						Debug.Log(request.www.ResponseText());
						GetFriendsResponse getFriendsResponse = WWWRequestEncoder.DecodeResponse<GetFriendsResponse>(request);
						Session.IntegrationService.UpdateFriends(getFriendsResponse.friends);
					}, delegate
					{
					}));
				}
			}
		}
		catch (Exception exception)
		{
			// Failures are logged and never reach the caller.
			Debug.LogError(exception);
		}
	}

	public override string GetClientId()
	{
		return GlobalSetup.DeviceID;
	}

	public override Language GetDefaultLanguage()
	{
		return Language.English;
	}
}
