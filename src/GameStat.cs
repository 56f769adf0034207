/*
 * Defines the analytics event records that StatisticCollector queues and hands to its reporters.
 * Each class derives from GameStat, passes an event name string to the base constructor and stores
 * its payload in public fields; GameQuit, GenericEvent and PanelOpened instead call base(0) and
 * assign evnt themselves. The fields are public because UmengStatisticReporter reads them through
 * Type.GetFields, which returns only public fields, and sends each non-null value as a string.
 * Some records turn enum and Player arguments into text with ToString when they are built, while
 * others keep the enum values.
 */
using UnityEngine;

public class GameStart : GameStat
{
    public string deviceId;
    public GameStart()
        : base("game_loading")
    {
        // The device id is read once, when the record is created; StatisticCollector.GameStart
        // builds this record and sends it through EarlyFlush.
        deviceId = GlobalSetup.DeviceID;
    }
}
public class NetworkEvent : GameStat
{
    public string type;
    public string details;
    /// <summary>
    /// Both strings come straight from StatisticCollector.NetworkEvent, which records them only at
    /// statistic level 4.
    /// </summary>
    public NetworkEvent(string type, string details) : base("network")
    {
        this.type = type;
        this.details = details;
    }
}

public class ArtifactSell : GameStat
{
    public string art;
    public int level;
    public ArtifactSell(ArtifactKind artifactKind, int level)
        : base("artifact_sell")
    {
        art = artifactKind.ToString();
        this.level = level;
    }
}
public class ArtifactFailedUpgrade : GameStat
{
    public string art;
    public int artlevel;
    public ArtifactFailedUpgrade(ArtifactKind artifactKind, int artlevel)
        : base("artifact_failed")
    {
        art = artifactKind.ToString();
        this.artlevel = artlevel;
    }
}

public class ArtifactUpgrade : GameStat
{
    public string art;
    public int artlevel;
    public ArtifactUpgrade(ArtifactKind artifactKind, int artlevel)
        : base("artifact_upgrade")
    {
        art = artifactKind.ToString();
        this.artlevel = artlevel;
    }
}
public class HackingAttempt : GameStat
{
    public string hackedElement;
    public HackingAttempt(string hackedElement)
        : base("hacking_attempt")
    {
        // The element name is stored as the caller gives it; StatisticCollector.HackingAttempt
        // records it whenever the statistic level is at least 1.
        this.hackedElement = hackedElement;
    }
}
public class BuildingUpgrade : GameStat
{
    /// <summary>
    /// Kept as the enum itself; the Umeng converter still sends its name, because it calls ToString
    /// on the boxed value.
    /// </summary>
    public BuildingKind building;
    public int newBuildingLevel;
    public BuildingUpgrade(BuildingKind buildingKind, int newBuildingLevel)
        : base("building_upgrade")
    {
        this.building = buildingKind;
        this.newBuildingLevel = newBuildingLevel;
    }
}
public class SpellUpgrade : GameStat
{
    public SpellKind spellKind;
    public int newSpellLevel;
    public SpellUpgrade(SpellKind spellKind, int newSpellLevel)
        : base("spell_upgrade")
    {
        this.spellKind = spellKind;
        this.newSpellLevel = newSpellLevel;
    }
}
public class MonsterUpgrade : GameStat
{
    public MonsterKind kind;
    public int newMonsterLevel;
    public MonsterUpgrade(MonsterKind kind, int newMonsterLevel)
        : base("monster_upgrade")
    {
        this.kind = kind;
        this.newMonsterLevel = newMonsterLevel;
    }
}

public class GameQuit : GameStat
{
    public string token;
    public string localSaveHash;
    public string remoteSaveHash;
    public int diamonds;
    public string id;
    public string processor;
    public string device;
    public string gpu;

    /// <summary>
    /// Only token is assigned here; a string field that is still null when written is left out by
    /// the Umeng converter, while the int diamonds is always sent, as 0 if never set.
    /// </summary>
    public GameQuit(string token) : base(0)
    {
        evnt = "game_quit";
        this.token = token;
    }
}

public class HeroLevelUp : GameStat
{
    public SkillKind skillSelected;
    public int skillLevel;
    public int newHeroLevel;

    public HeroLevelUp(SkillKind skill, int level, int heroLevel)
        : base("levelup")
    {
        skillSelected = skill;
        skillLevel = level;
        newHeroLevel = heroLevel;
    }

}

public class HeroLevelReceived : GameStat
{
    public int newHeroLevel;

    public HeroLevelReceived(int heroLevel)
        : base("hero_levelup")
    {
        newHeroLevel = heroLevel;
    }
}

public class SupportEvent : GameStat
{
    public string message;

    public SupportEvent(string message)
        : base("support")
    {
        this.message = message;
    }
}

public class GenericEvent : GameStat
{

    /// <summary>
    /// The caller's text becomes the event name itself, so StatisticCollector.GenericEvent produces
    /// a separate event name for every distinct message.
    /// </summary>
    public GenericEvent(string s) : base(0)
    {
        evnt = s;
    }
}

class LevelFinish : GameStat
{
    
    public string finishState;
    public string difficulty;
    public float timeSpent;

    public LevelFinish(DifficultyLevel difficultyLevel, FinishState state, float timespent) : base("level_finish")
    {
        difficulty = difficultyLevel.ToString();
        finishState = state.ToString();
        timeSpent = timespent;
    }
}

public class Research : GameStat
{
    public string whatResearched;
    public string player;

    public Research(string whatResearched, Player player) : base("research")
    {
        this.whatResearched = whatResearched;
        // The Player value is stored as its ToString text, so every reporter receives a plain
        // string.
        this.player = player.ToString();
    }
}
public class BuildingBuilt : GameStat
{
    public string building;
    public int level;
    public float x;
    public string player;

    public BuildingBuilt(string building, int level, float x, Player player) : base("building_built")
    {
        this.building = building;
        this.level = level;
        this.x = x;
        this.player = player.ToString();
    }
}
public class SpellCast : GameStat
{
    public string spellName;
    public string player;

    public SpellCast(string spellName, Player player) : base("spell_cast")
    {
        this.spellName = spellName;
        this.player = player.ToString();
    }
}

public class UnitBuiltStat : GameStat
{
    public string unitName;
    public string player;

    public UnitBuiltStat(string unitName, Player player) : base("unit_build")
    {
        this.unitName = unitName;
        this.player = player.ToString();
    }
}

public class PanelOpened : GameStat
{
    public string panel;

    public PanelOpened(string panel)
        : base(0)
    {
        evnt = "panel_opened";
        this.panel = panel;
    }

    /// <summary>
    /// Unlike the other records, this one overrides url to return GlobalSetup.StatisticsPath, so a
    /// reporter that reads url routes panel events there.
    /// </summary>
    public override string url
    {
        get
        {
            return GlobalSetup.StatisticsPath;
        }
    }
}

public class MainMenuLoading : GameStat
{

    /// <summary>
    /// Carries no payload beyond its event name; StatisticCollector.MainMenuLoading queues it at
    /// statistic level 3 or higher.
    /// </summary>
    public MainMenuLoading()
        : base("loading")
    {

    }
}
