// The game's kinds, with every value that the code names.

public enum MonsterKind
{
    /// <summary>
    /// MatchPrefabs makes a prefab with a UnitPrefabConfig for every value and names it by the
    /// value's ToString(), so renaming a value renames its prefab.
    /// </summary>
    Airship,
    AlienHero,
    AlienHeroEnemy,
    AlienWithGun,
    Atara,
    Cannon,
    CannonBoss,
    CannonSmall,
    DeathBall,
    Disenergizer,
    Dragon,
    Druid,
    Eagle,
    EagleBoss,
    EagleSmall,
    Elf,
    ElfArcher,
    ElfArcherBoss,
    EnergyWall,
    Ent,
    EntBoss,
    EntSmall,
    GiantAnt,
    GiantAntSmall,
    Hammer,
    HammerBoss,
    Interceptor,
    LightningBall,
    Mastadont,
    MastadontBoss,
    MastadontSmall,
    MindController,
    RevoGirl,
    RevoGirlSmall,
    RootTrap,
    SawMachine,
    SawMachineBoss,
    SawMachineCrystal,
    SawMachineSmall,
    Scorpion,
    ScorpionBoss,
    ScorpionSmall,
    SteamHero,
    SteamHeroEnemy,
    SteamTank,
    SteamTankBoss,
    SteamTankSmall,
    SteamoCopter,
    SteamoCopterBoss,
    /// <summary>
    /// EnergyWall, LightningBall and Tornado are SpellKind names as well; spell and unit prefabs
    /// are both named by ToString(), so each of these names is given to two prefabs.
    /// </summary>
    Tornado,
    Ufo,
    WalkingMine,
    WallPlant
}

public enum SpellKind
{
    /// <summary>
    /// MatchPrefabs makes one prefab per value, EmptySpell included, each carrying a
    /// SpellPrefabConfig and a Spell component.
    /// </summary>
    AirCrash,
    AirShipShot,
    AlienShield,
    AlienShot,
    ArcherAttack,
    BallLightning,
    BallLightningShot,
    BearAttack,
    Blizzard,
    Bomb,
    Boom,
    BuildUnit,
    CannonShot,
    CannonSiege,
    CannonUnsiege,
    ChainLightning,
    Charge,
    CopterShot,
    DefaultMeleeAttack,
    DefaultRangedAttack,
    Destruction,
    Disenergize,
    DropTheBomb,
    DruidHeal,
    Earthquake,
    EmptySpell,
    EnergyWall,
    Explore,
    FireWindAir,
    Fireball,
    Firebreathing,
    Freeze,
    FuriousHit,
    GiantAntPoison,
    GlobalLightning,
    Grenade,
    Healing,
    Hurricane,
    InstantReinforcements,
    Levitation,
    Lightning,
    LightningBall,
    MindControl,
    MineExplode,
    OrbitalBombardment,
    PoisonousSmoke,
    ReverseTeleportation,
    RootGrenade,
    SmokeGrenade,
    SpawnAnt,
    Star,
    StealUnit,
    SteamReload,
    /// <summary>
    /// SteamShot, Grenade and SmokeGrenade are the three spells AbstractSteamHero gives the Human
    /// hero; both grenades require SteamShot at level 1.
    /// </summary>
    SteamShot,
    Storm,
    TankShot,
    Thunderbolt,
    Tornado,
    TornadoAttack,
    Tsunami,
    VolcanoEruption,
    WaveOfSteam
}

/// <summary>
/// Exactly the kinds of BuildingsSetup, and None: its static constructor walks every value.
/// </summary>
public enum BuildingKind
{
    /// <summary>
    /// MatchPrefabs makes a BuildingPrefabConfig prefab for each value except None, in declaration
    /// order, named by ToString().
    /// </summary>
    HumanMain,
    Lumbermill,
    CrystalMine,
    Boiler,
    Bastion,
    NatureMain,
    BloomingWood,
    CrystalTemple,
    PredatorFlower,
    ElfCamp,
    InvadersMain,
    WoodPowerStation,
    PrismaticEnergiser,
    PrismaticTower,
    WarpGate,
    Cage,
    None
}

