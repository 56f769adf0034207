/*
 * Holds the texts, image and links of one share post and turns them into a query URL. The
 * constructor reads the player's current campaign. For each text it picks candidate localized
 * templates by action and campaign, then passes them to GetRandomText. GetRandomText chooses one
 * template at random and replaces each $key$ marker with the matching dictionary value. Both links
 * come from the integration service's partner URL. GetOgJson and GetOgUrl build a query string
 * from the action, image, name, message and, for purchases, the price. GetOgType and GetOgObject
 * map each action to a fixed type string.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class ShareObject {
    public string title;
    public string name;
    public string message;

    public string imageHref;
    public string imageUrl;
    public string imageText;
    public string actionHref;
    public string actionText;
    /// <summary>
    /// These context fields are set by ShareFunctions' object initializers, after the constructor,
    /// so they cannot influence the texts. GetOgJson reads itemType for purchases.
    /// </summary>
    internal Artifact artifact;
    internal MonsterKind monsterKind;
    internal SpellKind spellKind;
    internal BuildingKind buildingKind;
    internal ItemType itemType;
    /// <summary>
    /// Left at its default when there is no player.
    /// </summary>
    internal Campaign currentCampaign;

    internal int CurrentLevelIndex;
    internal int currentHeroLevel;

    public ShareActionTypes type;

    /// <summary>
    /// The placeholder values are kept so GetArrData can return them later.
    /// </summary>
    Dictionary<string, string> arr;

    public ShareObject(ShareActionTypes action, string imageUrl, Dictionary<string, string> arr) {

        var player = Session.GetPlayer();
        if (player != null) {
            currentCampaign = player.CurrentCampaign;
        }
        this.arr = arr;
        // title and imageText come from separate calls. They match only because each action has a
        // single title candidate.
        title = GetShareImageTitle(action, currentCampaign, arr);
        name = GetShareName(action, arr);
        message = GetShareText(action, currentCampaign, arr);

        this.imageUrl = imageUrl;
        imageText = GetShareImageTitle(action, currentCampaign, arr);
        actionText = GetShareButtonText(action, currentCampaign, arr);

        // Both links point to the same partner URL.
        imageHref = Session.IntegrationService.GetPartnerUrl();
        actionHref = Session.IntegrationService.GetPartnerUrl();

        type = action;
    }

    public string GetArrData(string key) {
        // The Dictionary indexer throws KeyNotFoundException for a key the factory did not add.
        return arr[key];
    }

    /// <summary>
    /// Maps the action to a type string. LevelUp shares its value with the bonus actions, and an
    /// unmatched action returns null.
    /// </summary>
    internal string GetOgType() {
        switch (type) {
            case ShareActionTypes.BonusDaily:
            case ShareActionTypes.BonusReferral:
            case ShareActionTypes.BonusPerDay:
            case ShareActionTypes.BonusOneTime:
            case ShareActionTypes.BonusVip:
                return "steamdefense:get";

            case ShareActionTypes.CollectArtifact:
                return "steamdefense:collect";

            case ShareActionTypes.UnlockMonster:
            case ShareActionTypes.UnlockSpell:
            case ShareActionTypes.UnlockBuilding:
                return "steamdefense:unlock";

            case ShareActionTypes.UpgradeMonster:
            case ShareActionTypes.UpgradeSpell:
            case ShareActionTypes.UpgradeBuilding:
                return "steamdefense:upgrade";

            case ShareActionTypes.BuyItem:
            case ShareActionTypes.BuyVip:
                return "og:product";

            case ShareActionTypes.LevelUp:
                return "steamdefense:get";

            case ShareActionTypes.Win:
                return "steamdefense:complete";
        }
        return null;
    }

    /// <summary>
    /// Most name templates are a bare marker, so the name is just the value. For example, LevelUp
    /// with level 5 gives "5". Purchases use localized strings instead.
    /// </summary>
    static string GetShareName(ShareActionTypes action, Dictionary<string, string> jsonVar) {
        var arr = new List<string>();
        switch (action) {
            case ShareActionTypes.BuyVip:
                arr.Add(Localization.Get("share_premium_account"));
                break;
            case ShareActionTypes.BuyItem:
                arr.Add(Localization.Get("share_purchase_rubies"));
                break;

            case ShareActionTypes.BonusDaily:
                arr.Add("$bonusAmount$");
                break;

            case ShareActionTypes.BonusReferral:
                arr.Add("$bonusAmount$");
                break;

            case ShareActionTypes.BonusPerDay:
                arr.Add("$bonusAmount$");
                break;

            case ShareActionTypes.BonusOneTime:
                arr.Add("$bonusAmount$");
                break;

            case ShareActionTypes.BonusVip:
                arr.Add("$bonusAmount$");
                break;

            case ShareActionTypes.LevelUp:
                arr.Add("$level$");
                break;

            case ShareActionTypes.Win:
                // Filled from the levelNumber key, the current level index.
                arr.Add("$levelNumber$");

                break;

            case ShareActionTypes.CollectArtifact:
                arr.Add("$artifactName$");
                break;

            case ShareActionTypes.UnlockSpell:
                arr.Add("$spellName$");
                break;

            case ShareActionTypes.UnlockMonster:
                arr.Add("$unitName$");
                break;

            case ShareActionTypes.UnlockBuilding:
                arr.Add("$buildingName$");
                break;

            case ShareActionTypes.UpgradeMonster:
                arr.Add("$unitName$");
                break;

            case ShareActionTypes.UpgradeSpell:
                arr.Add("$spellName$");
                break;

            case ShareActionTypes.UpgradeBuilding:
                arr.Add("$buildingName$");
                break;
        }
        return GetRandomText(arr, jsonVar, action);
    }

    /// <summary>
    /// Some actions offer several message templates. UnlockMonster offers 5, or 6 in the Nature
    /// campaign. LevelUp offers 3, or 5 in the Human campaign. One is chosen at random.
    /// </summary>
    static string GetShareText(ShareActionTypes action, Campaign campaign, Dictionary<string, string> jsonVar) {
        var arr = new List<string>();
        switch (action) {
            case ShareActionTypes.BuyVip:
                arr.Add(Localization.Get("share_premium_account"));
                break;

            case ShareActionTypes.BuyItem:
                arr.Add(Localization.Get("share_purchase_rubies"));
                break;

            case ShareActionTypes.BonusDaily:
                arr.Add(Localization.Get("shareBonusTypePER_DAY_CHAINED"));
                break;

            case ShareActionTypes.BonusReferral:
                arr.Add(Localization.Get("shareBonusTypeREFERRAL"));
                break;

            case ShareActionTypes.BonusPerDay:
                arr.Add(Localization.Get("shareBonusTypePER_DAY"));
                break;

            case ShareActionTypes.BonusOneTime:
                arr.Add(Localization.Get("shareBonusTypeONE_TIME"));
                break;

            case ShareActionTypes.BonusVip:
                arr.Add(Localization.Get("shareBonusTypeVIP"));
                break;

            case ShareActionTypes.CollectArtifact:
                arr.Add(Localization.Get("shareCollectArtifact01"));
                arr.Add(Localization.Get("shareCollectArtifact02"));
                arr.Add(Localization.Get("shareCollectArtifact03"));
                arr.Add(Localization.Get("shareCollectArtifact04"));
                break;

            case ShareActionTypes.UnlockSpell:
                arr.Add(Localization.Get("shareUnlockSpell01"));
                arr.Add(Localization.Get("shareUnlockSpell02"));
                arr.Add(Localization.Get("shareUnlockSpell03"));
                arr.Add(Localization.Get("shareUnlockSpell04"));
                break;

            case ShareActionTypes.UnlockMonster:
                arr.Add(Localization.Get("shareUnlockMonster01"));
                arr.Add(Localization.Get("shareUnlockMonster02"));
                arr.Add(Localization.Get("shareUnlockMonster03"));
                arr.Add(Localization.Get("shareUnlockMonster04"));
                arr.Add(Localization.Get("shareUnlockMonster05"));
                if (campaign == Campaign.NatureCampaign) {
                    arr.Add(Localization.Get("shareUnlockMonsterNature01"));
                }
                break;

            case ShareActionTypes.UnlockBuilding:
                arr.Add(Localization.Get("shareUnlockBuilding01"));
                arr.Add(Localization.Get("shareUnlockBuilding02"));
                arr.Add(Localization.Get("shareUnlockBuilding03"));
                arr.Add(Localization.Get("shareUnlockBuilding04"));
                break;

            case ShareActionTypes.UpgradeMonster:
                arr.Add(Localization.Get("shareUpgradeMonster01"));
                break;

            case ShareActionTypes.UpgradeSpell:
                arr.Add(Localization.Get("shareUpgradeSpell01"));
                break;

            case ShareActionTypes.UpgradeBuilding:
                arr.Add(Localization.Get("shareUpgradeBuilding01"));
                break;

            case ShareActionTypes.LevelUp:
                arr.Add(Localization.Get("shareLevelUp01"));
                arr.Add(Localization.Get("shareLevelUp02"));
                arr.Add(Localization.Get("shareLevelUp03"));
                if (campaign == Campaign.HumanCampaign) {
                    arr.Add(Localization.Get("shareLevelUpHuman01"));
                    arr.Add(Localization.Get("shareLevelUpHuman02"));
                }
                break;

            case ShareActionTypes.Win:
                // Human gets 4 Win candidates, Nature 3, and every other campaign, None included,
                // the 3 Network ones.
                if (campaign == Campaign.HumanCampaign) {
                    arr.Add(Localization.Get("shareWinHuman01"));
                    arr.Add(Localization.Get("shareWinHuman02"));
                    arr.Add(Localization.Get("shareWinHuman03"));
                    arr.Add(Localization.Get("shareWinHuman04"));
                } else if (campaign == Campaign.NatureCampaign) {
                    arr.Add(Localization.Get("shareWinNature01"));
                    arr.Add(Localization.Get("shareWinNature02"));
                    arr.Add(Localization.Get("shareWinNature03"));
                } else {
                    arr.Add(Localization.Get("shareWinNetwork01"));
                    arr.Add(Localization.Get("shareWinNetwork02"));
                    arr.Add(Localization.Get("shareWinNetwork03"));
                }
                break;
        }

        return GetRandomText(arr, jsonVar, action);
    }

    static string GetShareImageTitle(ShareActionTypes action, Campaign campaign, Dictionary<string, string> jsonVar) {
        var arr = new List<string>();
        switch (action) {
            case ShareActionTypes.BuyVip:
                arr.Add(Localization.Get("share_premium_account"));
                break;

            case ShareActionTypes.BuyItem:
                arr.Add(Localization.Get("share_purchase_rubies"));
                break;

            case ShareActionTypes.BonusDaily:
            case ShareActionTypes.BonusReferral:
            case ShareActionTypes.BonusPerDay:
            case ShareActionTypes.BonusOneTime:
            case ShareActionTypes.BonusVip:
                arr.Add(Localization.Get("shareTitleBonus"));
                break;

            case ShareActionTypes.CollectArtifact:
                arr.Add(Localization.Get("shareTitleCollectArtifact01"));
                break;

            case ShareActionTypes.UnlockMonster:
                arr.Add(Localization.Get("shareTitleUnlockMonster01"));
                break;

            case ShareActionTypes.UnlockSpell:
                arr.Add(Localization.Get("shareTitleUnlockSpell01"));
                break;

            case ShareActionTypes.UnlockBuilding:
                arr.Add(Localization.Get("shareTitleUnlockBuilding01"));
                break;

            case ShareActionTypes.UpgradeMonster:
                arr.Add(Localization.Get("shareTitleUpgradeMonster01"));
                break;

            case ShareActionTypes.UpgradeSpell:
                arr.Add(Localization.Get("shareTitleUpgradeSpell01"));
                break;

            case ShareActionTypes.UpgradeBuilding:
                arr.Add(Localization.Get("shareTitleUpgradeBuilding01"));
                break;

            case ShareActionTypes.LevelUp:
                arr.Add(Localization.Get("shareTitleLevelUp01"));
                break;

            case ShareActionTypes.Win:
                // Every campaign other than Human uses the Nature title key.
                arr.Add(campaign == Campaign.HumanCampaign ? Localization.Get("shareTitleWinHuman01") : Localization.Get("shareTitleWinNature01"));
                break;
        }
        return GetRandomText(arr, jsonVar, action);
    }

    static string GetShareButtonText(ShareActionTypes action, Campaign campaign, Dictionary<string, string> jsonVar) {
        var arr = new List<string>();
        switch (action) {
            case ShareActionTypes.BuyVip:
                arr.Add(Localization.Get("share_premium_account"));
                break;

            case ShareActionTypes.BuyItem:
                arr.Add(Localization.Get("share_purchase_rubies"));
                break;

            case ShareActionTypes.BonusDaily:
            case ShareActionTypes.BonusReferral:
            case ShareActionTypes.BonusPerDay:
            case ShareActionTypes.BonusOneTime:
            case ShareActionTypes.BonusVip:
                arr.Add(Localization.Get("shareButtonBonus"));
                break;

            case ShareActionTypes.CollectArtifact:
                arr.Add(Localization.Get("shareButtonCollectArtifact01"));
                break;

            case ShareActionTypes.UnlockMonster:
                arr.Add(Localization.Get("shareButtonUnlockMonster01"));
                break;

            case ShareActionTypes.UnlockSpell:
                arr.Add(Localization.Get("shareButtonUnlockSpell01"));
                break;

            case ShareActionTypes.UnlockBuilding:
                arr.Add(Localization.Get("shareButtonUnlockBuilding01"));
                break;

            case ShareActionTypes.UpgradeMonster:
                arr.Add(Localization.Get("shareButtonUpgradeMonster01"));
                break;

            case ShareActionTypes.UpgradeSpell:
                arr.Add(Localization.Get("shareButtonUpgradeSpell01"));
                break;

            case ShareActionTypes.UpgradeBuilding:
                arr.Add(Localization.Get("shareButtonUpgradeBuilding01"));
                break;

            case ShareActionTypes.LevelUp:
                arr.Add(Localization.Get("shareButtonLevelUp01"));
                break;

            case ShareActionTypes.Win:
                // As with the title, every campaign other than Human uses the Nature button key.
                arr.Add(campaign == Campaign.HumanCampaign ? Localization.Get("shareButtonWinHuman01") : Localization.Get("shareButtonWinNature01"));
                break;
        }
        return GetRandomText(arr, jsonVar, action);
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so the index is always inside the
    /// list. Each key is then replaced in dictionary order. For example, "$level$" with {"level",
    /// "5"} becomes "5". Markers with no matching key stay as written. An empty list logs a warning
    /// and returns an empty string.
    /// </summary>
    static string GetRandomText(List<string> arr, Dictionary<string, string> jsonVar, ShareActionTypes action) {
        var text = string.Empty;
        if (arr.Count > 0) {
            text = arr[UnityEngine.Random.Range(0, arr.Count)];
            foreach (var kp in jsonVar) {
                text = text.Replace('$' + kp.Key + '$', kp.Value);
            }
        } else {
            Debug.LogWarning("Share text not found for action:" + action);
        }
        return text;
    }

    public string GetOgJson() {
        var ogBuilder = new StringBuilder(512);
        // GetOgObject supplies the object name after a fixed prefix, for example "level_up" for
        // LevelUp. A null object adds nothing after the prefix.
        ogBuilder.Append("?type=steamdefense:" + GetOgObject());

        // Price and currency are added only for the two purchase actions.
        if (type == ShareActionTypes.BuyVip || type == ShareActionTypes.BuyItem) {
            var price = Session.IntegrationService.GetItemPriceFloat(itemType);
            ogBuilder.Append("&price=" + price);
            ogBuilder.Append("&currency=USD");
        }

        ogBuilder.Append("&image=" + WWW.EscapeURL(imageUrl));
        // The title parameter is taken from name, not title. Newlines become " \r\n" before
        // escaping.
        ogBuilder.Append("&title=" + WWW.EscapeURL(name.Replace("\n", " \r\n")));
        ogBuilder.Append("&message=" + WWW.EscapeURL(message.Replace("\n", " \r\n")));

        if (type == ShareActionTypes.BuyVip || type == ShareActionTypes.BuyItem) {
            // The item name is appended last, after the message, again only for purchases.
            ogBuilder.Append("&item=" + itemType);
        }

        return ogBuilder.ToString();
    }

    public string GetOgUrl() {
        // The query from GetOgJson already starts with "?", so it is appended directly to the base
        // address.
        var url = "http://game-site.example/" + GetOgJson();
        Debug.Log("Url:" + url);
        return url;
    }

    /// <summary>
    /// Unlock and upgrade actions of the same category share an object name, for example "troop"
    /// for both monster actions.
    /// </summary>
    public string GetOgObject() {
        switch (type) {
            case ShareActionTypes.BonusDaily:
            case ShareActionTypes.BonusReferral:
            case ShareActionTypes.BonusPerDay:
            case ShareActionTypes.BonusOneTime:
            case ShareActionTypes.BonusVip:
                return "bonus";

            case ShareActionTypes.CollectArtifact:
                return "artifact";

            case ShareActionTypes.UnlockMonster:
                return "troop";

            case ShareActionTypes.UnlockSpell:
                return "weapon";

            case ShareActionTypes.UnlockBuilding:
                return "building";

            case ShareActionTypes.UpgradeMonster:
                return "troop";

            case ShareActionTypes.UpgradeSpell:
                return "weapon";

            case ShareActionTypes.UpgradeBuilding:
                return "building";

            case ShareActionTypes.BuyItem:
                return "rubies";

            case ShareActionTypes.BuyVip:
                return "premium_account";

            case ShareActionTypes.LevelUp:
                return "level_up";

            case ShareActionTypes.Win:
                return "level";
        }
        return null;
    }
}
/// <summary>
/// Each of the six switches in ShareObject has a case for every member. A new member without its
/// cases gets empty texts with warnings and null type strings.
/// </summary>
public enum ShareActionTypes {
    BonusDaily,
    BonusReferral,
    BonusPerDay,
    BonusOneTime,
    BonusVip,
    CollectArtifact,
    UnlockMonster,
    UnlockSpell,
    UnlockBuilding,
    UpgradeMonster,
    UpgradeSpell,
    UpgradeBuilding,
    BuyItem,
    BuyVip,
    LevelUp,
    Win,
}
