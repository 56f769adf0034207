using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A number that depends on the level: value + perLevel * (level - 1) + perLevel2 * (level - 1)^2,
/// plus the value of each Curve that covers the level at the session's difficulty.
/// </summary>
public class lfloat : IEnumerable<Curve>
{
    private readonly float value;
    private readonly float perLevel;
    private readonly float perLevel2;
    private readonly List<Curve> curves = new List<Curve>();

    public lfloat()
    {
    }

    public lfloat(float value, float perLevel = 0, float perLevel2 = 0)
    {
        this.value = value;
        this.perLevel = perLevel;
        this.perLevel2 = perLevel2;
    }

    public static implicit operator lfloat(float value)
    {
        return new lfloat(value);
    }

    public void Add(Curve curve)
    {
        curves.Add(curve);
    }

    public float GetValue(int level)
    {
        float steps = level - 1;
        float result = value + perLevel * steps + perLevel2 * steps * steps;
        foreach (Curve curve in curves)
        {
            result += curve.GetValue(level, Session.sessionPlayer.DifficultyLevel);
        }
        return result;
    }

    public int GetIntValue(int level)
    {
        return (int)GetValue(level);
    }

    public IEnumerator<Curve> GetEnumerator()
    {
        return curves.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
