/*
 * Logs in through the Facebook SDK and authenticates the player with the Facebook ID and profile.
 * Init chains FB.Init, FbInit and FacebookLoginCallback, and that callback fills uid, textData and
 * data before it builds the auth request. OnAuthorized reads textData, so the login callback must
 * have run first. On the first login it fetches server save info for a merge dialog and records
 * the login in PlayerPrefs; every authorization then syncs profile, language and installed
 * friends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Boomlagoon.JSON;
using Core;
using Facebook.Unity;
using UnityEngine;

internal class FacebookPlugin : ProxyPaymentService
{
	/// <summary>
	/// localProgress, localDescription and localHash are read on first login to decide whether to
	/// offer the merge dialog and to log the hashes.
	/// </summary>
	public SessionPlayer localProgress;

	public string localDescription;

	public string localHash;

	/// <summary>
	/// uid comes from the access token, textData holds the raw /me JSON, and data is its base64
	/// form sent with the auth request.
	/// </summary>
	protected string uid;

	protected string data;

	protected string textData;

	public override string GetPartnerShareIcon()
	{
		return PartnerSetup.Partners[PartnerKind.Fb].PartnerShareIcon;
	}

	public override bool CanShare()
	{
		return true;
	}

	public override void Init(PurchaseCallback anPurchaseCallback, IntegrationCallback aCallback, string userid)
	{
		base.Init(anPurchaseCallback, aCallback, userid);
		FB.Init(delegate
		{
			FbInit();
		});
	}

	public override AuthRequest GetAuthRequest()
	{
		// Meaningful only after FacebookLoginCallback has filled uid and data.
		return new FbAuthRequest(uid, "fba", data);
	}

	public override bool IsFriendsSupported()
	{
		return true;
	}

	public override void InviteFriends()
	{
		string messagesCount = Localization.Get("InvitationMessagesCount");
		int count = 0;
		// If parsing fails, count stays 0 and Range(1, 1) yields 1. A count of 3 gives Range(1,
		// 4), so message 1, 2 or 3 is picked; keys start at InviteRequestTextMessage1.
		int.TryParse(messagesCount, out count);
		int messageNumber = UnityEngine.Random.Range(1, count + 1);
		string message = Localization.Get("InviteRequestTextMessage" + messageNumber);
		string title = Localization.Get("InviteRequestTextTitle" + messageNumber);
		FB.AppRequest(message, null, null, null, null, string.Empty, title, AppRequestCallback);
	}

	public static void AppRequestCallback(IResult result)
	{
		Debug.Log("appRequestCallback");
		if (result != null)
		{
			if (result.Cancelled)
			{
				Debug.Log("Request cancelled");
			}
			else if (!string.IsNullOrEmpty(result.RawResult))
			{
				Debug.Log("Request sent");
			}
		}
	}

	public override void ReportHeroLevelUp(MonsterKind hero, int level)
	{
		base.ReportHeroLevelUp(hero, level);
	}

	public override void ReportCampaignCompleted(Campaign campaign)
	{
		base.ReportCampaignCompleted(campaign);
	}

	public override void NotifyWhenLivesFull(bool onlyWhenEmpty)
	{
		base.NotifyWhenLivesFull(onlyWhenEmpty);
	}

	private void FbInit()
	{
		Debug.Log("FB id:" + FB.AppId);
		List<string> permissions = new List<string>();
		permissions.Add("email");
		permissions.Add("public_profile");
		permissions.Add("user_friends");
		permissions.Add("user_games_activity");
		FB.LogInWithReadPermissions(permissions, FacebookLoginCallback);
	}

	private void FacebookLoginCallback(IResult result)
	{
		Debug.Log("FACEBOOK: Debug.Login callback");
		// A failed or cancelled login logs out and never sends an auth request.
		if (!FB.IsLoggedIn)
		{
			FB.LogOut();
			return;
		}
		AccessToken currentAccessToken = AccessToken.CurrentAccessToken;
		uid = currentAccessToken.UserId;
		Debug.Log("FACEBOOK: info, userId:" + currentAccessToken.UserId);
		FB.API("/me?fields=id,name,gender,locale,email", HttpMethod.GET, delegate(IGraphResult aResult)
		{
			textData = aResult.RawResult;
			Debug.Log("FACEBOOK: me data:" + textData);
			// UTF8 bytes are base64-encoded, so the JSON text reaches the auth request unchanged.
			data = Convert.ToBase64String(Encoding.UTF8.GetBytes(textData));
			AuthRequest authRequest = GetAuthRequest();
			Debug.Log("IsAuthEnabled()");
			Session.IntegrationService.WrapRequest(authRequest);
			StartCoroutine(RequestAuthCoroutine(authRequest));
		});
	}

	/// <summary>
	/// Authentication is started by the login callback instead, so this override does nothing.
	/// </summary>
	public override void Auth(string userID)
	{
	}

	public override void OnAuthorized()
	{
		base.OnAuthorized();
		// A non-empty "auth_info" value in PlayerPrefs marks an earlier login. It is written right
		// after the save-info request starts, before any response arrives.
		if (!HasBeenLoggedIn())
		{
			Debug.Log("First login with facebook");
			StartCoroutine(SendPostRequest(Session.IntegrationService.SaveInfoRequest(), delegate(WWWRequest request)
			{
				try
				{
					SaveLogInfo response = WWWRequestEncoder.DecodeResponse<SaveLogInfo>(request);
					// The merge dialog appears only when both local progress and a description
					// were supplied.
					if (!string.IsNullOrEmpty(localDescription) && localProgress != null)
					{
						Session.IntegrationService.ShowMergeDialog(localProgress, localDescription, response);
					}
					Debug.Log("Local save hash: " + localHash + ", remote: " + response.saveHash);
				}
				catch (Error error)
				{
					Debug.LogError("Error caught: " + error.error);
				}
				catch (Exception exception)
				{
					Debug.LogError("Exception:" + exception);
					// Server Error results are only logged; any other exception is logged and
					// rethrown.
					throw;
				}
			}));
			SetAuthorizationInfo(new AuthorizationInfo(uid, "FACEBOOK").Serialize());
		}
		Debug.Log("----------- userData:" + textData);
		Hashtable userData = (Hashtable)JSON.JsonDecode(textData);
		Debug.Log("----------- userData hashtable:" + userData);
		// Passes the Facebook locale, with GetDefaultLanguage as the fallback argument.
		Session.TrySetLanguage((string)userData["locale"], GetDefaultLanguage());
		// The profile picture URL is built from the Facebook ID.
		StartCoroutine(SendPostRequest(Session.IntegrationService.SyncMyInfoRequest((string)userData["name"], "https://graph.facebook.com/" + (string)userData["id"] + "/picture", (string)userData["gender"], 0, Session.CurrentLanguage.ToString()), delegate
		{
			Debug.Log("Sync my info done");
		}));
		Debug.Log("Requesting friends...");
		FB.API("/me/friends?fields=id,name,installed", HttpMethod.GET, delegate(IGraphResult result)
		{
			Debug.Log("Friends received:" + result.RawResult);
			Hashtable friendsData = (Hashtable)JSON.JsonDecode(result.RawResult);
			List<AbstractRequest> friends = new List<AbstractRequest>();
			ArrayList friendRecords = (ArrayList)friendsData["data"];
			// A response without a "data" list ends here, and no friends are synced.
			if (friendRecords == null)
			{
				return;
			}
			foreach (Hashtable record in friendRecords)
			{
				// Only records that have an "installed" key are synced; the key's value is not
				// checked.
				if (record.ContainsKey("installed"))
				{
					friends.Add(new SyncFriend((string)record["id"], (string)record["name"], "https://graph.facebook.com/" + (string)record["id"] + "/picture", string.Empty));
				}
			}
			Debug.Log("Will sync " + friends.Count + " friends");
			StartCoroutine(Session.IntegrationService.SendPostRequestArray(Session.IntegrationService.SyncFriendsRequest(null), friends, delegate(WWWRequest request)
			{
				Debug.Log("Sync my friends done");
				GetFriendsResponse getFriendsResponse = WWWRequestEncoder.DecodeResponse<GetFriendsResponse>(request);
				Session.IntegrationService.UpdateFriends(getFriendsResponse.friends);
			}, delegate(WWWRequest request)
			{
				Debug.Log("SyncFriendsRequest Failed");
			}));
			// Without a current auth, the local friend list is filled straight from the Graph data
			// instead of from the server reply.
			if (Session.IntegrationService.CurrentAuth == null)
			{
				List<FriendInfo> friendInfos = new List<FriendInfo>();
				foreach (SyncFriend friend in friends)
				{
					FriendInfo friendInfo = new FriendInfo();
					friendInfo.uid = friend.uid;
					friendInfo.name = friend.name;
					friendInfo.lastName = friend.lastName;
					friendInfo.photo = friend.photo;
					friendInfos.Add(friendInfo);
				}
				Session.IntegrationService.UpdateFriends(friendInfos);
			}
		});
	}

	public override void CallStreamPublish(ShareObject shareObject, bool automatic)
	{
		AccessToken currentAccessToken = AccessToken.CurrentAccessToken;
		uid = currentAccessToken.UserId;
		Debug.Log("User: " + uid + " isLoggedIn: " + FB.IsLoggedIn);
		string actionApi = "me/" + shareObject.GetOgType();
		// Posts an Open Graph action to me/{og type} with one parameter that maps the object name
		// to its URL.
		FB.API(actionApi, HttpMethod.POST, delegate(IGraphResult response)
		{
			Debug.Log("Result from actionAPI:" + actionApi);
			Debug.Log(shareObject.GetOgObject() + ":" + shareObject.GetOgUrl());
		}, new Dictionary<string, string> { 
		{
			shareObject.GetOgObject(),
			shareObject.GetOgUrl()
		} });
		// Manual shares also open the feed dialog; automatic ones only post the action.
		if (!automatic)
		{
			FB.FeedShare(uid, new Uri(shareObject.imageHref), shareObject.title, shareObject.title, shareObject.message, new Uri(shareObject.imageUrl), string.Empty);
		}
	}

	protected void SetAuthorizationInfo(string data)
	{
		PlayerPrefs.SetString("auth_info", data);
	}

	protected string GetAuthorizationInfo()
	{
		return PlayerPrefs.GetString("auth_info");
	}

	protected bool HasBeenLoggedIn()
	{
		return !string.IsNullOrEmpty(GetAuthorizationInfo());
	}

	public override bool CanLoginWithFacebook()
	{
		return false;
	}

	public override bool CanLoginWithOk()
	{
		return false;
	}
}
