/*
 * Authenticates an Android player with the Google advertising ID, which also serves as the client
 * ID.
 */
using System.Collections;
using UnityEngine;

public class AndroidPlayStore : UnibillPurchaseService
{
	private string userId;

	public override void Auth(string userID)
	{
		AuthorizeWithGoogleAdId();
	}

	public void AuthorizeWithGoogleAdId()
	{
		userId = GoogleAdId.GetId();
		// Without an ID, no auth request is sent and GetClientId keeps returning null.
		if (userId != null)
		{
			StartCoroutine(GoogleAdIdAuthCoroutine(userId));
		}
		else
		{
			Debug.LogError("Unable to obtain GetGoogleAdId for authorization");
		}
	}

	public override string GetClientId()
	{
		return userId;
	}

	private IEnumerator GoogleAdIdAuthCoroutine(string googleAdId)
	{
		// Uses a plain AuthRequest tagged "googleadid", not the DeviceAuthRequest built by
		// GetAuthRequest.
		yield return StartCoroutine(RequestAuthCoroutine(new AuthRequest(googleAdId, "googleadid")));
	}

	public override AuthRequest GetAuthRequest()
	{
		return new DeviceAuthRequest(userId, "ANDROID", string.Empty);
	}
}
