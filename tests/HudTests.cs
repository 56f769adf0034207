/*
 * Drives the bottom panel of a fresh match: monster buttons and the unit queue, the T and B keys,
 * temporary goals and a repeated ManualStart. Each test acts through the panel or simulated input
 * and advances frames with Match.Run before checking state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests
{
    private static BottomPanel Panel
    {
        get { return (BottomPanel)The.gameLogic.gui.bottomPanel; }
    }

    private static UnitQueueController[] QueueIcons()
    {
        return Panel.unitQueueLocation.GetComponentsInChildren<UnitQueueController>();
    }

    [Fact]
    public void AMonsterButtonQueuesItsUnitWhichLeavesTheQueueWhenBuilt()
    {
        Match.Start();
        AbilityButtonXml button = Panel.abilityButtons.Single(b => b.MatchMonsterKind(MonsterKind.Hammer));

        // The first press researches the Hammer, which is done within the 11 s run. Once it is
        // researched, a press builds one unit and leaves no icon in the queue.
        button.Activate();
        Match.Run(11);
        Assert.True(Match.Local.IsMonsterResearched(MonsterKind.Hammer));
        button.Activate();
        Match.Run(Match.Step);
        Assert.Single(The.Cells.GetAllUnits(), a => a.monster != null && a.monster.MonsterKind == MonsterKind.Hammer);
        Assert.Empty(QueueIcons());

        // The next press leaves one icon in the queue until that unit is built within 5 s, giving
        // two Hammers.
        button.Activate();
        Match.Run(Match.Step);
        Assert.Single(QueueIcons());
        Assert.True(Panel.IsUnitInQueue(MonsterKind.Hammer));
        Match.Run(5);
        Assert.Empty(QueueIcons());
        Assert.Equal(2, The.Cells.GetAllUnits().Count(a => a.monster != null && a.monster.MonsterKind == MonsterKind.Hammer));

        button.Activate();
        // Clicking the queued icon cancels that unit, which empties both the player's queue and
        // the icons.
        QueueIcons().Single().SendMessage("OnClick");
        Match.Run(Match.Step);
        Assert.Empty(Match.Local.GetQueue());
        Assert.Empty(QueueIcons());
    }

    [Fact]
    public void KeyTRaisesTheTierThroughTheMainBuildingsButtonAndKeyBSwitchesTheMode()
    {
        Match.Start();
        Input.PressKey(KeyCode.T);
        Match.Run(Match.Step);
        // Pressing T takes the crystal cost of main building level 2 from the start resources.
        // Tier 2 arrives once the upgrade time has passed.
        Assert.Equal(SkirmishMap.StartResources[ResourceType.Crystal] - BuildingsSetup.GetBuildingLevelConfig(BuildingKind.HumanMain, 2).UpgradeIngameCost[ResourceType.Crystal], Match.Local.Resources[ResourceType.Crystal]);
        Match.Run(11);
        Assert.Equal(2, Match.Local.GetCurrentTier());

        Input.PressKey(KeyCode.B);
        Match.Run(Match.Step);
        Assert.Equal(UIStatus.BuildingMode, The.ui.uiStatus);
    }

    [Fact]
    public void ATemporaryGoalGivesWayToTheGoalAfterFiveSeconds()
    {
        Match.Start();
        // The temporary goal is shown at 1 s. By 5.5 s the lasting goal is back.
        Panel.SetGoal("hold", true, true);
        Panel.SetGoalTemp("hurry");
        Match.Run(1);
        Assert.Equal("hurry", Panel.goalPanelLabel.text);
        Match.Run(4.5f);
        Assert.Equal("hold", Panel.goalPanelLabel.text);
    }

    [Fact]
    public void AFullSlotListIsLoggedAndTheButtonsAreStillMade()
    {
        Match.Start();
        int buttons = Panel.abilityButtons.Count;
        string logged = null;
        // Keeps only the text of the last error and ignores other log types.
        System.Action<string, string, LogType> listen = (text, stack, type) => logged = type == LogType.Error ? text : logged;
        Debug.logMessage += listen;

        // A second ManualStart finds the slots full and logs an error, but still adds a button for
        // each existing one, which doubles the count.
        Panel.ManualStart();
        Debug.logMessage -= listen;

        Assert.StartsWith("Couldn't find any", logged);
        Assert.Equal(2 * buttons, Panel.abilityButtons.Count);
    }
}
