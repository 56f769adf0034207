/*
 * Builds and drives the in-game bottom HUD: ability buttons for spells and monsters, the goal
 * banner, the unit production queue, cinematic bars, the equipment screen, the minimap and the
 * sound, fullscreen and menu buttons. ManualStart must run first; it creates the cinematic overlay
 * and every ability button from the local player's race tables and wires the button click
 * handlers. Later calls (SpellAdded, UpdateSpellButtons, ActivateSpellButton and others) all go
 * through the shared abilityButtons list, whose order is the order of creation. ResizeScreen
 * recomputes bottomPanelScale and the main camera viewport, and OnEnable and ToggleVisibility
 * re-run it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Concrete HUD behind the BottomPanelVirtual interface; callers reach buttons, goal text and the
/// unit queue only through the overridden methods.
/// </summary>
public class BottomPanel : BottomPanelVirtual {
    public MinimapPanel MinimapPanelPrefab;
    /// <summary>
    /// Stays null until AddMiniMap runs, so every other use except DrawMinimapSwitches is guarded
    /// by a null check.
    /// </summary>
    internal MinimapPanel minimapPanel;

    public UIAnchor topLeftAnchor;
    public UIAnchor topRightAnchor;
    public UIAnchor bottomAnchor;
    public UIAnchor bottomLeftAnchor;
    public UIAnchor bottomRightAnchor;

    public Transform headerPanelLeft;
    public Transform headerPanelResourcesLeft;
    public Transform headerPanelRight;
    public Transform headerPanelResourcesRight;

    public AbilityButtonXml AbilityButtonPrefab;
    /// <summary>
    /// Order is left-panel spells, left specials, monsters, then common specials, as ManualStart
    /// adds them; ActivateSpellButton(int) indexes into this order.
    /// </summary>
    internal List<AbilityButtonXml> abilityButtons = new List<AbilityButtonXml>();

    public SmallUpgradeButtonVirtual tierButton;

    public EquipmentScreenSmall equipmentScreenPrefab;
    /// <summary>
    /// Created only in Campaign games; elsewhere it stays null, and the equipment methods do
    /// nothing.
    /// </summary>
    internal EquipmentScreenSmall equipmentScreen;

    public ExpProgressListener ExpBar;

    public Baker Baker;

    public Transform bottomButtonPanel; //panel przyciskow na spacji
    public Transform bottomButtonPanelLeft; //panel przyciskow na spacji
    public Transform bottomButtonPanelRight; //panel przyciskow na spacji

    public Transform goalPanel;
    public XmlLabel goalPanelLabelXml;
    public UILabel goalPanelLabel;

    public Transform GuiBottomBackground;
    public Transform GuiBottomSprite;

    /// <summary>
    /// Reference screen width in pixels (after dividing by GuiBase.resizeKoef) at which the
    /// width-based scale equals 1.
    /// </summary>
    private const int MinimumWidth = 1024;
    /// <summary>
    /// Used by ResizeScreen to cap the scale so the panel height stays near this fraction of the UI
    /// root's manual height.
    /// </summary>
    private const float DesiredHeightPercent = 0.33f; // size of BottomPanel in relation to the whole screen
    private const bool ScalePanel = true;

    /// <summary>
    /// Set by OnEnable and OnDisable, so it follows whether this GameObject is active.
    /// </summary>
    internal bool panelShown = true;

    public ResourcesListenerXml ResourceListenerGold;
    public UIButton repairButton;
    public UIButton equipButton;
    public UIButton buttonBuild;
    public ShortCutObject BuildShortCutPanel;

    public UIButton ConfigButton;
    public UIButton MaximizeMinimizeButton;
    public UIButton SoundOnOffButton;

    //backup of original goal text
    internal string backupGoalText = string.Empty;

    /// <summary>
    /// Handle of the pending 5-second restore, kept so a new temporary message or SetGoal with
    /// dropTmpGoal can stop it.
    /// </summary>
    private Coroutine removeGoalTempRoutine;

    /// <summary>
    /// Written by ResizeScreen and applied to all five anchors; GetBottomPanelHeight and
    /// GetBottomPanelScale read it.
    /// </summary>
    internal float bottomPanelScale = 1.0f; // scale of the BottomPanel prefab
    internal float topPanelScale = 1.0f;

    [Header("Containers")]
    public List<GameObject> showInHeroMode;
    public List<GameObject> showInBuildMode;
    public List<GameObject> showInAllModes;

    [Header("Positions")]
    public List<SpellContainerUI> unitPositions = new List<SpellContainerUI>();
    public List<SpellContainerUI> spellPositions = new List<SpellContainerUI>();
    public List<SpellContainerUI> commonPositions = new List<SpellContainerUI>();

    [Space(10)]
    public Transform unitQueueLocation;
    /// <summary>
    /// Width and height are the per-tier and per-row steps used by GetButtonPosition.
    /// </summary>
    internal const int SpellButtonWidth = 88;
    internal const int SpellButtonHeight = 91;
    internal const int SpellButtonOffsetX = 30;
    internal const int SpellButtonOffsetY = 25;
    internal const int SpellButtonCameraClipOffset = 20;

    [Space(5)]
    public Cinematic cinematicPrefab;
    internal Cinematic cinematic;

    [Space(5)]
    public float unitQueueMargin;
    public GameObject unitQueuePrefab;
    public Vector3 unitQueueScale = new Vector3(1, 1, 1);
    /// <summary>
    /// Kept in visual order from top to bottom; GetNextQueuePosition stacks each new entry under
    /// the last one.
    /// </summary>
    private List<UnitQueueController> unitQueue = new List<UnitQueueController>();
    private float BottomPanelHeight
    {
        get
        {
            if (panelShown)
            {
                return 0f;
            }
            return 0;
        }
    }
    /// <summary>
    /// Starts true so the HideRepairButton call in ManualStart really deactivates the button; the
    /// show and hide methods use it to skip repeat calls.
    /// </summary>
    private bool repairButtonShown = true;

    /// <summary>
    /// Distance the button panels slide down in AddCinematicLines.
    /// </summary>
    internal int SpellButtonCameraOverflow
    {
        get { return 26; }
    } 

    public override void ManualStart()
    {
        #region cinematics

        // The overlay is created only once and starts inactive, z -30 in front of the center
        // panel.
        if (cinematic == null)
        {
            cinematic = NGUITools.AddChild(GuiBase.PanelCenter, cinematicPrefab.gameObject).GetComponent<Cinematic>();
            cinematic.transform.localPosition = new Vector3(0, 0, -30);
            NGUITools.SetActive(cinematic.gameObject, false);
        }

        #endregion

        transform.localPosition = new Vector3(0, 0, 30);

        // Resets the goal banner before anything else shows it.
        ClearGoal();

        var spells = TiersSetup.Spells[The.Players.Local.Race];
        var additionalSpellsLeft = TiersSetup.AdditionalSpellsLeft[The.Players.Local.Race];
        var additionalSpellsRight = TiersSetup.AdditionalSpellsRight[The.Players.Local.Race];
        var monsters = TiersSetup.Monsters[The.Players.Local.Race];

        int tier = 0;
        int buttonNum = 0;
        // buttonNum runs on across tiers and is not reset per tier, so the slot (buttonNum % 2)
        // alternates over all spells. Example: tier 0 with one spell takes slot 0; the first spell
        // of tier 1 then gets buttonNum 1, slot 1, and ability index 1*2+1 = 3.
        foreach (var keyValue in spells)
        {
            foreach (SpellKind spell in keyValue.Value)
            {
                AddButtonBySpellKind(tier, buttonNum % 2, spell, AbilityButtonPrefab);
                buttonNum++;
            }
            tier++;
        }

        // cnt numbers the special buttons and is shared by the left and common specials, so the
        // common ones continue after the left ones. Left specials use the dictionary key minus 1
        // as their tier, and buttonNum keeps counting on from the spells.
        int cnt = 0;
        foreach (var keyValue in additionalSpellsLeft)
        {
            foreach (SpellKind spell in keyValue.Value)
            {
                AbilityButtonXml specialButton=AddButtonToLeftPanel(keyValue.Key-1, buttonNum % 2, AbilityButtonPrefab);
                specialButton.spellKind = spell;
                specialButton.buttonType = AbilityButtonXml.ButtonType.Special;
                specialButton.SetAbilityIndex(cnt);
                buttonNum++;
                cnt++;
            }
        }
        // Monsters restart the tier and slot counters because they fill the separate unitPositions
        // containers.
        tier = 0;
        buttonNum = 0;
        foreach (KeyValuePair<int, List<MonsterKind>> keyValue in monsters)
        {
            foreach (MonsterKind monster in keyValue.Value)
            {
                AddButtonByMonsterKind(tier, buttonNum % 2, monster, AbilityButtonPrefab);
                buttonNum++;
            }
            tier++;
        }

        foreach (var keyValue in additionalSpellsRight)
        {
            foreach (SpellKind spell in keyValue.Value)
            {
                var specialButton = AddButtonToCommonPanel(AbilityButtonPrefab);
                specialButton.spellKind = spell;
                specialButton.buttonType = AbilityButtonXml.ButtonType.Special;
                specialButton.SetAbilityIndex(cnt);
                buttonNum++;
                cnt++;
            }
            tier++;
        }

        // Refreshes every button now that all of them exist.
        NotifyResearchedTier();

        // The session player reports experience to ExpBar from now on, and the immediate update
        // fills the bar at once.
        The.Players.Local.sessionPlayer.expListener = ExpBar;
        The.Players.Local.sessionPlayer.UpdateExpirience();

        // With building upgrade buttons shown, the right resource header moves down to y -167, and
        // the gold counter is hidden outside campaigns.
        if (The.gameLogic.gui.ShowBuildingsUpgradesButtons) {
            headerPanelResourcesRight.localPosition = new Vector3(0, -167, 0);
            if (Session.GameType != GameType.Campaign) {
                NGUITools.SetActive(ResourceListenerGold.gameObject, false);
            }
        }

        The.gameLogic.gui.fullscreenButton = MaximizeMinimizeButton.transform;
        The.gameLogic.gui.buttonBuild = buttonBuild.gameObject;

        UIEventListener.Get(MaximizeMinimizeButton.gameObject).onClick = (a) => { Utils.ToggleFullscreen(); };
        UIEventListener.Get(SoundOnOffButton.gameObject).onClick = (a) => { UIUtils.ToggleSound(); SyncSound(); };
        // Sets the sound and fullscreen icons to the current state before any click happens.
        SyncSound();
        NGUITools.SetActive(The.gameLogic.gui.fullscreenButton.gameObject, GlobalSetup.allowFullScreen);
        SyncFullScreen();

        UIEventListener.Get(ConfigButton.gameObject).onClick = (a) => {                                    
            The.gameLogic.gui.ToggleIngameMenu();                    
        };

        UIEventListener.Get(buttonBuild.gameObject).onClick = (a) => { 
            The.ui.ToggleBuildingStatus(); 
        };

        UIEventListener.Get(equipButton.gameObject).onClick = (a) => { 
            ToggleEquipment(); 
        };

        // The repair button opens the same equipment toggle as the equip button.
        UIEventListener.Get(repairButton.gameObject).onClick = (a) => { 
            ToggleEquipment(); 
        };
        if (Session.GameType == GameType.Campaign) {
            equipmentScreen = NGUITools.AddChild(GuiBase.PanelCenter, equipmentScreenPrefab.gameObject).GetComponent<EquipmentScreenSmall>();
            equipmentScreen.persistent = true;                        
            NGUITools.SetActive(equipmentScreen.gameObject, false);
            equipmentScreen.HideEquipment();
        }

        // Hides the repair button at start; ShowRepairButton brings it back.
        HideRepairButton();

        SetShortcutLabel();

        // Applies the current UI mode to the hero and build containers at once.
        OnBuildingStatusChange(The.ui.uiStatus);


    }

    private void SetShortcutLabel() {
        string shortcutKey = "BuildingMode";

        // The shortcut panel is optional; when present it gets the "BuildingMode" key and is
        // synced.
        if (BuildShortCutPanel != null) {
            BuildShortCutPanel.SetKey(shortcutKey);
            BuildShortCutPanel.Sync(true);
        }
    }

    public override bool CinematicEnabled() {
        // False while the overlay has not been created yet.
        return cinematic != null && cinematic.cinematicEnabled;
    }

    public override void CancelFastForward(bool b) {
        if (cinematic != null) {
            cinematic.CancelFastForward(b);
        }
    }
    public override SimpleDialog GetDialogPanel(DialogConfig config) {
        // Unlike the other cinematic methods this one has no null check, so it needs ManualStart
        // to have run.
        var diagPanel = cinematic.GetDialogPanel();
        return diagPanel.Configure(config);
    }

    public override void ToggleEquipment() {
        if (equipmentScreen != null) {
            equipmentScreen.ToggleEquipment();
        }
    }
    public override void ShowEquipmentScreen(Artifact artifact) {
        if (equipmentScreen != null) {
            equipmentScreen.ShowEquipment(artifact);
        }
    }

    public override GameObject GetTierButtonGameObject()
    {
        return tierButton.gameObject;
    }

    public override GameObject GetFacePanel()
    {
        return ExpBar.facePanel.gameObject;
    }

    private void SyncSound() {
        if (SoundOnOffButton != null) {
            // Swaps the button's tween target sprite between "sound-on" and "sound-off" to show
            // the mute state.
            if (!UIUtils.IsSoundMuted()) {
                SdUtils.SetSpriteName(SoundOnOffButton.tweenTarget, "sound-on");
            } else {
                SdUtils.SetSpriteName(SoundOnOffButton.tweenTarget, "sound-off");
            }
        }
    }

    public override void Bake() {
        if (Baker != null) {
            Baker.Bake();
        }
    }

    internal void SyncFullScreen() {
        // Looks up the "BackgroundMinMax" child of the registered fullscreen button and shows
        // "minimize" while fullscreen and "maximize" otherwise. It does nothing until ManualStart
        // has registered the button.
        if (The.gameLogic != null && The.gameLogic.gui.fullscreenButton != null) {

            var bg = The.gameLogic.gui.fullscreenButton.Find("BackgroundMinMax");
            if (Utils.IsFullscreen()) {                
                SdUtils.SetSpriteName(bg, "minimize");
            } else {                
                SdUtils.SetSpriteName(bg, "maximize");
            }            
        }
    }

    internal void NotifyResearchedTier() {
        UpdateSpellButtons();
    }

    /// <summary>
    /// Only Normal and BuildingMode are handled, and both hide the tier button. Any other status
    /// leaves all containers as they are, and showInAllModes is never changed here.
    /// </summary>
    public void OnBuildingStatusChange(UIStatus newUiStatus) {
        switch (newUiStatus) {
            case UIStatus.Normal:
                tierButton.gameObject.SetActive(false);                
                showInHeroMode.ForEach((g) => { if (g != null) g.SetActive(true); });
                showInBuildMode.ForEach((g) => { if (g != null) g.SetActive(false); });
                break;
            case UIStatus.BuildingMode:
                tierButton.gameObject.SetActive(false);               
                showInHeroMode.ForEach((g) => { if (g != null) g.SetActive(false); });
                showInBuildMode.ForEach((g) => { if (g != null) g.SetActive(true); });
                break;
        }        
    }

    public override void UpdateSpellButtons()
    {
        foreach (var button in abilityButtons)
        {
            button.UpdateButton();
        }
    }

    public void ProcessSpellButtonsInput()
    {
        foreach (var button in abilityButtons)
        {
            button.ProcessInput();
        }
    }

    /// <summary>
    /// Monster buttons get ability index tier*2+slot; for example tier 2, slot 1 gives 5.
    /// </summary>
    private void AddButtonByMonsterKind(int tierNumber, int monsterInTier, MonsterKind monsterKind, AbilityButtonXml spellButtonStaticPrefab)
    {
        var button = AddButtonToRightPanel(tierNumber, monsterInTier, spellButtonStaticPrefab);
        button.monsterKind = monsterKind;
        button.buttonType = AbilityButtonXml.ButtonType.Monster;
        button.SetAbilityIndex(tierNumber * 2 + monsterInTier);
    }

    private AbilityButtonXml AddButtonToRightPanel(int tierNumber, int monsterInTier, AbilityButtonXml spellButtonStaticPrefab)
    {
        // Takes the next free container from unitPositions; if none is left the button is parented
        // to this panel itself and an error is logged. It is still added to abilityButtons.
        SpellContainerUI container = SpellContainerUI.GetUnoccupied(unitPositions);
        GameObject spellContainer = container != null ? container.gameObject : gameObject;
        // ManualStart on the button runs before it is registered and attached to its container.
        AbilityButtonXml abilityButton = NGUITools.AddChild(spellContainer, spellButtonStaticPrefab.gameObject)
            .GetComponent<AbilityButtonXml>();
        abilityButton.ManualStart();
        AddAbilityButton(abilityButton);
        if (container != null)
        {
            container.AttachAbility(abilityButton);
        }
        else
        {
            Debug.LogError("Couldn't find any unuccupied container of abilitybutton!", this);
        }
        return abilityButton;
    }

    /// <summary>
    /// Places a special button in the next free container from commonPositions.
    /// </summary>
    private AbilityButtonXml AddButtonToCommonPanel(AbilityButtonXml spellButtonStaticPrefab) {
        SpellContainerUI container = SpellContainerUI.GetUnoccupied(commonPositions);
        GameObject spellContainer = container.gameObject;
        AbilityButtonXml abilityButton = NGUITools.AddChild(spellContainer, spellButtonStaticPrefab.gameObject)
            .GetComponent<AbilityButtonXml>();
        abilityButton.ManualStart();       
        AddAbilityButton(abilityButton);
        container.AttachAbility(abilityButton);
        return abilityButton;
    }

    /// <summary>
    /// Places a button at GetButtonPosition and sizes its BoxCollider. The default collider is
    /// 90x108 centered at (0,8). Outer tiers 0 and 3 widen it to 120 and shift it 15 units
    /// sideways, mirrored between sides. Example: right side, tier 0, row 1 gives center (15,-12)
    /// and size 120x115.
    /// </summary>
    public void SetAbilityButtonPosition(AbilityButtonXml button, int tierNumber, int buttonNumber, bool right)
    {
        int colliderOffsetX = 0, colliderOffsetY = 8, colliderWidth=90,colliderHeight=108;
        if (right)
        {
            button.transform.localPosition = GameUIPanel.GetButtonPosition(tierNumber, buttonNumber, true);
            if (tierNumber == 0)
            {
                colliderOffsetX = 15;
                colliderWidth = 120;
            }
            if (tierNumber == 3)
            {
                colliderOffsetX = -15;
                colliderWidth = 120;
            }
            if (buttonNumber == 1)
            {
                colliderOffsetY = -12;
                colliderHeight = 115;
            }
            button.transform.GetComponent<BoxCollider>().center = new Vector3(colliderOffsetX, colliderOffsetY, 0);
            button.transform.GetComponent<BoxCollider>().size = new Vector3(colliderWidth, colliderHeight, 0);
        }
        else
        {
            button.transform.localPosition = GameUIPanel.GetButtonPosition(tierNumber, buttonNumber, false);
            if (tierNumber == 0)
            {
                colliderOffsetX = -15;
                colliderWidth = 120;
            }
            if (tierNumber == 3)
            {
                colliderOffsetX = 15;
                colliderWidth = 120;
            }
            if (buttonNumber == 1)
            {
                colliderOffsetY = -12;
                colliderHeight = 115;
            }
            button.transform.GetComponent<BoxCollider>().center = new Vector3(colliderOffsetX, colliderOffsetY, 0);
            button.transform.GetComponent<BoxCollider>().size = new Vector3(colliderWidth, colliderHeight, 0);
        }
    }

    /// <summary>
    /// Spell buttons get ability index tier*2+slot, set again here after AddButtonToLeftPanel; for
    /// example tier 1, slot 0 gives 2.
    /// </summary>
    private void AddButtonBySpellKind(int tierNumber, int spellNumber, SpellKind spellKind, AbilityButtonXml spellButtonStaticPrefab)
    {
        var button = AddButtonToLeftPanel(tierNumber, spellNumber, spellButtonStaticPrefab);
        button.spellKind = spellKind;
        button.buttonType = AbilityButtonXml.ButtonType.Spell;
        button.SetAbilityIndex(tierNumber * 2 + spellNumber);
    }

    private AbilityButtonXml AddButtonToLeftPanel(int tierNumber, int spellNumber, AbilityButtonXml spellButtonStaticPrefab)
    {
        // Same fallback as the right panel: without a free spellPositions container the button
        // goes under this panel and an error is logged.
        SpellContainerUI container = SpellContainerUI.GetUnoccupied(spellPositions);
        GameObject spellContainer = container != null ? container.gameObject : gameObject;
        AbilityButtonXml abilityButton = NGUITools.AddChild(spellContainer, spellButtonStaticPrefab.gameObject)
            .GetComponent<AbilityButtonXml>();
        abilityButton.ManualStart();        
        abilityButton.SetAbilityIndex(tierNumber * 2 + spellNumber);
        AddAbilityButton(abilityButton);
        if (container != null)
        {
            container.AttachAbility(abilityButton);
        }
        else
        {
            Debug.LogError("Couldn't find any unoccupied container of abilitybutton!", this);
        }
        return abilityButton;
    }

    /// <summary>
    /// Reads the plain label first and the Xml label only when no plain label is set. When a
    /// TypewriterEffect is attached, its GetText is returned instead of the label text.
    /// </summary>
    private string GetCurrentGoalText() {
        if (goalPanelLabel != null) {
            if (goalPanelLabel.gameObject.GetComponent<TypewriterEffect>() != null) {
                return goalPanelLabel.gameObject.GetComponent<TypewriterEffect>().GetText();
            } else {
                return goalPanelLabel.text;
            }
        }
        if (goalPanelLabelXml != null) {
            if (goalPanelLabelXml.gameObject.GetComponent<TypewriterEffect>() != null) {
                return goalPanelLabelXml.gameObject.GetComponent<TypewriterEffect>().GetText();
            } else {
                return goalPanelLabelXml.text;
            }
        }
        return string.Empty;
    }


    /// <summary>
    /// A non-empty message is shown at once and a restore is scheduled for 5 seconds later; a new
    /// message restarts that timer. The goal in place before the first temporary message is saved
    /// only when no backup exists yet, so chained temporary messages still restore the real goal.
    /// An empty message restores the backup and clears it.
    /// </summary>
    public override void SetGoalTemp(string tmpMessage, bool bounce = true)
    {
        string goalText = GetCurrentGoalText();

        if (tmpMessage != string.Empty)
        {
            // When the message is already displayed, the text is left as is and only the restore
            // timer is restarted.
            if (tmpMessage != goalText)
            {
                if (backupGoalText == string.Empty)
                {
                    backupGoalText = goalText;
                }

                The.ui.SetGoalUntranslated(tmpMessage, true);
                if (goalPanelLabel != null)
                {
                    if (bounce)
                    {
                        // Bounces the label from 1.1 scale down to 1 over one second; with bounce
                        // off the scale is simply reset to 1.
                        var ts = TweenScale.Begin(goalPanelLabel.gameObject, 1f, Vector3.one);
                        ts.from = new Vector3(1.1f, 1.1f, 1f);
                        ts.method = UITweener.Method.BounceIn;
                    }
                    else
                    {
                        goalPanelLabel.transform.localScale = Vector3.one;
                    }
                }
                if (goalPanelLabelXml != null)
                {
                    if (bounce)
                    {
                        var ts = TweenScale.Begin(goalPanelLabelXml.gameObject, 1f, Vector3.one);
                        ts.from = new Vector3(1.1f, 1.1f, 1f);
                        ts.method = UITweener.Method.BounceIn;
                    }
                    else
                    {
                        goalPanelLabelXml.transform.localScale = Vector3.one;
                    }
                }
            }
            if (removeGoalTempRoutine != null)
            {
                StopCoroutine(removeGoalTempRoutine);
            }
            removeGoalTempRoutine = StartCoroutine(RemoveGoalTemp());
        }
        else
        {
            Debug.Log("Removing tmp text - setting back:");
            The.ui.SetGoalUntranslated(backupGoalText, false);
            backupGoalText = string.Empty;
        }
    }

    /// <summary>
    /// Restores the saved goal by calling SetGoalTemp with an empty string after 5 seconds.
    /// </summary>
    IEnumerator RemoveGoalTemp()
    {
        yield return new WaitForSeconds(5.0f);
        SetGoalTemp(string.Empty);
    }


    /// <summary>
    /// A non-empty message shows the goal panel, updates the label text and resizes the background
    /// to fit it. An empty message clears the labels and hides the panel. dropTmpGoal cancels a
    /// pending temporary message and forgets its backup, so the later restore can't overwrite the
    /// new goal.
    /// </summary>
    public override void SetGoal(string message, bool instant = false, bool dropTmpGoal = false)
    {
        if (goalPanelLabel == null && goalPanelLabelXml == null)
        {
            return;
        }

        if (dropTmpGoal)
        {
            if (removeGoalTempRoutine != null)
            {
                StopCoroutine(removeGoalTempRoutine);
                removeGoalTempRoutine = null;
            }
            backupGoalText = string.Empty;
        }

        if (!string.IsNullOrEmpty(message))
        {
            NGUITools.SetActive(goalPanel.gameObject, true);

            GameObject goalLabel = null;
            // If both labels exist, goalLabel ends up as the Xml label's object, and the
            // typewriter changes below are made on that object.
            if (goalPanelLabel != null)
            {
                if (!instant)
                {
                    goalPanelLabel.enabled = false;
                }
                goalLabel = goalPanelLabel.gameObject;
            }

            if (goalPanelLabelXml != null)
            {
                if (!instant)
                {
                    goalPanelLabelXml.enabled = false;
                }
                goalLabel = goalPanelLabelXml.gameObject;
            }

            float height = 0;
            int width = 0;
            if (goalPanelLabel != null)
            {
                // A changed text drops the old TypewriterEffect. When the change is not instant, a
                // new effect is added, and the label is hidden until the text is set.
                if (goalPanelLabel.text != message && goalLabel.GetComponent<TypewriterEffect>() != null) {
                    Destroy(goalLabel.GetComponent<TypewriterEffect>());
                }
                
                if (!instant && goalPanelLabel.text != message)
                {
                    goalLabel.AddComponent<TypewriterEffect>();
                }

                goalPanelLabel.text = message;
                goalPanelLabel.enabled = true;
                // The background height adds 58 to the label height. Example: a label of 300x40
                // gives a background of 550x98, and the "Top" piece moves to y 98.
                height = goalPanelLabel.localSize.y + 58f;
                width = (int)goalPanelLabel.localSize.x;
            }

            if (goalPanelLabelXml != null)
            {
                if (goalPanelLabelXml.text != message && goalLabel.GetComponent<TypewriterEffect>() != null) {
                    Destroy(goalLabel.GetComponent<TypewriterEffect>());
                }
                
                if (!instant && goalPanelLabelXml.text != message)
                {
                    goalLabel.AddComponent<TypewriterEffect>();
                }

                goalPanelLabelXml.text = message;                
                goalPanelLabelXml.enabled = true;

                height = goalPanelLabelXml.height + 58;
                width = goalPanelLabelXml.width;
            }

            Transform bground = goalPanel.Find("BackgroundGoalNgui");
            UISprite bgroundSprite = bground.GetComponent<UISprite>();
            XmlSprite bgroundXmlSprite = bground.GetComponent<XmlSprite>();

            Transform goalTop = goalPanel.Find("Top");

            const float goalPanelTweenTime = 0.3f;


            // Only a UISprite background is tweened, over 0.3 seconds; an XmlSprite background is
            // resized at once.
            if (bgroundSprite != null)
            {
                if (!instant) {
                    // Stops a running scale tween on the label so the bounce from SetGoalTemp
                    // doesn't fight the new layout.
                    if (goalLabel.GetComponent<TweenScale>() != null) {
                        goalLabel.GetComponent<TweenScale>().enabled = false;
                    }

                    TweenWidth.Begin(bgroundSprite, goalPanelTweenTime, width + 250).method = UITweener.Method.EaseInOut;
                    TweenHeight.Begin(bgroundSprite, goalPanelTweenTime, (int)height).method = UITweener.Method.EaseInOut;
                    TweenPosition.Begin(goalTop.gameObject, goalPanelTweenTime,
                        new Vector3(0, height, 0)).method = UITweener.Method.EaseInOut;

                }
                else
                {
                    bgroundSprite.width = width + 250;
                    bgroundSprite.height = (int)height;
                    goalTop.localPosition = new Vector3(0, height, 0);
                }
            }
            else if (bgroundXmlSprite != null)
            {
                bgroundXmlSprite.width = width + 250;
                bgroundXmlSprite.height = (int)height;
            }
        }
        else
        {
            if (goalPanelLabel != null)
            {
                goalPanelLabel.text = message;
            }
            if (goalPanelLabelXml != null)
            {
                goalPanelLabelXml.text = message;
            }
            goalPanel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The cinematic lines and the minimap are resized first. The panel scale is then the smaller
    /// of the width scale and the height scale. Example: Screen.width 2048 with resizeKoef 1 gives
    /// a width scale of 2048/1024 = 2. The same scale goes to all five anchors before
    /// UIOptimizedAnchor.OnResize.
    /// </summary>
    public override void ResizeScreen()
    {
        if (cinematic != null)
        {
            cinematic.ResizeLines();
        }

        if (minimapPanel != null)
        {
            minimapPanel.Resize();
        }

        bottomPanelScale = 1.0f;
        float manualResolutionHeight = GuiBase.UIRoot2D.manualHeight;
        float panelHeight = BottomPanelHeight;
        float scaleByWidth = (Screen.width / GuiBase.resizeKoef) / MinimumWidth;
        float scaleByHeightPercent = (manualResolutionHeight / panelHeight) * DesiredHeightPercent;

        bottomPanelScale = Mathf.Min(scaleByWidth, scaleByHeightPercent);
        bottomAnchor.transform.localScale = new Vector3(bottomPanelScale, bottomPanelScale, 1);
        bottomLeftAnchor.transform.localScale = new Vector3(bottomPanelScale, bottomPanelScale, 1);
        bottomRightAnchor.transform.localScale = new Vector3(bottomPanelScale, bottomPanelScale, 1);
        topLeftAnchor.transform.localScale = new Vector3(bottomPanelScale, bottomPanelScale, 1);
        topRightAnchor.transform.localScale = new Vector3(bottomPanelScale, bottomPanelScale, 1);

        UIOptimizedAnchor.OnResize();

        // GuiBase.mainCameraHeight is the panel's screen height as a fraction of the screen. The
        // main camera's viewport starts at that fraction, so the 3D view is drawn above the panel.
        GuiBase.mainCameraHeight = (BottomPanelHeight * bottomPanelScale * GuiBase.resizeKoef) / GuiBase.screenHeight;

        if (The.camera != null)
        {
            The.camera.rect= new Rect(0, GuiBase.mainCameraHeight, 1f, 1f - GuiBase.mainCameraHeight);
        }

        // The background width and the bake are refreshed only while the panel is shown.
        if (panelShown)
        {
            if (GuiBottomBackground != null)
            {
                UISprite bgroundSprite = GuiBottomBackground.GetComponent<UISprite>();
                XmlSprite bgroundXmlSprite = GuiBottomBackground.GetComponent<XmlSprite>();

                if (bgroundSprite != null)
                {
                    // Stretches the bottom background across the full screen width in UI units.
                    bgroundSprite.width = (int)(GuiBase.screenWidth / GuiBase.resizeKoef);
                }
                if (bgroundXmlSprite != null)
                {
                    bgroundXmlSprite.width = (int)(GuiBase.screenWidth / GuiBase.resizeKoef);
                }
            }

            if (Baker != null){
                Baker.ManualStart();
            }
        }

        SyncFullScreen();
    }

    public override void ManualUpdate()
    {
        if (!panelShown)
        {
            ProcessSpellButtonsInput();
        }
    }

    /// <summary>
    /// Enabling the panel marks it shown and recomputes the layout.
    /// </summary>
    void OnEnable()
    {
        panelShown = true;
        ResizeScreen();
    }

    void OnDisable()
    {
        panelShown = false;
    }

    /// <summary>
    /// Hides the top and info elements at once, then over 0.2 seconds slides the bottom sprite down
    /// by 200 and the side button panels out to x ±485. The bake runs when the right panel's tween
    /// ends.
    /// </summary>
    public override void HideGameGUI()
    {
        if (ExpBar != null)
        {
            NGUITools.SetActiveSelf(ExpBar.gameObject, false);
        }
        if (tierButton != null)
        {
            NGUITools.SetActiveSelf(tierButton.gameObject, false);
        }
        if (goalPanel != null)
        {
            NGUITools.SetActiveSelf(goalPanel.gameObject, false);
        }
        if (topLeftAnchor != null)
        {
            NGUITools.SetActiveSelf(topLeftAnchor.gameObject, false);
        }
        if (topRightAnchor != null)
        {
            NGUITools.SetActiveSelf(topRightAnchor.gameObject, false);
        }
        if (minimapPanel != null) {
            NGUITools.SetActiveSelf(minimapPanel.gameObject, false);
        }

        float time = 0.2f;
        // Only the right panel's tween triggers Bake, since all three slides have the same
        // duration.
        TweenPosition.Begin(GuiBottomSprite.gameObject, time, new Vector3(0, -200, -2));
        TweenPosition.Begin(bottomButtonPanelLeft.gameObject, time, new Vector3(-485.0f, -30f, 0));
        var tw = TweenPosition.Begin(bottomButtonPanelRight.gameObject, time, new Vector3(485.0f, -30f, 0));
        EventDelegate.Set(tw.onFinished, Bake);
    }

    /// <summary>
    /// The goal panel comes back only if one of its labels still holds text. The bottom sprite and
    /// button panels slide back to their origin in 0.1 seconds, and the bake runs when that ends.
    /// </summary>
    public override void ShowGameGUI()
    {
        if (ExpBar != null)
        {
            NGUITools.SetActiveSelf(ExpBar.gameObject, true);
        }
        if (goalPanel != null && goalPanelLabel != null && goalPanelLabel.text != string.Empty)
        {
            NGUITools.SetActiveSelf(goalPanel.gameObject, true);
        }
        if (goalPanel != null && goalPanelLabelXml != null && goalPanelLabelXml.text != string.Empty)
        {
            NGUITools.SetActiveSelf(goalPanel.gameObject, true);
        }
        if (topLeftAnchor != null)
        {
            NGUITools.SetActiveSelf(topLeftAnchor.gameObject, true);
        }
        if (topRightAnchor != null)
        {
            NGUITools.SetActiveSelf(topRightAnchor.gameObject, true);
        }
        if (minimapPanel != null) {
            NGUITools.SetActiveSelf(minimapPanel.gameObject, true);
        }

        TweenPosition.Begin(GuiBottomSprite.gameObject, 0.1f, new Vector3(0, 0, -2));
        TweenPosition.Begin(bottomButtonPanelLeft.gameObject, 0.1f, new Vector3(0, 0, 0));
        var tw = TweenPosition.Begin(bottomButtonPanelRight.gameObject, 0.1f, new Vector3(0, 0, 0));
        EventDelegate.Set(tw.onFinished, Bake);
    }


    
    /// <summary>
    /// Finds the queue entry by id rather than by reference, so a controller object other than the
    /// one shown still removes the displayed entry.
    /// </summary>
    public override void RemovedFromQueue(UnitQueueController monster)
    {
        var controller = unitQueue.Find(u=> u.id==monster.id);
        if (controller != null) {
            OnUnitDequeue(controller);
        }
    }


    /// <summary>
    /// Runs on a queue entry's Dequeued event and forwards the removal to the local player's
    /// RemoveFromQueue.
    /// </summary>
    private void OnUserDeque(UnitQueueController controller) {
        The.Players.Local.RemoveFromQueue(controller, true);
    }

    /// <summary>
    /// Creates an entry under unitQueueLocation and multiplies the prefab's scale axis by axis with
    /// unitQueueScale. Its position is computed before it joins the list, so it stacks under the
    /// current last entry.
    /// </summary>
    public override UnitQueueController AddUnitToQueue(MonsterKind monster)
    {
        UnitQueueController monsterQueue = Instantiate(unitQueuePrefab, unitQueueLocation).GetComponent<UnitQueueController>();
        var scale = monsterQueue.transform.localScale;
        monsterQueue.transform.localScale = new Vector3(scale.x * unitQueueScale.x, scale.y * unitQueueScale.y,
                                             scale.z * unitQueueScale.z);
        monsterQueue.UnitIconName = SdUtils.GetSpriteName(monster, "icon16");
        monsterQueue.kind = monster;
        monsterQueue.Dequeued += OnUserDeque;
        monsterQueue.transform.localPosition = GetNextQueuePosition(monsterQueue);
        Debug.Log(monsterQueue + " has been queued", monsterQueue);
        unitQueue.Add(monsterQueue);
        return monsterQueue;
    }

 
    /// <summary>
    /// Removes and destroys the entry, then restacks the rest so no gap remains.
    /// </summary>
    public void OnUnitDequeue(UnitQueueController unit)
    {
        unitQueue.Remove(unit);
        Destroy(unit.gameObject);
        RecalculateQueuePositions();
        Debug.Log(unit + " has been dequeued", unit);
    }

    private void RecalculateQueuePositions()
    {
        // The list is emptied and refilled in the same order, so each entry is placed under the
        // ones already placed again and the first returns to zero.
        var oldQueue = unitQueue.ToArray();
        unitQueue.Clear();
        foreach (var unitController in oldQueue)
        {
            unitController.transform.localPosition = GetNextQueuePosition(unitController);
            unitQueue.Add(unitController);
        }
    }

    /// <summary>
    /// The first entry sits at the origin. Each later one is placed below the last by half of each
    /// icon's height, scaled by unitQueueScale.y, plus unitQueueMargin. Example: 40-high icons,
    /// scale 1 and margin 4 put the second entry at y -44 and the third at y -88. x and z stay as
    /// they are.
    /// </summary>
    private Vector3 GetNextQueuePosition(UnitQueueController unit)
    {
        if (unitQueue.Count <= 0)
        {
            return Vector3.zero;
        }

        Vector3 unitPosition = unit.transform.localPosition;
        return new Vector3(
            unitPosition.x,
            unitQueue.Last().transform.localPosition.y - (unitQueue.Last().unitIcon.height / 2f + unit.unitIcon.height / 2f) * unitQueueScale.y - unitQueueMargin,
            unitPosition.z);
    }



    public override void NotifyResourcesGathered()
    {
        foreach (var button in abilityButtons)
        {
            button.NotifyResourcesGathered();
        }
    }

    public override void TierButtonUpdateButtonLevel()
    {
        tierButton.UpdateButtonLevel();
    }

    public override float GetBottomPanelScale()
    {
        return bottomPanelScale;
    }


    /// <summary>
    /// Gives the spell only to the first matching button, and only after the game has started.
    /// </summary>
    public override void SpellAdded(Spell spell)
    {
        if (The.gameLogic.GameStarted)
        {
            foreach (var button in abilityButtons)
            {
                if (button.MatchSpell(spell))
                {
                    button.AssignSpell(spell);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Unlike SpellAdded, every matching button is told of the removal.
    /// </summary>
    public override void SpellRemoved(Spell spell)
    {
        if (The.gameLogic.GameStarted)
        {
            foreach (var button in abilityButtons)
            {
                if (button.MatchSpell(spell))
                {
                    button.RemovedSpell(spell);
                }
            }
        }
    }

    public void ActivateSpellButton(Spell spell)
    {
        if (The.gameLogic.GameStarted)
        {
            foreach (var button in abilityButtons)
            {
                if (button.MatchSpell(spell))
                {
                    button.Activate();
                }
            }
        }
    }

    /// <summary>
    /// index follows the order of abilityButtons; an index at or past the count is ignored.
    /// </summary>
    public override void ActivateSpellButton(int index)
    {
        if (The.gameLogic.GameStarted && abilityButtons.Count > index)
        {
            abilityButtons[index].Activate();
        }
    }

    /// <summary>
    /// The first button matching the monster decides; false when none matches.
    /// </summary>
    public override bool IsUnitInQueue(MonsterKind monster)
    {
        foreach (var button in abilityButtons)
        {
            if (button.MatchMonsterKind(monster))
            {
                return button.IsInQueue();
            }
        }
        return false;
    }

    public override SmallUpgradeButtonVirtual GetTierButton()
    {
        return tierButton;
    }

    public override float GetBottomPanelHeight() {
        // 227 is the panel's height in prefab units. Example: resizeKoef 1 and scale 0.5 give
        // 113.5.
        return 227f * GuiBase.resizeKoef * bottomPanelScale;
    }

    /// <summary>
    /// The right side grows leftward from x -74 and the left side rightward from x 74, 88 per tier.
    /// Row 0 is 91 units above row 1. Example: right, tier 1, row 0 gives (-162, 161, 0); left,
    /// tier 2, row 1 gives (250, 70, 0).
    /// </summary>
    public override Vector3 GetButtonPosition(int tierNumber, int buttonNumber, bool right)
    {
        if (right)
        {
            return new Vector3(-74 - tierNumber * SpellButtonWidth, 70 + (1 - buttonNumber) * SpellButtonHeight, 0);
        }
        return new Vector3(74 + tierNumber * SpellButtonWidth, 70 + (1 - buttonNumber) * SpellButtonHeight, 0);
    }

    #region buttons from tutorial
    public override GameObject GetMatchSpellKindButton(SpellKind spell)
    {
        foreach (var button in abilityButtons)
        {
            if (button.MatchSpellKind(spell))
            {
                return button.gameObject;
            }
        }
        return null;
    }
    public override GameObject GetMatchMonsterKindButton(MonsterKind monster)
    {
        foreach (var button in abilityButtons)
        {
            if (button.MatchMonsterKind(monster))
            {
                return button.gameObject;
            }
        }
        return null;
    }

    public void AddAbilityButton(AbilityButtonXml abilityButton)
    {
        abilityButtons.Add(abilityButton);
    }
    #endregion

    public override void TierButtonBounce()
    {
        tierButton.Bounce();
    }

    /// <summary>
    /// Snaps the button panels back into place and turns off their position tweens, so an
    /// unfinished slide can't move them again. After the game has ended the side panels are left
    /// where they are and only the center panel is reset.
    /// </summary>
    public override void RemoveCinematicLines()
    {
        if (cinematic!=null)
        {
            cinematic.RemoveCinematicLines();
        }

        if (!The.gameLogic.GameEnded) {
            bottomButtonPanelLeft.localPosition = new Vector3(0, 0, -40);
            bottomButtonPanelRight.localPosition = new Vector3(0, 0, -40);
            bottomButtonPanel.localPosition = new Vector3(0, 0, 40);
        }
        else {
            Debug.Log("Game ended! Not putting back panels!");
            bottomButtonPanel.localPosition = new Vector3(0, 0, 40);
        }

        var leftTween = bottomButtonPanelLeft.GetComponent<TweenPosition>();
        if (leftTween != null) {
             leftTween.enabled = false;
        }
        var rightTween = bottomButtonPanelRight.GetComponent<TweenPosition>();
        if (rightTween != null) {
             rightTween.enabled = false;
        }
        var centerTween = bottomButtonPanel.GetComponent<TweenPosition>();
        if (centerTween != null) {
             centerTween.enabled = false;
        }
    }

    public override void AddCinematicCinematicLines(bool instant)
    {
        // An instant request still tweens, but over 0.001 seconds, so the same path is used.
        float time = 0.05f;
        if (instant)
        {
            time = 0.001f;
        }
        cinematic.AddCinematicLines(instant, time);
        AddCinematicLines(time);
    }

    public override void SkipCinematicsWithTimeout(int unskipAfter, float delay = 0f)
    {
        cinematic.SkipCinematicsWithTimeout(unskipAfter, delay);
    }


    /// <summary>
    /// Slides all three button panels down by SpellButtonCameraOverflow, with the center panel at z
    /// 33, and hides the tier button.
    /// </summary>
    public override void AddCinematicLines(float slideTime)
    {
        Debug.Log("Adding cinematic lines");

        TweenPosition.Begin(
            bottomButtonPanelLeft.gameObject, slideTime, new Vector3(0, -SpellButtonCameraOverflow, 0)).method = UITweener.Method.EaseInOut;
        TweenPosition.Begin(
            bottomButtonPanelRight.gameObject, slideTime, new Vector3(0, -SpellButtonCameraOverflow, 0)).method = UITweener.Method.EaseInOut;
        TweenPosition.Begin(
            bottomButtonPanel.gameObject, slideTime, new Vector3(0, -SpellButtonCameraOverflow, 33)).method = UITweener.Method.EaseInOut;
        if (tierButton != null)
        {
            NGUITools.SetActiveSelf(tierButton.gameObject, false);
        }
    }

    public override List<ISpellListener> GetAbilityButtons()
    {
        // Returns a new list each call, so callers can change it without touching abilityButtons.
        return abilityButtons.Select(b => (ISpellListener) b).ToList();
    }

    public override void ToggleVisibility()
    {
        // Flipping the active state fires OnEnable or OnDisable, which updates panelShown before
        // ResizeScreen runs.
        NGUITools.SetActive(this.gameObject, !this.gameObject.activeSelf);
        ResizeScreen();
    }

    public override void ClearGoal()
    {
        SetGoal(string.Empty);
    }

    public override void ShowRepairButton()
    {
        // The button pops in from 1.5 scale to 1 over half a second.
        if (!repairButtonShown)
        {
            NGUITools.SetActive(repairButton.gameObject, true);
            var ts=TweenScale.Begin(repairButton.gameObject, 0.5f, Vector3.one);
            ts.from = Vector3.one*1.5f;            
            repairButtonShown = true;
        }
    }

    public override void HideRepairButton()
    {
        if (repairButtonShown)
        {
            NGUITools.SetActive(repairButton.gameObject, false);
            repairButtonShown = false;
        }
    }

    public override void AddMiniMap() {
        // Makes sure a UI root exists before the minimap is added under the center panel.
        GuiBase.CheckOrAddUIRoot();
        minimapPanel = NGUITools.AddChild(GuiBase.PanelCenter, MinimapPanelPrefab.gameObject).
            GetComponent<MinimapPanel>();
    }

    public override void DrawMinimapSwitches() {
        // No null check here, so AddMiniMap must have been called first.
        minimapPanel.DrawMinimapSwitches();
    }

    public override MinimapPanel GetMinimapPanel() {
        return minimapPanel;
    }
}
