/*
 * Static factories that build a ShareObject for each game event: level up, win, unlock, upgrade,
 * artifact, bonus and purchase. Each factory collects placeholder values in a dictionary. Its keys
 * match the $key$ markers in ShareObject's localized templates. Each factory also builds an image
 * URL from GetImageFolder, a category subfolder and a file name. Both go to the ShareObject
 * constructor, which picks and fills the texts. Extra fields such as monsterKind are set in object
 * initializers, which run after the constructor. Upgrade factories given level 0 fall back to the
 * matching unlock factory.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ShareFunctions {

    /// <summary>
    /// Any size other than Standart uses the shared 50x50 folder whatever the language. Standart
    /// gives English and Russian their own folder and sends every other language to the English
    /// one. For example, Standart with Russian gives "wallImages/Russian/", and Standart with
    /// Chinese gives "wallImages/English/".
    /// </summary>
    static string GetImageFolder() {
        var imageSize = PartnerSetup.CurrentPartnerConfig.ShareImageSize;
        var currentLang = Session.CurrentLanguage;
        var imageFolder = "wallImages50x50/";
        if (imageSize == ShareImageSize.Standart) {
            switch (currentLang) {
                case Language.English:
                case Language.Russian:
                    imageFolder = "wallImages/" + currentLang + "/";
                    break;
                default:
                    imageFolder = "wallImages/" + Language.English + "/";
                    break;
            }
        }

        // The folder ends with a slash, so callers append a subfolder and file name directly.
        return "http://game-site.example/public/images/" + imageFolder;
    }

    public static ShareObject GetShareObjectLevelUp(int level) {
        // The "level" key fills the $level$ marker that ShareObject uses for the LevelUp name.
        Dictionary<string, string> jsonVar = new Dictionary<string, string> {
            {"level",level.ToString() }
        };

        // The file name ends with the current campaign's enum name. GetPlayer must return a player
        // here.
        var imageUrl = GetImageFolder() + "LevelUp/LevelUp" + Session.GetPlayer().CurrentCampaign + ".png";
        // This initializer runs after the constructor, so the texts built there do not see
        // currentHeroLevel.
        return new ShareObject(ShareActionTypes.LevelUp, imageUrl, jsonVar) {
            currentHeroLevel = level
        };
    }

    public static ShareObject GetShareObjectWin(int starsCount, DifficultyLevel difficultyLevel) {
        Dictionary<string, string> jsonVar = new Dictionary<string, string>();

        var nextLevel = Session.DetectNextUnlockedOrEndlessLevel();
        // Both keys are added even when no next level exists, so every Win dictionary has the same
        // set of keys.
        if (nextLevel != null) {
            var nextLevelName = nextLevel.GetLevelName();
            jsonVar.Add("nextLevelName", Localization.Get(nextLevelName + "Name"));
            jsonVar.Add("nextLevelDescr", Localization.Get(nextLevelName + "Descr"));
        } else {
            jsonVar.Add("nextLevelName", string.Empty);
            jsonVar.Add("nextLevelDescr", string.Empty);
        }
        jsonVar.Add("levelNumber", Session.GetCurrentLevelIndex().ToString());
        jsonVar.Add("difficultyLevel", Localization.Get(difficultyLevel.ToString()));
        // The star text is built by Utils.Multiply from "*" and the star count.
        jsonVar.Add("starCount", Utils.Multiply("*", starsCount));
        var myFriend = Session.IntegrationService.GetMyInfo();
        // Without profile info, the localized name of the player's monster kind stands in as the
        // user name.
        if (myFriend != null) {
            jsonVar.Add("username", myFriend.name);
        } else {
            jsonVar.Add("username", Localization.Get(Session.GetMyMonsterKind().ToString()));
        }

        var opponentFriend = Session.IntegrationService.GetOpponentInfo();
        // Without opponent info, the localized converted enemy monster kind is used instead.
        if (opponentFriend != null) {
            jsonVar.Add("enemy", opponentFriend.name);
        } else {
            jsonVar.Add("enemy", Localization.Get(Session.GetEnemyMonsterConverted().ToString()));
        }

        Campaign campaign = Session.GetPlayer().CurrentCampaign;
        // A campaign of None is replaced according to race; any other race leaves it None. This
        // affects only the image, because the ShareObject constructor reads the player's own
        // CurrentCampaign for its text.
        if (campaign == Campaign.None) {
            switch (Session.GetPlayer().Race) {
                case Race.Human:
                    campaign = Campaign.HumanCampaign;
                    break;

                case Race.Nature:
                    campaign = Campaign.NatureCampaign;
                    break;

                case Race.Aliens:
                    campaign = Campaign.AliensCampaign;
                    break;
            }
        }
        // For example, HumanCampaign with 3 stars gives "Win/HumanCampaign_3.png".
        var imageUrl = GetImageFolder() + "Win/" + campaign + "_" + starsCount + ".png";
        return new ShareObject(ShareActionTypes.Win, imageUrl, jsonVar) {
            CurrentLevelIndex = Session.GetCurrentLevelIndex()
        };
    }

    public static ShareObject GetShareObjectUnlockMonster(MonsterKind monsterKind) {
        // Keys match the $unitName$ marker used for UnlockMonster and UpgradeMonster names.
        Dictionary<string, string> jsonVar = new Dictionary<string, string> {
            { "unitName", Localization.Get(monsterKind.ToString())},
            { "unitDescr", Localization.Get(monsterKind.ToString() + "Descr")}
        };
        var imageUrl = GetImageFolder() + "Monster/" + monsterKind + ".png";
        return new ShareObject(ShareActionTypes.UnlockMonster, imageUrl, jsonVar) {
            monsterKind = monsterKind
        };
    }

    public static ShareObject GetShareObjectUnlockSpell(SpellKind spellKind) {
        // Spell descriptions use the "_Desc" key suffix, while monsters use "Descr" and buildings
        // use "DescriptionSmall".
        Dictionary<string, string> jsonVar = new Dictionary<string, string> {
            { "spellName", Localization.Get(spellKind.ToString())},
            { "spellDescr", Localization.Get(spellKind.ToString() + "_Desc")}
        };
        var imageUrl = GetImageFolder() + "Spell/" + spellKind + ".png";
        return new ShareObject(ShareActionTypes.UnlockSpell, imageUrl, jsonVar) {
            spellKind = spellKind
        };
    }

    public static ShareObject GetShareObjectUnlockBuilding(BuildingKind buildingKind) {
        Dictionary<string, string> jsonVar = new Dictionary<string, string> {
            { "buildingName", Localization.Get(buildingKind.ToString())},
            { "buildingDescr", Localization.Get(buildingKind.ToString() + "DescriptionSmall")}
        };
        var imageUrl = GetImageFolder() + "Building/" + buildingKind + ".png";
        return new ShareObject(ShareActionTypes.UnlockBuilding, imageUrl, jsonVar) {
            buildingKind = buildingKind
        };
    }

    public static ShareObject GetShareObjectUpgradeMonster(MonsterKind monsterKind, int level) {
        // Level 0 is shared as an unlock rather than an upgrade.
        if (level == 0) {
            return GetShareObjectUnlockMonster(monsterKind);
        } else {
            // Same keys as the unlock dictionary, plus unitLevel.
            Dictionary<string, string> jsonVar = new Dictionary<string, string> {
                { "unitName", Localization.Get(monsterKind.ToString())},
                { "unitDescr", Localization.Get(monsterKind.ToString() + "Descr")},
                { "unitLevel", level.ToString()}
                };

            var imageUrl = GetImageFolder() + "Monster/" + monsterKind + ".png";
            return new ShareObject(ShareActionTypes.UpgradeMonster, imageUrl, jsonVar) {
                monsterKind = monsterKind
            };
        }
    }

    public static ShareObject GetShareObjectUpgradeBuilding(BuildingKind buildingKind, int level) {
        // Level 0 gives the UnlockBuilding share instead.
        if (level == 0) {
            return GetShareObjectUnlockBuilding(buildingKind);
        } else {
            Dictionary<string, string> jsonVar = new Dictionary<string, string> {
                { "buildingName", Localization.Get(buildingKind.ToString())},
                { "buildingDescr", Localization.Get(buildingKind.ToString() + "DescriptionSmall")},
                { "buildingLevel", level.ToString()}
            };
            var imageUrl = GetImageFolder() + "Building/" + buildingKind + ".png";
            return new ShareObject(ShareActionTypes.UpgradeBuilding, imageUrl, jsonVar) {
                buildingKind = buildingKind
            };
        }
    }

    public static ShareObject GetShareObjectUpgradeSpell(SpellKind spellKind, int level) {
        // Level 0 gives the UnlockSpell share instead.
        if (level == 0) {
            return GetShareObjectUnlockSpell(spellKind);
        } else {
            Dictionary<string, string> jsonVar = new Dictionary<string, string> {
                { "spellName", Localization.Get(spellKind.ToString())},
                { "spellDescr", Localization.Get(spellKind.ToString() + "_Desc")},
                { "spellLevel", level.ToString()}
            };
            var imageUrl = GetImageFolder() + "Spell/" + spellKind + ".png";
            return new ShareObject(ShareActionTypes.UpgradeSpell, imageUrl, jsonVar) {
                spellKind = spellKind
            };
        }
    }

    public static ShareObject GetShareObjectCollectArtifact(Artifact artifact) {
        // The artifact kind names both the text keys and the image file.
        Dictionary<string, string> jsonVar = new Dictionary<string, string> {
            { "artifactName", Localization.Get(artifact.ArtifactKind.ToString())},
            { "artifactDescr", Localization.Get(artifact.ArtifactKind.ToString() + "Descr")},
            { "artifactLevel",  artifact.Level.ToString()}
        };
        var imageUrl = GetImageFolder() + "Artifact/" + artifact.ArtifactKind + ".png";
        return new ShareObject(ShareActionTypes.CollectArtifact, imageUrl, jsonVar) {
            artifact = artifact
        };
    }

    public static ShareObject GetShareObjectBonus(BonusResponse bonusResponse) {
        Dictionary<string, string> jsonVar = new Dictionary<string, string>();
        var imageUrl = GetImageFolder() + "Bonus/" + bonusResponse.rewardType + ".png";
        // day is shown one-based: a day of 0 becomes "1".
        jsonVar.Add("day", (bonusResponse.day + 1).ToString());

        // Currency-like rewards show the amount and the localized reward name. For example, 50
        // GOLD gives "50 " plus the localized GOLD text. ITEM shows the localized item name and
        // moves the image to the Artifact folder. Any other reward type adds no bonusAmount, so
        // $bonusAmount$ stays unreplaced in the share name.
        switch (bonusResponse.rewardType) {
            case RewardType.RUBIES:
            case RewardType.GOLD:
            case RewardType.LIFE:
            case RewardType.STARS:
                jsonVar.Add("bonusAmount", bonusResponse.amount + " " + Localization.Get(bonusResponse.rewardType.ToString()));
                break;

            case RewardType.ITEM:
                jsonVar.Add("bonusAmount", Localization.Get(bonusResponse.name));
                imageUrl = GetImageFolder() + "Artifact/" + bonusResponse.name + ".png";
                break;
        }

        // Each bonus type maps to its own action. An unmatched type returns null, so callers must
        // handle a missing ShareObject.
        switch (bonusResponse.bonusType) {
            case BonusType.PER_DAY_CHAINED:
                return new ShareObject(ShareActionTypes.BonusDaily, imageUrl, jsonVar);
            case BonusType.REFERRAL:
                return new ShareObject(ShareActionTypes.BonusReferral, imageUrl, jsonVar);
            case BonusType.PER_DAY:
                return new ShareObject(ShareActionTypes.BonusPerDay, imageUrl, jsonVar);
            case BonusType.ONE_TIME:
                return new ShareObject(ShareActionTypes.BonusOneTime, imageUrl, jsonVar);
            case BonusType.VIP:
                return new ShareObject(ShareActionTypes.BonusVip, imageUrl, jsonVar);
        }
        return null;
    }

    public static ShareObject GetShareObjectBuyItem(ItemType itemType) {
        Dictionary<string, string> jsonVar = new Dictionary<string, string>();
        // Both purchase branches share one image per kind: premium_account or purchase_rubies,
        // whatever the non-premium item is.
        var price = PartnerSetup.CurrentPartnerConfig.Prices[itemType];
        string itemName = ItemType.purchase_rubies.ToString();
        ShareActionTypes shareActionType = ShareActionTypes.BuyItem;
        if (itemType == ItemType.premium_account) {
            itemName = ItemType.premium_account.ToString();
            shareActionType = ShareActionTypes.BuyVip;
        } else {
            // The ruby count is base plus bonus. For example, 100 base and 20 bonus gives "120".
            jsonVar.Add("rubies", (price.baseRubies + price.bonusRubies).ToString());
        }

        var imageUrl = GetImageFolder() + "Items/" + itemName + ".png";
        return new ShareObject(shareActionType, imageUrl, jsonVar) {
            itemType = itemType
        };
    }
}