public enum BuildingRole
{
    None,
    Main,
    WoodGenerator,
    CrystalGenerator,
    DefenseTower,
    RallyPoint,
    Unknown
}

public enum Race
{
    None,
    Human,
    Nature,
    Aliens,
    Neutral,
    Effects
}

/// <summary>
/// The campaign of a race that the player plays through; None outside a campaign.
/// </summary>
public enum Campaign
{
    None,
    HumanCampaign,
    NatureCampaign,
    AliensCampaign
}

public enum ResourceType
{
    Wood,
    Crystal,
    Energy
}

/// <summary>
/// Each value is its own bit, so categories combine with |; the steam hero's Ground | Biological |
/// Armored | Hero is 16 + 2 + 1 + 32 = 51. A spell's IncludeCategory and ExcludeCategory lists hold
/// these values, as the smoke grenade's Ground and Building do.
/// </summary>
[System.Flags]
public enum UnitCategory
{
    None = 0,
    Armored = 1,
    Biological = 2,
    Building = 4,
    Flying = 8,
    Ground = 16,
    Hero = 32,
    HumanBuilding = 64,
    Invul = 128,
    MainBuilding = 256,
    Massive = 512,
    Mechanical = 1024,
    Wooden = 2048
}

/// <summary>
/// Combined like UnitCategory: the steam hero's Blood | StealUnitEffect is 4 + 64 = 68.
/// MatchPrefabs builds an effect prefab, named by ToString(), for Blood, PoisonBlood,
/// AnyBulletDamage, Sparks, WoodSparks and Fire; AnyDamage and StealUnitEffect get none there.
/// </summary>
[System.Flags]
public enum DamageEffect
{
    None = 0,
    AnyBulletDamage = 1,
    AnyDamage = 2,
    Blood = 4,
    Fire = 8,
    PoisonBlood = 16,
    Sparks = 32,
    StealUnitEffect = 64,
    WoodSparks = 128
}

/// <summary>
/// A kind of buff on a unit; buffs of one kind do not stack (DamageOverTimeNonStack).
/// </summary>
public enum BuffType
{
    /// <summary>
    /// MatchPrefabs makes a single DamageOverTimeNonStack prefab and keeps it in its damageOverTime
    /// field.
    /// </summary>
    DamageOverTime
}

public enum SpellRange
{
    None,
    Melee,
    Ranged
}

public enum SpellTarget
{
    OnEnemy,
    OnFriend
}

public enum RangeKind
{
    Center,
    Border
}

public enum SpellCooldownGroup
{
    None,
    Steam,
    Barrel,
    Hand2,
    MagicSpell,
    AntAttack
}

public enum SkillKind
{
    Speed,
    ShotPerMinute,
    Armor,
    MaxHp,
    Vision,
    MaxBullets,
    ReloadSpeed,
    Wisdom,
    Luck,
    EnergyRegenSpeed,
    MaxEnergy
}

public enum SpellParamKind
{
    AttackDamage,
    Duration,
    CooldownDelay,
    AttackRange,
    Special1
}

public enum ArtifactSlot
{
    None,
    Body,
    Head,
    Legs,
    Weapon,
    Hand,
    Other,
    Other2
}

