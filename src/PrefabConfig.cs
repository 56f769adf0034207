using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The prefabs of a level: its spells, buildings, units, damage effects, music, dialog faces, rank
/// icons, popups and the versus screen's pictures.
/// </summary>
public class PrefabConfig : MonoBehaviour
{
    public List<SpellPrefabConfig> Spells = new List<SpellPrefabConfig>();
    public List<BuildingPrefabConfig> Buildings = new List<BuildingPrefabConfig>();
    public List<UnitPrefabConfig> Monsters = new List<UnitPrefabConfig>();
    public List<UnitPrefabConfig> Monsters3D = new List<UnitPrefabConfig>();
    public List<DamageEffectPrefab> DamageEffects = new List<DamageEffectPrefab>();
    public List<MusicConfig> MusicTracks = new List<MusicConfig>();
    public List<Texture2D> DialogFaces = new List<Texture2D>();
    public List<Texture2D> HumanRanks = new List<Texture2D>();
    public List<Texture2D> NatureRanks = new List<Texture2D>();
    public List<IngamePopup> Popups = new List<IngamePopup>();
    public List<MonsterTextureAlternative> VersusImages = new List<MonsterTextureAlternative>();
    public List<MonsterTextureAlternative> SmallVersusImages = new List<MonsterTextureAlternative>();
}

/// <summary>The prefab of a spell: an object with the Spell that is copied for each caster.</summary>
public class SpellPrefabConfig : MonoBehaviour
{
    public SpellKind SpellKind;
}

/// <summary>The prefab of a building kind.</summary>
public class BuildingPrefabConfig : MonoBehaviour
{
    public BuildingKind BuildingKind;
}

/// <summary>The prefab of a unit kind.</summary>
public class UnitPrefabConfig : MonoBehaviour
{
    public MonsterKind MonsterKind;
}

/// <summary>A music track of a kind.</summary>
public class MusicConfig : MonoBehaviour
{
    public MusicTrackKind TrackKind;
}

/// <summary>A unit kind's picture, as the versus screen shows it.</summary>
public class MonsterTextureAlternative : MonoBehaviour
{
    public MonsterKind monsterKind;
}

/// <summary>A popup window of the match.</summary>
public class IngamePopup : Script
{
}

/// <summary>The AI a unit prefab carries for the editor; the match's units have their own.</summary>
public class AbstractAI : Script
{
}

/// <summary>Plays a unit's animations.</summary>
public class MobAnimator : Script
{
}

/// <summary>The health bar above a unit.</summary>
public class HealthBar : Script
{
}
