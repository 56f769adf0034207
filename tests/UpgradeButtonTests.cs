/*
 * Tests the lumbermill upgrade button: price color against the side's wood, a queued upgrade that
 * starts itself once it is affordable, and the Unity form's progress tween. ButtonOnLumbermill
 * starts a match with the given settings, places a level-0 mill, sets wood to 50 and returns the
 * button added for it.
 */
using UnityEngine;
using Xunit;

public class UpgradeButtonTests
{
    private static SmallUpgradeButtonVirtual ButtonOnLumbermill(params string[] settings)
    {
        Match.Start(settings);
        Building mill = Match.SpawnAt(16).Place(BuildingKind.Lumbermill, Match.Local, 0);
        // 50 wood is below the 80 price, so each button starts out unaffordable.
        Match.Local.Resources = new GameResources(50, 0, 0, 0);
        return BottomPanelView.AddUpgradeButton(mill);
    }

    [Fact]
    public void ThePriceShowsWhetherTheSideCanPay()
    {
        var button = (SmallUpgradeButton)ButtonOnLumbermill();

        Assert.Equal(SmallUpgradeButton.ButtonState.NoMoney, button.buttonState);
        Assert.Equal("80", button.PriceWood.text);
        Assert.Equal(Color.red, button.PriceWood.color);

        Match.Local.Resources = new GameResources(100, 0, 0, 0);
        // The button only rechecks affordability when notified, so without this call it would stay
        // NoMoney.
        button.NotifyResourcesGathered();
        Assert.Equal(SmallUpgradeButton.ButtonState.Idle, button.buttonState);
        Assert.Equal(Color.green, button.PriceWood.color);
    }

    [Fact]
    public void AQueuedUpgradeStartsByItselfOnceAffordable()
    {
        var button = (SmallUpgradeButton)ButtonOnLumbermill();
        Building mill = button.building;

        // Activating without enough wood queues the upgrade instead of starting it.
        button.Activate(button.gameObject);
        Assert.True(button.enqued);
        Assert.Equal(Building.State.Ready, mill.state);

        Match.Local.Resources = new GameResources(100, 0, 0, 0);
        The.gameLogic.gui.NotifyResourcesGathered();
        Assert.Equal(Building.State.Upgrade, mill.state);
        // The upgrade takes its 80 from the 100 wood, leaving 20.
        Assert.Equal(20, Match.Local.Resources[ResourceType.Wood]);
        Match.Run(6.1f);
        Assert.Equal(2, mill.level);
    }

    [Fact]
    public void TheUnityFormTweensItsProgressToItsQueuedSize()
    {
        var button = (SmallUpgradeButtonUnity)ButtonOnLumbermill("UpgradeButtons=Unity");
        RectTransform progress = button.UIprogressUnity.rectTransform;

        button.SetEnqued(true);
        Match.Run(0.1f);
        // 0.1 s into the tween the size is between the start and end values.
        Assert.InRange(progress.sizeDelta.x, 1, 43);
        Match.Run(0.2f);
        Assert.Equal(new Vector2(44, 44), progress.sizeDelta);
        button.SetEnqued(false);
        Match.Run(0.3f);
        // Leaving the queued state tweens the progress back to 48.
        Assert.Equal(new Vector2(48, 48), progress.sizeDelta);
    }
}
