using UnityEngine;

/// <summary>
/// Members have no explicit values, so each one's number is its position; inserting or reordering
/// shifts every later value.
/// </summary>
public enum BonusKind {
    VipBonusGold,
    VipBonusStars,
    VipBonusRubies,
    ChainedBonus,
    RegistrationBonus
}

public enum RewardType {
	RUBIES,
    GOLD,
    ITEM,
    LIFE,
    STARS
}

public enum BonusType {
    PER_DAY,
    PER_DAY_CHAINED,
    ONE_TIME,
    REFERRAL,
    VIP
}

/// <summary>
/// The server's answer to a bonus taken: what it gave (an amount of rubies, gold, lives or stars,
/// or the item of that name), of which kind of bonus, on which day of a chain (from 0).
/// </summary>
public class BonusResponse {
    public RewardType rewardType;
    public BonusType bonusType;
    public int day;
    public int amount;
    public string name;
}
