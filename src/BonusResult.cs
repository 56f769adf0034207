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
