/*
 * Checks Curve values by level and difficulty. Inside its level range a value grows per level, and
 * outside that range it is zero or null. A curve bound to a difficulty counts only at that
 * difficulty.
 */
using Xunit;

public class CurveTests
{
    [Fact]
    public void ValueGrowsInsideTheLevelsAndIsZeroOrNullOutside()
    {
        var curve = new Curve(3, 6, 10, 2);

        // With levels 3 to 6, the 14 at level 5 matches 10 plus 2 for each level past 3.
        Assert.Equal(14, curve.GetValue(5, DifficultyLevel.Hard));
        Assert.Equal(14, curve.GetNullableValue(5, DifficultyLevel.Easy));
        Assert.Equal(0, curve.GetValue(7, DifficultyLevel.Hard));
        Assert.Null(curve.GetNullableValue(2, DifficultyLevel.Hard));
    }

    [Fact]
    public void ADifficultyCurveCountsOnlyAtItsDifficulty()
    {
        var curve = new Curve(DifficultyLevel.Hard, 1, 10, -1.5f);

        Assert.Equal(-1.5f, curve.GetValue(4, DifficultyLevel.Hard));
        // The nullable form gives the whole number -1 for -1.5.
        Assert.Equal(-1, curve.GetNullableValue(4, DifficultyLevel.Hard));
        Assert.Equal(0, curve.GetValue(4, DifficultyLevel.Normal));
        Assert.Null(curve.GetNullableValue(4, DifficultyLevel.Normal));
    }
}
