/*
 * Runs one on-screen button for a building at a spawn point. It shows the building's upgrade
 * progress, health, level and upgrade price, and the resources left at the spawn. Awake caches the
 * child sprites. SetBuildingSpawn binds the building, registers the button with GameUIPanel and
 * allows queueing. UpdateButtonLevel then works out the level and either enters the max-level
 * state or passes to UpdatePrice. Building callbacks move the shared buttonState, which Activate
 * and UpdatePrice branch on. While the button is queued, UpdatePrice calls Activate by itself
 * whenever the button is Idle, so a queued upgrade starts as soon as it becomes affordable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class SmallUpgradeButton : SmallUpgradeButtonVirtual
{
    /// <summary>
    /// Stays false until SetBuildingEnque runs, which SetBuildingSpawn only does when The.gameLogic
    /// exists. Until then the enqued setter forces false and returns with no visual or AI-queue
    /// side effects.
    /// </summary>
    private bool allowEnque = false;
    /// <summary>
    /// When assigned, the price is one coloured rich-text label; otherwise the "Price" child
    /// transform is shown or hidden instead. Every place that toggles the price follows this
    /// either/or.
    /// </summary>
    public XmlLabel PriceLabel;
    /// <summary>
    /// Each visual part is held both as a UISprite and as an XmlSprite taken from the same child in
    /// Awake, so a prefab may carry either type. Most setters write to every non-null one; border
    /// colour and icon write only to the first non-null one.
    /// </summary>
    internal UISprite UIprogress;
    internal UISprite Life;
    internal GameObject Enqued;
    public GameObject EnquedIndicator;
    internal UISprite Texture;
    internal UISprite border;
    internal UISprite borderBG;
    internal Transform Price;
    internal XmlSprite UIprogressXml;
    internal XmlSprite LifeXml;
    internal XmlSprite TextureXml;
    internal XmlSprite borderXml;
    internal XmlSprite borderBGXml;
    public GameObject Crystal;
    public GameObject Wood;
    public XmlLabel PriceCrystal;
    public XmlLabel PriceWood;
    public XmlSprite ResleftIcon;
    public XmlLabel Resleft;
    public GameObject Upgrade;
    public XmlLabel UpgradeLabel;
    /// <summary>
    /// Awake starts it at Building. The building callbacks, UpdateButtonLevel and UpdatePrice
    /// change it, and Activate decides what a click does from it.
    /// </summary>
    internal ButtonState buttonState;

    /// <summary>
    /// Goes through the property, so the allowEnque gate and all queue side effects apply.
    /// </summary>
    public override void SetEnqued(bool newEnqued)
    {
        enqued = newEnqued;
    }

    private bool enqued_;
    /// <summary>
    /// The setter runs its side effects on every assignment, even when the value does not change.
    /// For example, setting true twice calls AddHighPriorityQueue twice.
    /// </summary>
    internal bool enqued
    {
        get { return enqued_; }
        set
        {
            enqued_ = value;

            // The value was already stored, so this overwrites it with false. Nothing visual
            // changes and the AI queue is not touched.
            if (!allowEnque)
            {
                enqued_ = false;
                return;
            }

            if (enqued_)
            {
                if (Enqued != null)
                {
                    NGUITools.SetActive(Enqued, true);
                }
                if (EnquedIndicator != null)
                {
                    NGUITools.SetActive(EnquedIndicator, true);
                }

                // Only a local player that has a skirmishAI gets this button added to its
                // high-priority queue.
                if (The.Players.Local.skirmishAI != null)
                    The.Players.Local.skirmishAI.AddHighPriorityQueue(this);

                // A 0.65 alpha dims the life fill as the queued mark, and the progress fill
                // shrinks from 48x48 to 44x44. The false branch restores both.
                SetLifeColor(new Color(1f, 1f, 1f, 0.65f));
                SetProgressSize(44, 44);
            }
            else if (!enqued_)
            {
                if (Enqued != null)
                {
                    NGUITools.SetActive(Enqued, false);
                }
                if (EnquedIndicator != null)
                {
                    NGUITools.SetActive(EnquedIndicator, false);
                }
                SetLifeColor(new Color(1f, 1f, 1f, 1f));

                // This branch also runs from OnDestroy, so Local is checked before use as well.
                if (The.Players.Local != null && The.Players.Local.skirmishAI != null)
                    The.Players.Local.skirmishAI.RemoveFromQueue(this);

                SetProgressSize(48, 48);
            }
        }
    }

    /// <summary>
    /// Main-role buttons are skipped, so the main building's progress fill keeps its size whether
    /// queued or not.
    /// </summary>
    void SetProgressSize(int w, int h)
    {
        if (buildingRole != BuildingRole.Main)
        {
            if (UIprogress != null)
            {
                UIprogress.width = w;
                UIprogress.height = h;
            }
            if (UIprogressXml != null)
            {
                UIprogressXml.width = w;
                UIprogressXml.height = h;
            }
        }
    }

    void SetLifeColor(UnityEngine.Color color)
    {
        if (Life != null)
        {
            Life.color = color;
        }
        if (LifeXml != null)
        {
            LifeXml.color = color;
        }
    }
    /// <summary>
    /// The LoadingFill, Life, Border, Enqued and Price children are dereferenced with no null
    /// check. Image and BorderBG may be absent. The method ends with the queue overlays, the price
    /// and the resource-left widgets hidden.
    /// </summary>
    private void Awake()
    {
        // Starting in Building means that until the building reports ready, a manual click only
        // toggles the queue.
        buttonState = ButtonState.Building;

        UIprogress = transform.Find("LoadingFill").GetComponent<UISprite>();
        Life = transform.Find("Life").GetComponent<UISprite>();
        Transform TextureTransform = transform.Find("Image");

        if (TextureTransform != null)
        {
            Texture = TextureTransform.GetComponent<UISprite>();
        }

        border = transform.Find("Border").GetComponent<UISprite>();

        if (transform.Find("BorderBG") != null)
        {
            borderBG = transform.Find("BorderBG").GetComponent<UISprite>();
        }

        UIprogressXml = transform.Find("LoadingFill").GetComponent<XmlSprite>();
        LifeXml = transform.Find("Life").GetComponent<XmlSprite>();

        if (TextureTransform != null)
        {
            TextureXml = TextureTransform.GetComponent<XmlSprite>();
        }

        borderXml = transform.Find("Border").GetComponent<XmlSprite>();

        if (transform.Find("BorderBG") != null)
        {
            borderBGXml = transform.Find("BorderBG").GetComponent<XmlSprite>();
        }

        Enqued = transform.Find("Enqued").gameObject;
        NGUITools.SetActive(Enqued, false);
        NGUITools.SetActive(EnquedIndicator, false);

        Price = transform.Find("Price");

        if (PriceLabel != null)
        {
            NGUITools.SetActive(PriceLabel.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(Price.gameObject, false);
        }

        NGUITools.SetActive(Resleft.gameObject, false);
        NGUITools.SetActive(ResleftIcon.gameObject, false);
    }

    /// <summary>
    /// Each frame, only the Main-role button reacts to the "ResearchTier" input binding, and it
    /// does so as a manual click (automatic is false).
    /// </summary>
    void Update()
    {
        if (buildingRole == BuildingRole.Main && cInput.GetKeyDown("ResearchTier"))
        {
            Activate(gameObject);
        }
    }

    /// <summary>
    /// Registration with GameUIPanel and enabling the queue happen only when The.gameLogic exists.
    /// Level and price data are computed only when a building is given.
    /// </summary>
    public override void SetBuildingSpawn(BuildingSpawn buildingSpawn, Building building)
    {
        this.buildingSpawn = buildingSpawn;
        // Without a building the button falls back to BuildingKind.None and the Unknown role, and
        // Activate only pans the camera to the spawn.
        this.buildingKind = building == null ? BuildingKind.None : building.buildingKind;
        this.buildingRole = building == null ? BuildingRole.Unknown : building.buildingRole;
        this.building = building;

        if (The.gameLogic != null)
        {
            GameUIPanel.SmallUpgradeButtonsAdd(this);
            SetBuildingEnque();
        }

        if (building != null)
        {
            UpdateButtonLevel();
        }
    }

    /// <summary>
    /// Requires a non-null building. The current-level config it caches is what UpdateResleft
    /// reads. For example, level 2 with a scene max of 4 sets the label to "2/4". Next level 3 is
    /// not above 4, so the button leaves the max state, loads the level-3 config as upgradeCost and
    /// calls UpdatePrice.
    /// </summary>
    public override void UpdateButtonLevel()
    {
        building.RecalculateMaxLevel(The.Players.Local);

        buildingLevel = building.level;
        buildingCurrentLevelConfig = BuildingsSetup.GetBuildingLevelConfig(this.buildingKind, buildingLevel);

        nextLevel = this.buildingLevel + 1;
        // Math.Max keeps maxLevel from falling below the current level. Level 5 with a scene max
        // of 3 gives "5/5", and the next level 6 then triggers the max state.
        maxLevel = Math.Max(buildingLevel, building.Spawn.GetBuildingMaxLevelForScene(buildingKind, The.Players.Local));

        if (UpgradeLabel != null)
        {
            UpgradeLabel.text = buildingLevel + "/" + maxLevel;
        }

        // At level 4 of 4, nextLevel 5 exceeds maxLevel, so the method returns before loading a
        // config. upgradeCost keeps its old value.
        if (nextLevel > maxLevel || building.IsMaxLevel())
        {
            SetMaxStateLevel();
            return;
        }
        else
        {
            UnSetMaxStateLevel();
        }

        buildingLevelConfig = BuildingsSetup.GetBuildingLevelConfig(this.buildingKind, nextLevel);

        upgradeCost = buildingLevelConfig.UpgradeIngameCost;

        UpdatePrice();
    }

    /// <summary>
    /// After this runs, Activate only pans the camera to the building. The Level child shows the
    /// current level, and the UpgradeLabel localization switches to "UpgradeTierMax".
    /// </summary>
    private void SetMaxStateLevel()
    {
        buttonState = ButtonState.MaxLevel;
        // Clearing the queue here also removes the button from the AI's high-priority queue, since
        // no further upgrade exists.
        enqued = false;
        Transform levelTransform = transform.Find("Level");

        NGUITools.SetActive(levelTransform.gameObject, true);

        XmlLabel label = levelTransform.Find("InfoLabel").GetComponent<XmlLabel>();

        if (label != null)
        {
            label.text = buildingLevel.ToString();
        }

        if (transform.Find("UpgradeLabel") != null)
        {
            transform.Find("UpgradeLabel").GetComponent<UILocalize>().key = "UpgradeTierMax";
            transform.Find("UpgradeLabel").GetComponent<UILocalize>().Localize();
        }

        VisuallyDisableButton();

        NGUITools.SetActive(Upgrade, false);

        if (PriceLabel != null)
        {
            NGUITools.SetActive(PriceLabel.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(Price.gameObject, false);
        }
    }

    /// <summary>
    /// Sets Idle whatever the previous state was. UpdatePrice, which follows in UpdateButtonLevel,
    /// may turn it into NoMoney.
    /// </summary>
    private void UnSetMaxStateLevel()
    {
        buttonState = ButtonState.Idle;
        NGUITools.SetActive(transform.Find("Level").gameObject, false);
        if (transform.Find("UpgradeLabel") != null)
        {
            transform.Find("UpgradeLabel").GetComponent<UILocalize>().key = "UpgradeTier";
            transform.Find("UpgradeLabel").GetComponent<UILocalize>().Localize();
        }

        VisuallyEnableButton();

        NGUITools.SetActive(Upgrade, true);

        if (PriceLabel != null)
        {
            NGUITools.SetActive(PriceLabel.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(Price.gameObject, true);
        }
    }

    public void NotifyResearchTier()
    {
    }

    /// <summary>
    /// Click entry point; it counts as a manual activation.
    /// </summary>
    public void Activate(GameObject go)
    {
        Activate(go, false);
    }

    /// <summary>
    /// With no building, it only pans the camera to the spawn. Otherwise the state decides the
    /// result. Idle tries to start an upgrade. Building, NoMoney and Upgrading toggle the queue,
    /// but only on manual calls. MaxLevel pans the camera to the building.
    /// </summary>
    public void Activate(GameObject go, bool automatic)
    {
        if (building == null)
        {
            The.ui.CameraFollow(buildingSpawn.transform);
            return;
        }

        switch (buttonState)
        {
            case ButtonState.Idle:
                if (this.buildingRole == BuildingRole.Main)
                {
                    // A Main button is never left queued across one of its upgrades.
                    enqued = false;
                }
                bool upgradeStarted = this.building.StartUpgrade(false);
                if (upgradeStarted)
                {
                    if (!automatic && this.buildingRole != BuildingRole.Main)
                    {
                        // After a successful manual upgrade, a non-main button stays queued. Once
                        // it is Idle again, UpdatePrice activates it automatically. Automatic
                        // calls leave the flag as it is, so a queued button keeps upgrading level
                        // after level.
                        enqued = true;
                    }
                    The.gameLogic.gui.AnimatePrice(buildingLevelConfig.UpgradeIngameCost, -200, transform.position);
                }
                else
                {
                    SmallPopup.CallSmallPopup(transform, "Building " + buildingKind + " upgrade failed", SdUtils.GetSpriteName(buildingKind, "icon90"), string.Empty, "Building " + buildingKind + " upgrade failed", null, null, false);

                    UnityEngine.Debug.Log("Building " + buildingKind + " upgrade failed");
                }

                // Only manual activations reset the UI status to Normal, so an automatic upgrade
                // does not change what mode the player is in.
                if (!automatic)
                    The.ui.uiStatus = UIStatus.Normal;
                break;
            // UpdatePrice calls Activate automatically only in Idle. In these states an automatic
            // call therefore does nothing.
            case ButtonState.Building:
            case ButtonState.NoMoney:
            case ButtonState.Upgrading:
                if (!automatic)
                {
                    // The toggle is applied first and may then be undone. For example, upgrading
                    // from level 3 with maxLevel 4 gives nextLevel 4 == 4, so the running upgrade
                    // already reaches the max and queueing is cancelled.
                    enqued = !enqued;

                    if (buttonState == ButtonState.Upgrading)
                    {
                        if (maxLevel == nextLevel)
                        {
                            UnityEngine.Debug.Log("Disable upgrade enque - next level is MAX!:" + nextLevel + "/" + maxLevel);
                            enqued = false;
                        }
                    }
                    else if (buttonState == ButtonState.Building)
                    {
                        // While under construction, a building already at its max level cannot be
                        // queued, e.g. level 3 with maxLevel 3.
                        if (maxLevel == buildingLevel)
                        {
                            UnityEngine.Debug.Log("Disable enque - current is MAX!:" + buildingLevel + "/" + maxLevel);
                            enqued = false;
                        }
                    }
                }
                break;
            case ButtonState.MaxLevel:
                The.ui.CameraFollow(building.transform);
                break;
        }
    }

    /// <summary>
    /// Entering Upgrading makes clicks toggle the queue, and makes UpdatePrice skip its whole block
    /// until the state returns to Idle.
    /// </summary>
    public override void OnUpgradeStart()
    {
        if (PriceLabel != null)
        {
            NGUITools.SetActive(PriceLabel.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(Price.gameObject, false);
        }

        buttonState = ButtonState.Upgrading;
    }
    public override void UpdateHealthPercent(float fillPercent)
    {
        if (Life != null)
        {
            Life.fillAmount = fillPercent;
        }
        if (LifeXml != null)
        {
            LifeXml.fillAmount = fillPercent;
        }
    }
    /// <summary>
    /// The construction-complete sound is queued only when manually is true. The race comes from
    /// the building's owning player.
    /// </summary>
    public override void OnBuildingReady(bool manually)
    {
        buttonState = ButtonState.Idle;
        UpdateButtonLevel();

        if (manually)
        {
            The.gameLogic.soundQueue.Add(The.gameLogic.raceSoundsMap[building.attackable.player.Race].ConstructionComplete, null, 10);
        }
    }

    /// <summary>
    /// Refreshes the resource-left widgets and clears the progress fill on every state change. Only
    /// the Construction state sets buttonState; other states leave it unchanged.
    /// </summary>
    public override void OnBuildingStateChanged(Building.State state)
    {
        NotifyBuildingStatusChange(The.ui.uiStatus);
        ResetCooldown();

        if (state == Building.State.Construction)
        {
            buttonState = ButtonState.Building;
        }
    }

    /// <summary>
    /// Unregisters from the panel first. If the spawn has a listener and can still be built on, the
    /// button's position is handed to the listener and the button is destroyed at once. Otherwise
    /// it plays a 0.5 s fall, red tint, fade and 2x scale, and is destroyed when that ends.
    /// </summary>
    public override void OnDestroyBuilding(bool sold)
    {
        GameUIPanel.SmallUpgradeButtonsRemove(this);
        if (buildingSpawn.listener != null && buildingSpawn.IsAllowedToBuidSometimes(buildingRole, The.Players.Local))
        {
            var screenPos = transform.localPosition;

            // Shifts the local position by half the screen width and by the screen height before
            // projecting it to world space. With ScreenWidthDiv2 640 and screenHeight 720, (-60,
            // -135) becomes (580, 585).
            screenPos.x = GuiBase.ScreenWidthDiv2 + screenPos.x;
            screenPos.y = GuiBase.screenHeight + screenPos.y;

            var worldPoint = The.gameLogic.gui.ScreenToWorldPoint(screenPos);

            buildingSpawn.listener.OnDestroyBuilding(buildingKind, worldPoint);

            UnityEngine.Object.Destroy(gameObject);
        }
        else
        {
            float destrTime = .5f;

            TweenPosition.Begin(gameObject, destrTime, transform.localPosition + new UnityEngine.Vector3(0, -100, 0));
            if (Texture != null)
            {
                TweenColor.Begin(Texture.gameObject, destrTime, new UnityEngine.Color(1f, 0, 0));
            }
            if (TextureXml != null)
            {
                TweenColor.Begin(TextureXml.gameObject, destrTime, new UnityEngine.Color(1f, 0, 0));
            }
            if (Life != null)
            {
                TweenColor.Begin(Life.gameObject, destrTime, new UnityEngine.Color(1f, 0, 0));
            }
            if (LifeXml != null)
            {
                TweenColor.Begin(LifeXml.gameObject, destrTime, new UnityEngine.Color(1f, 0, 0));
            }
            if (borderBG)
            {
                TweenColor.Begin(borderBG.gameObject, destrTime, new UnityEngine.Color(1f, 0, 0));
            }
            if (borderBGXml)
            {
                TweenColor.Begin(borderBGXml.gameObject, destrTime, new UnityEngine.Color(1f, 0, 0));
            }
            TweenColor.Begin(gameObject, destrTime, new UnityEngine.Color(1f, 0, 0));
            TweenAlpha.Begin(gameObject, destrTime, 0f);
            TweenScale.Begin(gameObject, destrTime, new UnityEngine.Vector3(2f, 2f, 2f));

            NGUITools.SetActive(Upgrade, false);

            if (PriceLabel != null)
            {
                NGUITools.SetActive(PriceLabel.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(Price.gameObject, false);
            }

            // The destroy delay equals the tween length, so the animation finishes before the
            // object is removed.
            UnityEngine.Object.Destroy(gameObject, destrTime);
        }

        if (!sold)
        {
            The.gameLogic.soundQueue.Add(The.gameLogic.raceSoundsMap[building.attackable.player.Race].BuildingDestroyed, null, 20);
        }

        // Runs in both branches, after this button has already been removed from the panel's list.
        The.gameLogic.gui.ReorderUpgradebuttons();
    }

    /// <summary>
    /// Returns to Idle before UpdateButtonLevel. That call may enter the max state, or reach
    /// UpdatePrice and immediately start the next upgrade if the button is still queued.
    /// </summary>
    public override void OnUpgradeFinish()
    {
        buttonState = ButtonState.Idle;
        ResetCooldown();
        UpdateButtonLevel();
        The.gameLogic.soundQueue.Add(The.gameLogic.raceSoundsMap[building.attackable.player.Race].UpgradeComplete, null, 10);
    }

    public override void UpdateCooldownPercent(float fillPercent)
    {
        // At low quality or below, the fill value is passed through Utils.RoundForUI before it is
        // applied.
        if (QualityDetection.IsAtmost(Quality.Low))
            fillPercent = Utils.RoundForUI(fillPercent);

        if (this.UIprogress != null)
            this.UIprogress.fillAmount = fillPercent;
        if (this.UIprogressXml != null)
            this.UIprogressXml.fillAmount = fillPercent;
    }

    public override void ResetCooldown()
    {
        if (UIprogress != null)
        {
            UIprogress.fillAmount = 0.0f;
        }
        if (UIprogressXml != null)
        {
            UIprogressXml.fillAmount = 0.0f;
        }
    }

    private void VisuallyEnableButton()
    {

    }

    private void VisuallyDisableButton()
    {

    }

    /// <summary>
    /// Tints the border, and turns red the price of each resource named in lackingRes. The price
    /// widget is shown only while resources are lacking.
    /// </summary>
    private void SetLackOfResources(bool resourceLacking, HashSet<ResourceType> lackingRes = null)
    {
        SetBorderColor(resourceLacking);

        foreach (ResourceType resourceType in lackingRes)
        {
            switch (resourceType)
            {
                case ResourceType.Crystal:
                    {
                        PriceCrystal.color = new UnityEngine.Color(1f, 0f, 0f);
                        break;
                    }
                case ResourceType.Wood:
                    {
                        PriceWood.color = new UnityEngine.Color(1f, 0f, 0f);
                        break;
                    }
            }
        }

        if (PriceLabel != null)
        {
            NGUITools.SetActive(PriceLabel.gameObject, resourceLacking);
        }
        else
        {
            NGUITools.SetActive(Price.gameObject, resourceLacking);
        }
    }

    /// <summary>
    /// The UISprite border is preferred; the XmlSprite border is coloured only when no UISprite
    /// border exists. Red means lacking, white means not lacking.
    /// </summary>
    private void SetBorderColor(bool resourceLacking)
    {
        if (border != null)
        {
            if (resourceLacking)
            {
                border.color = new UnityEngine.Color(1f, 0f, 0f);
            }
            else
            {
                border.color = new UnityEngine.Color(1f, 1f, 1f);
            }
        }
        else if (borderXml != null)
        {
            if (resourceLacking)
            {
                borderXml.color = new UnityEngine.Color(1f, 0f, 0f);
            }
            else
            {
                borderXml.color = new UnityEngine.Color(1f, 1f, 1f);
            }
        }
    }

    /// <summary>
    /// Non-main buttons sit in a row 60 units apart at y -135, with index 1 at x 0. Index 3 gives
    /// (120, -135, 0). The Main button sits at (0, 180, 0).
    /// </summary>
    private UnityEngine.Vector3 GetButtonPosition()
    {
        if (buildingRole != BuildingRole.Main)
        {
            return new UnityEngine.Vector3((buttonIndex - 1) * 60, -135, 0);
        }

        return new UnityEngine.Vector3(0, 180, 0);
    }

    public override void SetPosition(bool immidiate = true)
    {
        // A button whose world position is exactly the origin is always placed directly, never
        // tweened.
        if (transform.position == UnityEngine.Vector3.zero)
            immidiate = true;

        if (immidiate)
        {
            transform.localPosition = GetButtonPosition();
        }
        else
        {
            TweenPosition tween = TweenPosition.Begin(gameObject, 0.5f, GetButtonPosition());
            tween.method = UITweener.Method.EaseInOut;
        }
    }

    /// <summary>
    /// Sets the icon on the UISprite when one exists, and only otherwise on the XmlSprite.
    /// </summary>
    public override void SetIcon(string iconName)
    {
        if (Texture != null)
        {
            Texture.spriteName = iconName;
        }
        else if (TextureXml != null)
        {
            TextureXml.spriteName = iconName;
        }
    }

    /// <summary>
    /// Does work only in Idle or NoMoney. In Upgrading, Building or MaxLevel it only refreshes the
    /// resource-left text. It colours the prices, moves between Idle and NoMoney, fills the price
    /// widgets, and finally auto-activates a queued button that is Idle.
    /// </summary>
    private void UpdatePrice()
    {
        UpdateResleft();

        if (buttonState == ButtonState.Idle || buttonState == ButtonState.NoMoney)
        {
            if (PriceLabel != null)
            {
                NGUITools.SetActive(PriceLabel.gameObject, true);
            }
            else if (Price != null)
            {
                NGUITools.SetActive(Price.gameObject, true);
            }

            UnityEngine.Color colorCrystal = UnityEngine.Color.white;
            UnityEngine.Color colorWood = UnityEngine.Color.white;

            // The cast to Attackable chooses the overload that checks the whole cost. When that
            // fails, each resource is checked on its own. With cost 50 wood and 0 crystal and only
            // 30 wood held, wood turns red and crystal stays white.
            if (!The.Players.Local.Fits(upgradeCost, (Attackable)null))
            {
                if (!The.Players.Local.Fits(upgradeCost, ResourceType.Wood))
                {
                    colorWood = new UnityEngine.Color(1f, 0f, 0f);
                }
                else
                {
                    colorWood = UnityEngine.Color.white;
                }

                if (!The.Players.Local.Fits(upgradeCost, ResourceType.Crystal))
                {
                    colorCrystal = new UnityEngine.Color(1f, 0f, 0f);
                }
                else
                {
                    colorCrystal = UnityEngine.Color.white;
                }
            }
            else if (buttonState != ButtonState.Idle)
            {
                colorWood = new UnityEngine.Color(0f, 1f, 0f);
                colorCrystal = new UnityEngine.Color(0f, 1f, 0f);
            }

            // An unaffordable cost always sets NoMoney with a red UpgradeLabel. An affordable one
            // switches a NoMoney button to Idle with a green label. An Idle button that stays
            // affordable is left as it is.
            if (!The.Players.Local.Fits(upgradeCost, (Attackable)null))
            {
                buttonState = ButtonState.NoMoney;
                VisuallyDisableButton();

                if (UpgradeLabel != null)
                {
                    UpgradeLabel.color = new UnityEngine.Color(1f, 0f, 0f);
                }
            }
            else if (buttonState != ButtonState.Idle)
            {
                buttonState = ButtonState.Idle;
                VisuallyEnableButton();

                if (UpgradeLabel != null)
                {
                    UpgradeLabel.color = new UnityEngine.Color(0f, 1f, 0f);
                }
            }

            if (PriceWood != null && PriceCrystal != null)
            {
                PriceWood.text = upgradeCost[ResourceType.Wood].ToString();
                PriceCrystal.text = upgradeCost[ResourceType.Crystal].ToString();

                // The zero test compares the formatted text, so a zero crystal cost hides the
                // Crystal object and moves Wood to (0, 0). Otherwise Wood sits at (0, -25) below
                // Crystal.
                if (PriceCrystal.text == "0")
                {
                    NGUITools.SetActive(Crystal, false);
                    Wood.transform.localPosition = new UnityEngine.Vector2(0, 0);
                }
                else
                {
                    NGUITools.SetActive(Crystal, true);
                    Wood.transform.localPosition = new UnityEngine.Vector2(0, -25);
                }

                PriceWood.color = colorWood;
                PriceCrystal.color = colorCrystal;

                NGUITools.SetActive(Wood, PriceWood.text != "0");
            }

            if (PriceLabel != null)
            {
                StringBuilder text = new StringBuilder(128);

                // Only positive amounts get a segment. Trim removes the space after the wood
                // segment when no crystal segment follows.
                if (upgradeCost[ResourceType.Wood] > 0)
                {
                    text.Append("[" + NGUIText.EncodeColor(colorWood) + "]" + upgradeCost[ResourceType.Wood] + "[wood][-] ");
                }

                if (upgradeCost[ResourceType.Crystal] > 0)
                {
                    text.Append("[" + NGUIText.EncodeColor(colorCrystal) + "]" + upgradeCost[ResourceType.Crystal] + "[crystal][-]");
                }

                PriceLabel.text = text.ToString().Trim();
            }

            // Unity's overloaded null check makes this false once the object has been destroyed.
            // Only a queued button that is still Idle after the checks above starts its upgrade
            // here.
            if (this != null && this.enqued && buttonState == ButtonState.Idle)
            {
                Activate(this.gameObject, true);
            }
        }
    }

    void OnDestroy()
    {
        // Clears the queue flag when the button is destroyed, which also removes it from the local
        // AI queue if queueing was allowed.
        enqued = false;
    }

    /// <summary>
    /// True while the spawn's remaining-resource ratio for the building's first generated resource
    /// is below MinKoef, 0.1. Every flip triggers NotifyBuildingStatusChange.
    /// </summary>
    bool fewResources = false;
    private const float MinKoef = 0.1f;
    /// <summary>
    /// Only the first entry of ResourceGenerationSpeed is checked, because of the break. A ratio of
    /// 0.05 sets the flag and notifies once. A later ratio of 0.2 clears it and notifies once.
    /// Passing false skips the ratio check and only refreshes the text, which is the form
    /// NotifyBuildingStatusChange uses.
    /// </summary>
    void UpdateResleft(bool checkResKoef = true)
    {
        if (checkResKoef && buildingCurrentLevelConfig != null)
        {
            foreach (KeyValuePair<ResourceType, int> generationSpeed in buildingCurrentLevelConfig.ResourceGenerationSpeed)
            {
                float koef = buildingSpawn.ResourceLeftKoef(generationSpeed.Key);
                if (koef < MinKoef)
                {
                    if (!fewResources)
                    {
                        fewResources = true;
                        NotifyBuildingStatusChange(The.ui.uiStatus);
                    }
                }
                else
                {
                    if (fewResources)
                    {
                        fewResources = false;
                        NotifyBuildingStatusChange(The.ui.uiStatus);
                    }
                }
                break;
            }
        }


        if (The.ui.uiStatus == UIStatus.BuildingMode || fewResources)
        {
            if (buildingCurrentLevelConfig != null)
            {
                foreach (KeyValuePair<ResourceType, int> generationSpeed in buildingCurrentLevelConfig.ResourceGenerationSpeed)
                {
                    ResleftIcon.spriteName = SdUtils.GetSpriteName(generationSpeed.Key, "16");
                    // The cast to int truncates the amount left, so 12.9 shows as "12".
                    Resleft.text = ((int)buildingSpawn.ResourceLeft(generationSpeed.Key)).ToString();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Every resource gain re-runs UpdatePrice, which is how a queued button is auto-activated once
    /// it becomes affordable.
    /// </summary>
    public override void NotifyResourcesGathered()
    {
        if (building != null)
            UpdatePrice();
    }

    public override void OnHit(BuildingKind kind, float damage)
    {

    }

    internal void SetBuildingEnque()
    {
        allowEnque = true;
    }

    /// <summary>
    /// A zero vector from the listener counts as having no stored position, and the button is
    /// placed at the origin. A non-main button takes the listener's position for its kind; the Main
    /// button takes (0, 25, 0).
    /// </summary>
    public override void SetInitialPosition()
    {
        if (this.buildingSpawn.listener != null && this.buildingSpawn.listener.GetBuildingKindPosition(buildingKind) != UnityEngine.Vector3.zero)
        {
            if (buildingRole != BuildingRole.Main)
            {
                transform.localPosition = this.buildingSpawn.listener.GetBuildingKindPosition(buildingKind);
            }
            else
            {
                transform.localPosition = new UnityEngine.Vector3(0, 25, 0);
            }
        }
        else
        {
            transform.localPosition = UnityEngine.Vector3.zero;
        }
    }

    /// <summary>
    /// Nothing happens when Resleft is not assigned. The resource-left widgets show in building
    /// mode or while fewResources is true, and are hidden otherwise.
    /// </summary>
    public override void NotifyBuildingStatusChange(UIStatus uiStatus)
    {
        if (this.Resleft != null)
        {
            if (uiStatus == UIStatus.BuildingMode || fewResources)
            {
                NGUITools.SetActive(Resleft.gameObject, true);
                NGUITools.SetActive(ResleftIcon.gameObject, true);
                UpdateResleft(false);
            }
            else
            {
                NGUITools.SetActive(Resleft.gameObject, false);
                NGUITools.SetActive(ResleftIcon.gameObject, false);
            }
        }
    }

    /// <summary>
    /// The scale springs from 1.2 to 1 over one second. Each border sprite that exists flashes from
    /// light green to white, unlike SetBorderColor, which colours only one of them.
    /// </summary>
    public override void Bounce()
    {
        var tweenScale = TweenScale.Begin(gameObject, 1.0f, UnityEngine.Vector3.one);
        tweenScale.from = new UnityEngine.Vector3(1.2f, 1.2f, 1.2f);
        tweenScale.method = UITweener.Method.BounceIn;
        tweenScale.style = UITweener.Style.Once;

        if (border != null)
        {
            var tweenColor = TweenColor.Begin(border.gameObject, 1.0f, UnityEngine.Color.white);
            tweenColor.from = new UnityEngine.Color(0.5f, 1f, 0.5f);
            tweenColor.method = UITweener.Method.BounceIn;
            tweenColor.style = UITweener.Style.Once;
        }

        if (borderXml != null)
        {
            var tweenColor = TweenColor.Begin(borderXml.gameObject, 1.0f, UnityEngine.Color.white);
            tweenColor.from = new UnityEngine.Color(0.5f, 1f, 0.5f);
            tweenColor.method = UITweener.Method.BounceIn;
            tweenColor.style = UITweener.Style.Once;
        }
    }

    /// <summary>
    /// Hides the level display, the upgrade marker and the price, without changing buttonState or
    /// the queue.
    /// </summary>
    public override void SetAsUnknown()
    {
        NGUITools.SetActive(this.transform.Find("Level").gameObject, false);

        NGUITools.SetActive(Upgrade, false);

        if (PriceLabel != null)
        {
            NGUITools.SetActive(PriceLabel.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(Price.gameObject, false);
        }
    }
    /// <summary>
    /// Activate's behaviour per state: Idle starts an upgrade; Building, NoMoney and Upgrading
    /// toggle the queue on manual clicks; MaxLevel pans the camera. UpdatePrice switches only
    /// between Idle and NoMoney.
    /// </summary>
    public enum ButtonState
    {
        Building, Idle, NoMoney, Upgrading, MaxLevel
    }
}
