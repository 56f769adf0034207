/*
 * Checks how share objects are built. It covers the automatic win share of a partner that shares
 * by itself, image folders by the partner's image size and the language, the bonus and upgrade
 * templates, and the Open Graph query of a purchase. Tests swap the static current partner config,
 * and each instance logs messages from construction until Dispose.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ShareTests : IDisposable
{
    private const string Images = "http://game-site.example/public/images/";
    private readonly List<string> logged = new List<string>();

    public ShareTests()
    {
        Debug.logMessage += Logged;
    }

    private void Logged(string text, string stack, LogType type)
    {
        logged.Add(text);
    }

    // The partner of the run, whose config a test may have swapped.
    public void Dispose()
    {
        Debug.logMessage -= Logged;
        // Restores the config of the run's partner so that a swapped config does not leak into
        // later tests.
        PartnerSetup.CurrentPartnerConfig = PartnerSetup.Partners[PartnerSetup.Partner];
    }

    [Fact]
    public void AWonMatchPublishesTheWinShareWhereThePartnerSharesByItself()
    {
        PartnerSetup.CurrentPartnerConfig = PartnerSetup.Partners[PartnerKind.YouWeb];
        Match.Start("Race=Aliens");
        // Destroying the enemy main building wins the match at once. The win logs the automatic
        // share with the Aliens win image and its Open Graph link.
        Match.Local.Enemy.MainBuilding.attackable.Hit(1e6f, DamageEffect.None, null, Match.Local);

        Assert.Contains(logged, line => line.StartsWith("Automatic share Win: ")
            && line.Contains(", image " + Images + "wallImages/English/Win/AliensCampaign_3.png, Open Graph http://game-site.example/?type=steamdefense:level&"));
    }

    [Theory]
    [InlineData(ShareImageSize.Standart, Language.English, "wallImages/English/")]
    [InlineData(ShareImageSize.Standart, Language.Russian, "wallImages/Russian/")]
    [InlineData(ShareImageSize.Standart, Language.Chinese, "wallImages/English/")]
    [InlineData(ShareImageSize.Small, Language.Russian, "wallImages50x50/")]
    public void TheImageIsInTheFolderOfThePartnersSizeAndTheLanguage(ShareImageSize size, Language language, string folder)
    {
        // The standard size picks a folder per language, and Chinese falls back to English. The
        // small size uses one folder for every language.
        PaymentTests.Start();
        PartnerSetup.CurrentPartnerConfig = new PartnerConfig { ShareImageSize = size };
        Session.CurrentLanguage = language;

        Assert.Equal(Images + folder + "Monster/Hammer.png", ShareFunctions.GetShareObjectUnlockMonster(MonsterKind.Hammer).imageUrl);
    }

    [Fact]
    public void ABonusSharesItsAmountInTheTemplate()
    {
        PaymentTests.Start();
        // Day 2 is shared as day 3, and the name joins the amount with the reward type.
        ShareObject share = ShareFunctions.GetShareObjectBonus(new BonusResponse { rewardType = RewardType.RUBIES, amount = 50, bonusType = BonusType.PER_DAY_CHAINED, day = 2 });

        Assert.Equal(ShareActionTypes.BonusDaily, share.type);
        Assert.Equal("50 RUBIES", share.name);
        Assert.Equal("3", share.GetArrData("day"));
    }

    [Fact]
    public void AnUpgradeToLevelZeroIsSharedAsTheUnlock()
    {
        PaymentTests.Start();

        // Level 0 is shared as an unlock, and higher levels as upgrades.
        Assert.Equal(ShareActionTypes.UnlockSpell, ShareFunctions.GetShareObjectUpgradeSpell(SpellKind.Lightning, 0).type);
        Assert.Equal(ShareActionTypes.UpgradeSpell, ShareFunctions.GetShareObjectUpgradeSpell(SpellKind.Lightning, 2).type);
    }

    [Fact]
    public void APurchasesOpenGraphObjectHasItsPriceInDollarsAndTheItem()
    {
        PaymentTests.Start();
        // The price is given in dollars. The image URL is percent-encoded inside the query,
        // followed by the title, the message and the item.
        ShareObject share = ShareFunctions.GetShareObjectBuyItem(ItemType.purchase_55_rubies_playstore);

        Assert.Equal("55", share.GetArrData("rubies"));
        Assert.Equal("?type=steamdefense:rubies&price=1.99&currency=USD&image=http%3A%2F%2Fgame-site.example%2Fpublic%2Fimages%2FwallImages%2FEnglish%2FItems%2Fpurchase_rubies.png"
            + "&title=share_purchase_rubies&message=share_purchase_rubies&item=purchase_55_rubies_playstore", share.GetOgJson());
    }
}
