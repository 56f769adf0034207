/*
 * Turns a pipe-separated Facebook login string into a base64 JSON auth payload. It then either
 * starts a fresh auth or switches the current account's uid, and reports the resulting uid through
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Boomlagoon.JSON;
using Core;
using UnityEngine;

public class FacebookLoginAdapter : Script
{
	public void OnFacebookLogin(IPaymentService paymentService, string uid, string data, Action<string> callback)
	{
		try
		{
			if (string.IsNullOrEmpty(data))
			{
				callback(uid);
				return;
			}
			string[] parts = data.Split('|');
			// Expects exactly "userId|accessToken|name"; any other shape keeps the passed uid.
			if (parts.Length != 3)
			{
				callback(uid);
				return;
			}
			string userId = parts[0];
			Dictionary<string, string> authData = new Dictionary<string, string>();
			authData.Add("accessToken", parts[1]);
			authData.Add("auth", "FACEBOOK");
			authData.Add("name", parts[2]);
			data = Convert.ToBase64String(Encoding.ASCII.GetBytes(JsonObject.Serialize(authData)));
			Debug.Log("Facebook auth data prepared");
			if (Session.IntegrationService.CurrentAuth == null)
			{
				Debug.Log("Attempting facebook login");
				uid = userId;
				StartCoroutine(paymentService.RequestAuthCoroutine(new AuthRequestWithData(uid, "fba", data)));
				// Invoked at once with the new uid, without waiting for the auth coroutine to
				// finish.
				callback(uid);
			}
			else
			{
				Debug.Log("Changing current uid");
				Session.IntegrationService.ChangeUid(userId, data, delegate(ChangeUidResponse response)
				{
					// If the change fails, callback is never invoked and uid keeps its old value.
					if (response.success)
					{
						uid = userId;
						Session.SaveToServer(localSave: false, cloudSave: true, updateDate: true);
						callback(uid);
					}
				});
			}
		}
		catch (Exception ex)
		{
			// Exceptions are only logged, so callback may never run.
			Debug.LogError("Exception caught while logging through facebook: " + ex);
		}
	}
}
