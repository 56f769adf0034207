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
			if (string.IsNullOrEmpty(syncData) || syncData == "TestVKFriends")
			{
				return;
			}
			object obj = JsonObject.Deserialize(syncData);
			if (obj is Error)
			{
				throw obj as Error;
			}
			if (obj != null && obj.GetType().IsArray)
			{
				object[] array = (object[])obj;
				if (array.Length > 0)
				{
					List<SyncFriend> list = new List<SyncFriend>();
					object[] array2 = array;
					for (int i = 0; i < array2.Length; i++)
					{
						SyncFriend item = array2[i] as SyncFriend;
						if (item != null)
						{
							list.Add(item);
						}
					}
					List<AbstractRequest> list2 = new List<AbstractRequest>();
					foreach (SyncFriend item2 in list)
					{
						list2.Add(new SyncFriend(item2.uid, item2.name, item2.photo, item2.lastName));
					}
					StartCoroutine(Session.IntegrationService.SendPostRequestArray(Session.IntegrationService.SyncFriendsRequest(list), list2, delegate(WWWRequest request)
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
