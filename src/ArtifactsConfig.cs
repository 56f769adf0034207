using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// An item kind: its icon, race and slot, its prices by level, what it adds to the hero's skills
/// and spells, and which monsters drop it.
/// </summary>
public class ArtifactsConfig
{
    public string Icon;
    public Race Race;
    public ArtifactSlot Slot;
    public bool CanSell;
    public bool Obsolete;
    public int MaxArtifactLevel = 10;
    public float ExpireSeconds;
    public Action OnCollectCallback;

    public lfloat BuyPriceGold;
    public lfloat SellPriceGold;
    public lfloat UpgradeCostGold;
    public lfloat UpgradeProbability = new lfloat(1, -0.1f);
    public lfloat RepairCostRubies = new lfloat(1, 1);
    public lfloat RandomWeight;

    public Dictionary<SkillKind, lfloat> AddSkills;
    public Dictionary<SpellKind, Dictionary<SpellParamKind, lfloat>> SpellParams;
    public Dictionary<MonsterKind, lfloat> MonsterDrop;

    /// <summary>
    /// What an item of this kind at the level adds: a line for each skill and spell parameter.
    /// </summary>
    public string ArtifactDescription(ArtifactKind artifactKind, int level, SessionPlayer player)
    {
        var lines = new List<string>();
        if (AddSkills != null)
        {
            lines.AddRange(AddSkills.Select(s => s.Key + " " + Signed(s.Value.GetValue(level))));
        }
        if (SpellParams != null)
        {
            foreach (var spell in SpellParams)
            {
                lines.AddRange(spell.Value.Select(p => spell.Key + " " + p.Key + " " + Signed(p.Value.GetValue(level))));
            }
        }
        return string.Join("\n", lines);
    }

    private static string Signed(float value)
    {
        return (value >= 0 ? "+" : "") + value;
    }
}

/// <summary>
/// The items that a monster may drop, each with its drop weight by level.
/// </summary>
public class ArtifactsDropConfig : Dictionary<ArtifactKind, lfloat>
{
}
