using UnityEngine;

/// <summary>
/// Ends the given number of seconds after it is made; a timer made with no time has ended.
/// </summary>
public class Timer
{
    private readonly float end;

    public Timer() : this(0)
    {
    }

    public Timer(float seconds)
    {
        end = Time.time + seconds;
    }

    public bool IsEnded()
    {
        return Time.time >= end;
    }
}