/// <summary>
/// PlatinumReactionСatalyst, spelt with a Cyrillic С, is the obsolete item; PlatinumReactionCatalyst is the current one.
/// </summary>
public enum ArtifactKind
{
    None,
    Crown,
    DeadlyRuby,
    Ring,
    Ruby,
    RubyRing,
    UltimateRuby,
    HydraulicServoAmplifier,
    /// <summary>
    /// Looks the same as the next name in most fonts; a name typed with a Latin C matches only the
    /// next one.
    /// </summary>
    PlatinumReactionСatalyst,
    PlatinumReactionCatalyst,
    CeramicArmorPlates,
    SteamTurbineAccelerator,
    InfraredScanner,
    JetPackMagneticNozzle,
    RotaryFuelPump,
    AuxiliaryGrenadeHolder,
    EnergyCapacitorUnit,
    LiquidAtomizer,
    ReactorControlUnit,
    AntennaAmplifier,
    PiezoelectricFuse,
    TiaraOfMorningDawn,
    WisdomCrownOfTheAncients,
    ArmorOfGraniteMight,
    RubyNecklace,
    RunedChapletOfStrength,
    RunedChapletOfConcentration,
    RunedChapletOfEndurance,
    RunedBraceletOfTheAncients,
    StaffOfTheWindfallWrath,
    RingOfTheHowlingWinds,
    RingOfTheThunderclash,
    StaffOfTheIcyCliffs,
    RingOfTheBlizzardHeights,
    RingOfTheShatteringDepths,
    RingOfTheFallenWelkin,
    BootsOfBlisteringSpeed
}

public enum PartnerKind
{
    None,
    Xsolla,
    Fb,
    FbAndroid,
    EasyPay,
    FbWeb,
    Ok,
    Vk,
    Draugiem,
    Kongregate,
    YandexAppstore,
    VkApp,
    Appstore,
    FBAppstore,
    FacebookAppstore,
    MaingameWeb,
    MaingameiOS,
    MailRu,
    PlaystoreiOS,
    PlaystoreAndroid,
    OkAndroid,
    FbApp,
    WeChat,
    Stripe,
    YouWeb,
    YouWebStan,
    StripeWeb,
    StripeiOS,
    MiniPlayerWeb,
    YouWebMC
}

public enum PublisherKind
{
    Kongregate,
    Eva,
    EvaVk,
    Fog,
    FogStan,
    Y8,
    Miniplay,
    Toomk
}

public enum ItemType
{
    /// <summary>
    /// PartnerConfig.Prices keys each partner's ItemPrice by these values; ToString() gives the
    /// lowercase names exactly as written.
    /// </summary>
    premium_account,
    purchase_rubies,
    purchase_25_rubies,
    purchase_30_rubies,
    purchase_55_rubies,
    purchase_120_rubies,
    purchase_260_rubies,
    purchase_350_rubies,
    purchase_700_rubies,
    purchase_1500_rubies,
    purchase_4000_rubies,
    purchase_25_rubies_appstore,
    purchase_25_rubies_playstore,
    purchase_55_rubies_appstore,
    purchase_55_rubies_playstore,
    purchase_120_rubies_appstore,
    purchase_120_rubies_playstore,
    purchase_260_rubies_appstore,
    purchase_260_rubies_playstore,
    purchase_700_rubies_appstore,
    purchase_700_rubies_playstore,
    purchase_1500_rubies_appstore,
    purchase_1500_rubies_playstore,
    purchase_4000_rubies_appstore,
    purchase_4000_rubies_playstore
}

public enum Language
{
    English,
    Russian,
    Chinese
}

public enum VersusImageKind
{
    /// <summary>
    /// The explicit 0 and 1 keep each value's number fixed even if the values are reordered.
    /// </summary>
    Big = 0,
    Small = 1
}

public enum WealthType
{
    RUBIES,
    PREMIUM_ACCOUNT
}

/// <summary>
/// Quality levels from the lowest up; Max counts them.
/// </summary>
public enum Quality
{
    /// <summary>
    /// PoisonBlood's smoke particles carry a QualityFilter whose MinQuality is VeryHigh, the
    /// highest level below Max.
    /// </summary>
    Fastest,
    Low,
    VeryHigh,
    Max
}

/// <summary>
/// An asset pack that a publisher may host apart; no pack is named yet.
/// </summary>
public enum Pack
{
}

/// <summary>
/// A kind of music track; no track is named yet.
/// </summary>
public enum MusicTrackKind
{
}
