/*
 * Checks that voice lines queued while another is playing are spoken one at a time, highest
 * priority first. A log listener records each "[audio]" message with its time. Two level-1
 * lumbermills get upgrade buttons, and one is destroyed 1.5 s in. The test then asserts the spoken
 * order and a gap of at least 2 s between starts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests
{
    [Fact]
    public void OfTheLinesAddedWhileOnePlaysTheHighestPriorityIsSaidNextAndNoneOverlaps()
    {
        Match.Start();
        Building mill = Match.SpawnAt(16).Place(BuildingKind.Lumbermill, Match.Local, 1);
        BottomPanelView.AddUpgradeButton(mill);
        BottomPanelView.AddUpgradeButton(Match.SpawnAt(23).Place(BuildingKind.Lumbermill, Match.Local, 1));
        var said = new List<string>();
        var times = new List<float>();
        System.Action<string, string, LogType> listen = (text, stack, type) =>
        {
            if (text.StartsWith("[audio]"))
            {
                // The fourth space-separated word of an "[audio]" line is the clip name; said and
                // times stay index-aligned.
                said.Add(text.Split(' ')[3]);
                times.Add(Time.time);
            }
        };
        Debug.logMessage += listen;

        Match.Run(1.5f);
        // The enemy's hit destroys the mill, and the expected order puts its line ahead of the
        // second completion line.
        mill.attackable.Hit(1e6f, DamageEffect.None, null, Match.Local.Enemy);
        Match.Run(6);
        Debug.logMessage -= listen;

        Assert.Equal(new[] { "HumanConstructionComplete_English", "HumanBuildingDestroyed_English", "HumanConstructionComplete_English" }, said);
        // Zip pairs each start with the next; starts at 1.5, 3.6 and 5.8 give gaps 2.1 and 2.2,
        // both passing.
        Assert.All(times.Zip(times.Skip(1), (start, next) => next - start), gap => Assert.True(gap >= 2));
    }
}
