/*
 * Declares, without bodies, the calls the game makes on its bottom HUD panel: cinematic lines and
 * dialogs, equipment, the tier button, spell and unit queue buttons, goal text, visibility and
 * layout, the repair button and the minimap. A subclass supplies the behaviour. The panel is
 * driven by calls instead of Unity's own Start and Update. The skirmish root calls ManualStart
 * once from its Start, after the local main building's upgrade button is added. It then calls
 * ManualUpdate from its Update every frame.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-game HUD at the bottom of the screen, as the rest of the game sees it.
/// </summary>
public abstract class BottomPanelVirtual : Script
{
    /// <summary>
    /// The skirmish root sets up the spell buttons, minimap and goal right after this call, so
    /// those calls come after start.
    /// </summary>
    public abstract void ManualStart();
    /// <summary>
    /// In each frame of the skirmish root this runs after the camera scroller and before the sound
    /// queue.
    /// </summary>
    public abstract void ManualUpdate();

    public abstract bool CinematicEnabled();
    public abstract void CancelFastForward(bool b);
    public abstract SimpleDialog GetDialogPanel(DialogConfig config);
    public abstract void RemoveCinematicLines();
    public abstract void AddCinematicCinematicLines(bool instant);
    public abstract void SkipCinematicsWithTimeout(int unskipAfter, float delay = 0f);
    public abstract void AddCinematicLines(float slideTime);

    public abstract void ToggleEquipment();
    public abstract void ShowEquipmentScreen(Artifact artifact);
    public abstract GameObject GetTierButtonGameObject();
    public abstract GameObject GetFacePanel();
    public abstract void Bake();
    public abstract void TierButtonUpdateButtonLevel();
    public abstract SmallUpgradeButtonVirtual GetTierButton();
    public abstract void TierButtonBounce();

    public abstract void UpdateSpellButtons();
    public abstract void RemovedFromQueue(UnitQueueController monster);
    public abstract UnitQueueController AddUnitToQueue(MonsterKind monster);
    public abstract void NotifyResourcesGathered();
    public abstract void SpellAdded(Spell spell);
    public abstract void SpellRemoved(Spell spell);
    public abstract void ActivateSpellButton(int index);
    public abstract bool IsUnitInQueue(MonsterKind monster);
    public abstract GameObject GetMatchSpellKindButton(SpellKind spell);
    public abstract GameObject GetMatchMonsterKindButton(MonsterKind monster);
    public abstract List<ISpellListener> GetAbilityButtons();

    public abstract void SetGoalTemp(string tmpMessage, bool bounce = true);
    public abstract void SetGoal(string message, bool instant = false, bool dropTmpGoal = false);
    public abstract void ClearGoal();
    public abstract void ResizeScreen();
    public abstract void HideGameGUI();
    public abstract void ShowGameGUI();
    public abstract void ToggleVisibility();
    public abstract float GetBottomPanelScale();
    public abstract float GetBottomPanelHeight();
    public abstract Vector3 GetButtonPosition(int tierNumber, int buttonNumber, bool right);
    public abstract void ShowRepairButton();
    public abstract void HideRepairButton();

    public abstract void AddMiniMap();
    public abstract void DrawMinimapSwitches();
    public abstract MinimapPanel GetMinimapPanel();
}
