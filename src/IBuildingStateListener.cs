using UnityEngine;

/// <summary>
/// What hears of a building's life: its upgrades, its state, its health, its cooldown and its
/// end. Despite its name a component, since those who hear show themselves on the screen.
/// </summary>
public abstract class IBuildingStateListener : Script
{
    public virtual void OnUpgradeStart()
    {
    }

    public virtual void OnUpgradeFinish()
    {
    }

    public virtual void OnBuildingReady(bool instant)
    {
    }

    public virtual void OnBuildingStateChanged(Building.State state)
    {
    }

    public virtual void OnDestroyBuilding(bool sold)
    {
    }

    public virtual void UpdateHealthPercent(float percent)
    {
    }

    public virtual void UpdateCooldownPercent(float percent)
    {
    }

    public virtual void OnHit(BuildingKind kind, float damage)
    {
    }
}
