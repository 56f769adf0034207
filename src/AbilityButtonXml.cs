using UnityEngine;

/// <summary>
/// What hears of the spells that the hero gains and loses.
/// </summary>
public interface ISpellListener
{
}

/// <summary>
/// A button of the HUD for a hero spell or a unit. A unit's button researches the unit, then
/// queues it for building; a spell's button researches the spell, then casts it.
/// </summary>
public class AbilityButtonXml : Script, ISpellListener
{
    public enum ButtonType
    {
        Special,
        Spell,
        Monster
    }

    public SpellKind spellKind;
    public MonsterKind monsterKind;
    public ButtonType buttonType;
    private int abilityIndex;
    private Spell spell;
    private UILabel label;

    public void SetAbilityIndex(int index)
    {
        abilityIndex = index;
    }

    public void ManualStart()
    {
        label = GetComponentInChildren<UILabel>();
    }

    void OnClick()
    {
        Activate();
    }

    void Update()
    {
        ProcessInput();
        UpdateButton();
    }

    public void Activate()
    {
        PlayerClass player = The.Players.Local;
        if (buttonType == ButtonType.Monster)
        {
            if (!player.IsMonsterResearched(monsterKind))
            {
                player.ResearchMonster(monsterKind, true);
            }
            else
            {
                player.QueueMonster(monsterKind);
            }
        }
        else if (spell != null)
        {
            spell.CastByHand();
        }
        else if (player.IsAllowedToResearchSpell(spellKind))
        {
            player.ResearchSpell(spellKind, true);
        }
        UpdateButton();
    }

    /// <summary>
    /// The spell's short key casts it as a click does.
    /// </summary>
    public void ProcessInput()
    {
        if (spell != null && spell.config.ShortKey != KeyCode.None && Input.GetKeyDown(spell.config.ShortKey))
        {
            Activate();
        }
    }

    public void NotifyResourcesGathered()
    {
        UpdateButton();
    }

    /// <summary>
    /// Shows what the button stands for and what a click does now.
    /// </summary>
    public void UpdateButton()
    {
        if (label == null)
        {
            return;
        }
        PlayerClass player = The.Players.Local;
        if (buttonType == ButtonType.Monster)
        {
            name = monsterKind + "Button";
            label.text = monsterKind + (player.IsMonsterResearched(monsterKind)
                ? " " + player.GetMonsterBuyCost(monsterKind) + Queued()
                : player.IsAvailableForResearch(monsterKind) ? " research " + player.GetMonsterResearchCost(monsterKind) : " locked");
        }
        else
        {
            name = spellKind + "Button";
            label.text = spellKind + (spell != null
                ? (spell.GetCooldownPercent() > 0 ? " cooldown " + Mathf.RoundToInt(spell.GetCooldownPercent() * 100) + "%" : " " + spell.config.CastCost)
                : player.IsAllowedToResearchSpell(spellKind) ? " research " + SpellsSetup.GetSpellConfig(spellKind).ResearchCost : " locked");
        }
    }

    private string Queued()
    {
        int queued = The.Players.Local.GetQueue().FindAll(q => q.kind == monsterKind).Count;
        return queued > 0 ? ", queued " + queued : "";
    }

    public bool MatchSpell(Spell spell)
    {
        return MatchSpellKind(spell.config.SpellKind);
    }

    public void AssignSpell(Spell spell)
    {
        this.spell = spell;
        UpdateButton();
    }

    public void RemovedSpell(Spell spell)
    {
        if (this.spell == spell)
        {
            this.spell = null;
        }
        UpdateButton();
    }

    public bool MatchMonsterKind(MonsterKind monster)
    {
        return buttonType == ButtonType.Monster && monsterKind == monster;
    }

    public bool MatchSpellKind(SpellKind spell)
    {
        return buttonType != ButtonType.Monster && spellKind == spell;
    }

    public bool IsInQueue()
    {
        return The.Players.Local.GetQueue().Exists(q => q.kind == monsterKind);
    }
}
