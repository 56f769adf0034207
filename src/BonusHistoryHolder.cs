using System.Collections.Generic;

/// <summary>
/// The player's bonus histories by bonus id: when each bonus was last used.
/// </summary>
public class BonusHistoryHolder : Dictionary<string, BonusHistory>
{
}

/// <summary>
/// What a bonus gives the player.
/// </summary>
public class Reward
{
}
