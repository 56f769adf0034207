/*
 * Shows the integration service's partner share icon on this object's UISprite, refreshing on
 * Awake and on each enable. With no service or an empty name, the sprite object is deactivated
 * instead.
 */
using UnityEngine;

public class SocialNetworkIcon : MonoBehaviour {

	private UISprite uISprite;

	void Awake ()
	{
		uISprite = GetComponent<UISprite>();
		UpdateIcon();
	}

	void UpdateIcon()
	{
		string spriteName = string.Empty;
		
		if (Session.IntegrationServiceExists())
		{
			spriteName = Session.IntegrationService.GetPartnerShareIcon();
        }
		
        if (spriteName != string.Empty)
        {
            SdUtils.SetSpriteName(uISprite.transform, spriteName);
        }
        else
        {
            NGUITools.SetActive(uISprite.gameObject, false);
        }
	}

	void OnEnable()
	{
		UpdateIcon();

	}
}
