using System;

/// <summary>
/// A unit that the player asked for and that waits to be built, shown as an icon in the HUD's
/// queue; a click on the icon takes it out of the queue.
/// </summary>
public class UnitQueueController : Script
{
    private static int nextId;

    public int id = nextId++;
    public MonsterKind kind;
    public UISprite unitIcon;

    public event Action<UnitQueueController> Dequeued;

    public string UnitIconName
    {
        get { return unitIcon.spriteName; }
        set { unitIcon.spriteName = value; }
    }

    void OnClick()
    {
        if (Dequeued != null)
        {
            Dequeued(this);
        }
    }
}
