/// <summary>
/// What made a touch: a finger, or the left or right mouse button.
/// </summary>
public enum TouchType
{
    Finger,
    MouseLeft,
    MouseRight
}

/// <summary>
/// What a touch is used for, once a part of the game claims it.
/// </summary>
public enum TouchUsage
{
    Free,
    GUI,
    Scroll,
    MinimapScroll,
    TwoFingerScroll,
    HeroMove,
    TargetSelect
}
