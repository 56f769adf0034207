using System;
using Xunit;

public class ShareTests : IDisposable
{
    private const string Images = "http://game-site.example/public/images/";

    // The partner of the run, whose config a test may have swapped.
    public void Dispose()
    {
        PartnerSetup.CurrentPartnerConfig = PartnerSetup.Partners[PartnerSetup.Partner];
    }

    [Theory]
    [InlineData(ShareImageSize.Standart, Language.English, "wallImages/English/")]
    [InlineData(ShareImageSize.Standart, Language.Russian, "wallImages/Russian/")]
    [InlineData(ShareImageSize.Standart, Language.Chinese, "wallImages/English/")]
    [InlineData(ShareImageSize.Small, Language.Russian, "wallImages50x50/")]
    public void TheImageIsInTheFolderOfThePartnersSizeAndTheLanguage(ShareImageSize size, Language language, string folder)
    {
        PaymentTests.Start();
        PartnerSetup.CurrentPartnerConfig = new PartnerConfig { ShareImageSize = size };
        Session.CurrentLanguage = language;

        Assert.Equal(Images + folder + "Monster/Hammer.png", ShareFunctions.GetShareObjectUnlockMonster(MonsterKind.Hammer).imageUrl);
    }

    [Fact]
    public void ABonusSharesItsAmountInTheTemplate()
    {
        PaymentTests.Start();
        ShareObject share = ShareFunctions.GetShareObjectBonus(new BonusResponse { rewardType = RewardType.RUBIES, amount = 50, bonusType = BonusType.PER_DAY_CHAINED, day = 2 });

        Assert.Equal(ShareActionTypes.BonusDaily, share.type);
        Assert.Equal("50 RUBIES", share.name);
        Assert.Equal("3", share.GetArrData("day"));
    }

    [Fact]
    public void AnUpgradeToLevelZeroIsSharedAsTheUnlock()
    {
        PaymentTests.Start();

        Assert.Equal(ShareActionTypes.UnlockSpell, ShareFunctions.GetShareObjectUpgradeSpell(SpellKind.Lightning, 0).type);
        Assert.Equal(ShareActionTypes.UpgradeSpell, ShareFunctions.GetShareObjectUpgradeSpell(SpellKind.Lightning, 2).type);
    }

    [Fact]
    public void APurchasesOpenGraphObjectHasItsPriceInDollarsAndTheItem()
    {
        PaymentTests.Start();
        ShareObject share = ShareFunctions.GetShareObjectBuyItem(ItemType.purchase_55_rubies_playstore);

        Assert.Equal("55", share.GetArrData("rubies"));
        Assert.Equal("?type=steamdefense:rubies&price=1.99&currency=USD&image=http%3A%2F%2Fgame-site.example%2Fpublic%2Fimages%2FwallImages%2FEnglish%2FItems%2Fpurchase_rubies.png"
            + "&title=share_purchase_rubies&message=share_purchase_rubies&item=purchase_55_rubies_playstore", share.GetOgJson());
    }
}
