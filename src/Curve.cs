/// <summary>
/// Represents one linear segment over the inclusive level range from..to, optionally limited to a
/// single difficulty. Both getters apply the same match test. Outside the range or on another
/// difficulty, GetValue returns 0 and GetNullableValue returns null.
/// </summary>
public class Curve
{
    public int from;
    public int to;
    public float add;
    public float addPerLevel;
    public DifficultyLevel? difficultyLevel;

    public Curve(int from, int to, float add, float addPerLevel = 0)
    {
        this.from = from;
        this.to = to;
        this.add = add;
        this.addPerLevel = addPerLevel;
        this.difficultyLevel = null;
    }

    public Curve(DifficultyLevel difficultyLevel, int from, int to, float add, float addPerLevel = 0)
    {
        this.from = from;
        this.to = to;
        this.add = add;
        this.addPerLevel = addPerLevel;
        this.difficultyLevel = difficultyLevel;
    }

    public float GetValue(int level, DifficultyLevel difficultyLevel1)
    {
        if (from <= level && level <= to && (difficultyLevel == null || difficultyLevel == difficultyLevel1))
        {
            // Grows linearly from add at level from. For example, with from 5, add 2 and
            // addPerLevel 0.5, level 7 gives 2 + 2 × 0.5 = 3.
            return add + (level - from) * addPerLevel;
        }

        return 0;
    }
    
    public int? GetNullableValue(int level, DifficultyLevel difficultyLevel1)
    {
        if (from <= level && level <= to && (difficultyLevel == null || difficultyLevel == difficultyLevel1))
        {
            // The int cast truncates toward zero, so 3.9 becomes 3 and -1.5 becomes -1.
            return (int) (add + (level - from) * addPerLevel);
        }

        return null;
    }
}
