/// <summary>
/// A unit that the player asked for and that waits to be built.
/// </summary>
public class UnitQueueController : Script
{
    public int id;
    public MonsterKind kind;
}
