/*
 * Drives a Unity UI button for one building's upgrades: the level label, the wood and crystal
 * price, the health and cooldown fills, a remaining-resource readout and an "enqued" marker.
 * SetBuildingSpawn binds the button, registers it with GameUIPanel and allows queuing, then
 * UpdateButtonLevel chooses the max-level or idle look and refreshes the price. Building callbacks
 * move buttonState between the ButtonState values, and resource ticks reach UpdatePrice through
 * NotifyResourcesGathered. When the button is enqued and the upgrade becomes affordable while
 * Idle, UpdatePrice calls Activate itself to start the next upgrade.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine; 

public class SmallUpgradeButtonUnity : SmallUpgradeButtonVirtual
{
	public UnityEngine.UI.Text PriceLabelUnity;

	public GameObject Level;
	public GameObject Enqued;
	public GameObject EnquedIndicator;
	/// <summary>
	/// Found in Awake by the child name "Price"; SyncPriceLabel uses it only when PriceLabelUnity
	/// is not assigned.
	/// </summary>
	internal Transform Price;
	public UnityEngine.UI.Image UIprogressUnity;
	public UnityEngine.UI.Image LifeUnity;
	public UnityEngine.UI.Image TextureUnity;
	public UnityEngine.UI.Image borderUnity;
	public UnityEngine.UI.Image borderBGUnity;
	public GameObject Crystal;
	public GameObject Wood;
	public GameObject Upgrade;
	public UnityEngine.UI.Text PriceCrystalUnity;
	public UnityEngine.UI.Text PriceWoodUnity;
	public UnityEngine.UI.Image ResleftIconUnity;
	public UnityEngine.UI.Text ResleftUnity;

	public UnityEngine.UI.Text UpgradeLabelUnity;

	/// <summary>
	/// Stays false until SetBuildingEnque runs; while false, the enqued setter forces the flag back
	/// to false and leaves the visuals alone.
	/// </summary>
	bool allowEnque;
	bool enqued_;
    internal ButtonState buttonState;

	/// <summary>
	/// Latched by UpdateResleft; each change calls NotifyBuildingStatusChange, so the
	/// remaining-resource readout appears or hides.
	/// </summary>
	bool fewResources;
	/// <summary>
	/// Threshold for the remaining-resource fraction: a ResourceLeftKoef of 0.05 sets fewResources,
	/// and 0.2 clears it.
	/// </summary>
	private const float MinKoef = 0.1f;

	public override void SetEnqued(bool newEnqued)
	{
		enqued = newEnqued;
	}

	/// <summary>
	/// The setter stores the value first and then clears it again when queuing is not allowed. True
	/// shows Enqued and EnquedIndicator, sets Life to alpha 0.65 and shrinks the progress fill to
	/// 44x44. False hides both markers, restores full alpha and sets 48x48.
	/// </summary>
	internal bool enqued { 
		get { 
			return enqued_; 
		} 
		set {
			enqued_ = value;

			if (allowEnque == false)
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

				SetLifeColor(new Color(1f, 1f, 1f, 0.65f));
				SetProgressSize(44, 44);
			}
			
			if (!enqued_)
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
				SetProgressSize(48, 48);
			}
		}
	}

	private void SetProgressSize(int w, int h)
	{
		// Main-role buttons keep their progress fill at its authored size.
		if (buildingRole != BuildingRole.Main && UIprogressUnity != null)
		{
			UIprogressUnity.rectTransform.SetSize(w, h);
		}
	}

	private void SetLifeColor(Color color)
	{
		if (LifeUnity != null)
		{
			LifeUnity.color = color;
		}
	}

	/// <summary>
	/// Inspector references are replaced only when a child with the matching name exists. The
	/// button starts in the Building state with the queue markers, the price and the readout
	/// hidden. ResleftIconUnity is expected to be assigned whenever ResleftUnity is.
	/// </summary>
	void Awake()
    {
        buttonState = ButtonState.Building;
		if (transform.Find("Level")!= null)
		{
			Level = transform.Find("Level").gameObject;
		}
		
		if (transform.Find("LoadingFill") != null)
		{
			UIprogressUnity = transform.Find("LoadingFill").GetComponent<UnityEngine.UI.Image>();
		}

		if (transform.Find("Life") != null)
		{
			LifeUnity = transform.Find("Life").GetComponent<UnityEngine.UI.Image>();
		}

		Transform image = transform.Find("Image");
		if (image != null)
		{
			TextureUnity = image.GetComponent<UnityEngine.UI.Image>();
		}

		if (transform.Find("Border") != null)
		{
			borderUnity = transform.Find("Border").GetComponent<UnityEngine.UI.Image>();
		}

		if (transform.Find("BorderBG") != null)
		{
			borderBGUnity = transform.Find("BorderBG").GetComponent<UnityEngine.UI.Image>();
		}

		if (transform.Find("Enqued") != null)
		{
			Enqued = transform.Find("Enqued").gameObject;
		}

		NGUITools.SetActive(Enqued, false);
		NGUITools.SetActive(EnquedIndicator, false);

		Price = transform.Find("Price");
		
		this.SyncPriceLabel(false);

		if (ResleftUnity != null)
		{
			NGUITools.SetActive(ResleftUnity.gameObject, false);
			NGUITools.SetActive(ResleftIconUnity.gameObject, false);
		}
        
    }

	/// <summary>
	/// Prefers PriceLabelUnity and falls back to the Price child only when that label is null.
	/// </summary>
	private void SyncPriceLabel(bool visible)
	{
		if (PriceLabelUnity != null)
		{
			NGUITools.SetActive(PriceLabelUnity.gameObject, visible);
		}
		else
		{
			if (Price != null)
			{
				NGUITools.SetActive(Price.gameObject, visible);
			}
		}
	}


	void Update()
    {
        // Only the Main button listens for the "ResearchTier" input, and it activates itself as if
        // clicked.
        if (buildingRole == BuildingRole.Main)
        {
            if (cInput.GetKeyDown("ResearchTier"))
            {
                Activate(gameObject);
            }
        }
    }

	/// <summary>
	/// A null building gives BuildingKind.None and the Main role. Registration and queuing are
	/// enabled only when The.gameLogic exists, and the level refresh needs a building.
	/// </summary>
	public override void SetBuildingSpawn(BuildingSpawn buildingSpawn, Building building)
	{
		this.buildingSpawn = buildingSpawn;
		this.buildingKind = building == null ? BuildingKind.None : building.buildingKind;
		this.buildingRole = building == null ? BuildingRole.Main : building.buildingRole;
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
    /// Recalculates the building's max level for the local player and loads the current level's
    /// config. maxLevel is the larger of the current level and the spawn's scene cap, so the label
    /// never reads above the cap. Example: level 2 with cap 5 shows "2/5", loads the level 3 config
    /// cost and refreshes the price. Level 3 with cap 2 gives maxLevel 3 and nextLevel 4, which
    /// takes the max-level branch.
    /// </summary>
    public override void UpdateButtonLevel()
    {
        if (The.Players == null)
        {
            Debug.LogError("The.Players = null");
            return;
        }

		if (building == null)
		{
			Debug.LogError ("building = null");
			return;
		}

		building.RecalculateMaxLevel(The.Players.Local);
		
		buildingLevel = building.level;
		buildingCurrentLevelConfig = BuildingsSetup.GetBuildingLevelConfig(buildingKind, buildingLevel);
		nextLevel = buildingLevel + 1;

        maxLevel = Math.Max(buildingLevel, building.Spawn.GetBuildingMaxLevelForScene(building.buildingKind, The.Players.Local));

		if (UpgradeLabelUnity != null)
		{
			UpgradeLabelUnity.text = buildingLevel + "/" + maxLevel;
		}


        if (nextLevel > maxLevel || building.IsMaxLevel())
        {
            SetMaxStateLevel();
        }
        else
        {
			UnSetMaxStateLevel();

            buildingLevelConfig = BuildingsSetup.GetBuildingLevelConfig(buildingKind, nextLevel);
            upgradeCost = buildingLevelConfig.UpgradeIngameCost;
            UpdatePrice();
        }
    }

	/// <summary>
	/// Clears any queued upgrade and writes the current level into Level's InfoLabel child, which
	/// must exist under Level. It also switches the upgrade label key to "UpgradeTierMax" and hides
	/// the upgrade and price parts.
	/// </summary>
	void SetMaxStateLevel ()
	{
		buttonState = ButtonState.MaxLevel;
		enqued = false;
		NGUITools.SetActive(Level, true);
		
		XmlLabel label = Level.transform.Find("InfoLabel").GetComponent<XmlLabel>();
		if(label != null)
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
		this.SyncPriceLabel(false);
	}

	/// <summary>
	/// Sets Idle before UpdateButtonLevel calls UpdatePrice, because UpdatePrice acts only in Idle
	/// or NoMoney.
	/// </summary>
	void UnSetMaxStateLevel()
	{
		buttonState = ButtonState.Idle;
		NGUITools.SetActive(Level, false);
		
		if (transform.Find("UpgradeLabel") != null)
		{
			transform.Find("UpgradeLabel").GetComponent<UILocalize>().key = "UpgradeTier";
			transform.Find("UpgradeLabel").GetComponent<UILocalize>().Localize();
		}
		
		VisuallyEnableButton();
		NGUITools.SetActive(Upgrade, true);
		this.SyncPriceLabel(true);
	}

    public void NotifyResearchTier()
    {
    }

    public void Activate()
    {
        Activate(null, false);
    }

    public void Activate(GameObject go)
    {
        Activate(go, false);
    }
    
    /// <summary>
    /// Without a building, this only moves the camera to the spawn. A Max-level button also just
    /// focuses the camera on the building.
    /// </summary>
    public void Activate(GameObject go, bool automatic)
    {
        if (building == null)
        {
            The.ui.CameraFollow(buildingSpawn.transform, 1, 2);
            return;
        }

        switch (buttonState)
        {
            case ButtonState.Idle:

				// The Main button never keeps a queued upgrade once it starts one.
				if (buildingRole == BuildingRole.Main)
				{
					enqued = false;
				}

                if (building.StartUpgrade(false))
                {
					// A manual upgrade of a non-main building also queues the next level, so it
					// starts by itself once it is affordable. Automatic calls leave the existing
					// flag as it is.
					if (automatic == false && buildingRole != BuildingRole.Main)
					{
						enqued = true;
					}

                        The.gameLogic.gui.AnimatePrice(buildingLevelConfig.UpgradeIngameCost, -200, transform.position);
				}
                else
                {
                    SmallPopup.CallSmallPopup(transform, "Building " + buildingKind + " upgrade failed", SdUtils.GetSpriteName(buildingKind, "icon90"), string.Empty, "Building " + buildingKind + " upgrade failed", null, null, false);
                    Debug.Log("Building " + buildingKind + " upgrade failed");
                }

                // Only manual activation resets the UI status to Normal.
                if (automatic == false)
                {
                    The.ui.uiStatus = UIStatus.Normal;
                }
               
                break;
            case ButtonState.Building:
            case ButtonState.NoMoney:
            case ButtonState.Upgrading:

				// Manual clicks while constructing, short of money or upgrading toggle the queue;
				// automatic calls change nothing here.
				if (automatic == false)
				{
	                // Example: Upgrading with nextLevel 5 and maxLevel 5 toggles the queue on and
	                // then forces it off, because no level remains after this upgrade.
	                enqued = !enqued;
					
					if (buttonState == ButtonState.Upgrading)
					{
						if (maxLevel == nextLevel)
						{
							Debug.Log("Disable upgrade enque - next level is MAX!:" + nextLevel + "/" + maxLevel);
							enqued = false;
						}
					}
					else if (buttonState == ButtonState.Building)
					{
						if (maxLevel == buildingLevel)
						{
							Debug.Log("Disable enque - current is MAX!:" + buildingLevel + "/" + maxLevel);
							enqued = false;
						}
					}
				}
				
                break;
            case ButtonState.MaxLevel:
                The.ui.CameraFollow(building.transform, 1, 2);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Once in Upgrading, later clicks toggle the queue instead of starting another upgrade.
    /// </summary>
    public override void OnUpgradeStart()
    {
		SyncPriceLabel(false);
        buttonState = ButtonState.Upgrading;
    }
    public override void UpdateHealthPercent(float fillPercent)
    {
		if (LifeUnity!=null)
		{
			LifeUnity.fillAmount = fillPercent;
		}  
    }

    /// <summary>
    /// Returns to Idle and refreshes, which can auto-start a queued upgrade at once if it is
    /// affordable. The completion sound plays only when the build was manual.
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
    /// Every state change refreshes the readout visibility and empties the cooldown fill; only
    /// Construction changes buttonState.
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
    /// Unregisters first. If the spawn has a listener and the local player may build there again,
    /// the button's position goes to the listener in world space and the button is destroyed at
    /// once. Otherwise it drops by 100, tints red, fades and doubles in size over 0.5 s, then is
    /// destroyed. The destroyed sound is skipped for sold buildings.
    /// </summary>
    public override void OnDestroyBuilding(bool sold)
    {
		GameUIPanel.SmallUpgradeButtonsRemove(this);

		if (buildingSpawn.listener != null && buildingSpawn.IsAllowedToBuidSometimes(buildingRole, The.Players.Local)) {
			Vector3 pos = this.transform.localPosition;
			// Offsets localPosition by half the screen width and the full screen height before
			// projecting. Example: (-60, -85) on a 1280x720 screen gives (580, 635).
			pos.x = GuiBase.ScreenWidthDiv2 + pos.x;
			pos.y = GuiBase.screenHeight + pos.y;
			
			Vector3 worldPos = The.gameLogic.gui.ScreenToWorldPoint (pos);
			
			buildingSpawn.listener.OnDestroyBuilding(buildingKind, worldPos);	
			GameObject.Destroy (this.gameObject);
		} else {
			
			float duration = 0.5f;
			
			TweenPosition.Begin(gameObject, duration, transform.localPosition + new Vector3(0, -100, 0));
			if (TextureUnity != null)
			{
				TweenColor.Begin(TextureUnity.gameObject, duration, new Color(1, 0, 0));
			}
			if (LifeUnity!=null)
			{
				TweenColor.Begin(LifeUnity.gameObject, duration, new Color(1, 0, 0));
			}
			if (borderBGUnity)
			{
				TweenColor.Begin(borderBGUnity.gameObject, duration, new Color(1, 0, 0));
			}
			TweenColor.Begin(gameObject, duration, new Color(1, 0, 0));
			TweenAlpha.Begin(gameObject, duration, 0);
			TweenScale.Begin(gameObject, duration, new Vector3(2,2,2)); 
			
			NGUITools.SetActive(Upgrade, false);
			this.SyncPriceLabel(false);
			
			GameObject.Destroy (this.gameObject, duration);


		}
		if (!sold)
		{
			The.gameLogic.soundQueue.Add(The.gameLogic.raceSoundsMap[building.attackable.player.Race].BuildingDestroyed, null, 20);
		}

		// Remaining buttons re-layout after this one leaves.
		The.gameLogic.gui.ReorderUpgradebuttons(false);
    }

    /// <summary>
    /// The refresh can immediately auto-start the next queued level.
    /// </summary>
    public override void OnUpgradeFinish()
    {
        buttonState = ButtonState.Idle;
        ResetCooldown();
        UpdateButtonLevel();
		
		The.gameLogic.soundQueue.Add( The.gameLogic.raceSoundsMap[building.attackable.player.Race].UpgradeComplete , null, 10);
    }

    public override void UpdateCooldownPercent(float fillPercent)
    {
		// On the lowest quality setting the fill is rounded with RoundForUI before it is applied.
		if (QualityDetection.IsAtmost(Quality.Fastest))
		{
			fillPercent = fillPercent.RoundForUI();	
		}

        if (UIprogressUnity != null)
        {
			UIprogressUnity.fillAmount = fillPercent;
        }  
    }

	public override void ResetCooldown()
	{
		if (UIprogressUnity != null)
		{
			UIprogressUnity.fillAmount = 0;
		}  
	}

	void VisuallyEnableButton()
	{
	}
	
	void VisuallyDisableButton()
	{
	} 

    private void SetLackOfResources(bool resourceLacking, HashSet<ResourceType> lackingRes = null)
    {
		SetBorderColor(resourceLacking);

        foreach (ResourceType resourceType in lackingRes)
        {
            switch (resourceType)
            {
                case ResourceType.Crystal:
                    if (PriceCrystalUnity != null)
                    {
                        PriceCrystalUnity.color = new Color(1, 0, 0);
                    }
                    break;
                case ResourceType.Wood:
                    if (PriceWoodUnity != null)
                    {
                        PriceWoodUnity.color = new Color(1, 0, 0);
                    }
                    break;
            }
        }

		this.SyncPriceLabel( resourceLacking );

    }

	private void SetBorderColor(bool resourceLacking)
	{
        if (borderUnity != null)
        {
            if (resourceLacking)
            {
                borderUnity.color = new Color(1, 0, 0);
            }
            else
            {
                borderUnity.color = new Color(1, 1, 1);
            }
        }
	}
	
	

	/// <summary>
	/// Non-main buttons sit in a row 60 units apart at y -85: index 1 gives x 0, index 3 gives x
	/// 120. The Main button keeps its current place.
	/// </summary>
	private Vector3 GetButtonPosition()
	{
		if (buildingRole != BuildingRole.Main)
		{
			return new Vector3((buttonIndex - 1) * 60, -85, 0); 
		}
		else
		{
			return transform.localPosition;
		}
	}

	public override void SetPosition(bool immidiate = true)
	{
		// A button still at the world origin is always placed immediately instead of tweened.
		if (this.transform.position == Vector3.zero)
		{
			immidiate = true;
		}
		
		if (immidiate)
		{
			this.transform.localPosition = GetButtonPosition();
		}
		else
		{
			TweenPosition tw = TweenPosition.Begin(this.gameObject, 0.5f, GetButtonPosition());
			tw.method = UITweener.Method.EaseInOut;
		}
	}

	public override void SetIcon(string iconName)
	{
		if (TextureUnity != null)
		{
			TextureUnity.SetSpriteName(iconName);
		}
	}

	/// <summary>
	/// Runs only in Idle or NoMoney. If the upgrade is unaffordable, each resource the player lacks
	/// turns red. If it is affordable and the state is NoMoney, both amounts turn green; if it is
	/// Idle, both stay white.
	/// </summary>
	void UpdatePrice()
	{
		UpdateResleft();

        if (buttonState == ButtonState.Idle || buttonState == ButtonState.NoMoney)
        {
			this.SyncPriceLabel(true);

			Color priceWoodcolor = Color.white;
			Color priceCrystalcolor = Color.white;

			if (The.Players.Local.Fits(upgradeCost, (Attackable)null) == false)
			{
				if (The.Players.Local.Fits(upgradeCost, ResourceType.Wood) == false)
				{
					priceWoodcolor = new Color(1, 0, 0);
				}
				else
				{
					priceWoodcolor = Color.white;
				}
				
				if (The.Players.Local.Fits(upgradeCost, ResourceType.Crystal) == false)
				{
					priceCrystalcolor = new Color(1, 0, 0);
				}
				else
				{
					priceCrystalcolor = Color.white;
				}
			}
			else
			{
				if (buttonState != ButtonState.Idle)
				{
					priceWoodcolor = new Color(0, 1, 0);
					priceCrystalcolor = new Color(0, 1, 0);
				}
			}

			// Same affordability test, now driving the state: unaffordable moves to NoMoney with a
			// red label, and affordable from NoMoney moves to Idle with a green label.
			if (The.Players.Local.Fits(upgradeCost, (Attackable)null) == false)
            {
                buttonState = ButtonState.NoMoney;
                VisuallyDisableButton();
                if (UpgradeLabelUnity != null)
                {
                    UpgradeLabelUnity.color = new Color(1, 0, 0);
                }
            }
            else 
            {
				if (buttonState != ButtonState.Idle)
				{
                	buttonState = ButtonState.Idle;
					VisuallyEnableButton();

					if (UpgradeLabelUnity != null)
					{
						UpgradeLabelUnity.color = new Color(0, 1, 0);
					}
				}
            }
     


            if (PriceWoodUnity != null && PriceCrystalUnity != null)
			{
				PriceWoodUnity.text = upgradeCost[ResourceType.Wood].ToString();
				PriceCrystalUnity.text = upgradeCost[ResourceType.Crystal].ToString();
                // A zero crystal cost hides the crystal row and moves wood up to y 0; a zero wood
                // cost hides the wood row.
                if (PriceCrystalUnity.text == "0")
                {
                    NGUITools.SetActive(Crystal, false);
                    Wood.transform.localPosition = new Vector2(0, 0);
                }
                else
                {
                    NGUITools.SetActive(Crystal, true);
                    Wood.transform.localPosition = new Vector2(0, -25);
                }
				PriceWoodUnity.color = priceWoodcolor;
				PriceCrystalUnity.color = priceCrystalcolor;
				NGUITools.SetActive(Wood, PriceWoodUnity.text != "0");
			}

			SetPriceLabelText(priceWoodcolor, priceCrystalcolor);

			// Passes automatic as true, so Activate neither toggles the queue nor resets the UI
			// status. A non-main button stays enqued for the level after.
			if (this != null && enqued && buttonState == ButtonState.Idle)
			{
				this.Activate(this.gameObject, true);
			}
        }
    }

	/// <summary>
	/// Builds NGUI colour markup with zero amounts left out. Example: wood 50 and crystal 0 give
	/// "[&lt;encoded colour&gt;]50[wood][-]" after trimming the trailing space.
	/// </summary>
	private void SetPriceLabelText(Color priceWoodcolor, Color priceCrystalcolor)
	{
		if (PriceLabelUnity != null)
		{
			StringBuilder sb = new StringBuilder(128); // sparing allocations

			if (upgradeCost[ResourceType.Wood] > 0)
			{
				sb.Append("[" + NGUIText.EncodeColor(priceWoodcolor) + "]" + upgradeCost[ResourceType.Wood] + "[wood][-] ");
			}
			if (upgradeCost[ResourceType.Crystal] > 0)
			{
				sb.Append("[" + NGUIText.EncodeColor(priceCrystalcolor) + "]" + upgradeCost[ResourceType.Crystal] + "[crystal][-]");
			}

			if (PriceLabelUnity != null)
			{
				PriceLabelUnity.SetText(sb.ToString().Trim());
			}
		}
	}
	
	/// <summary>
	/// Goes through the setter, which also resets the queue visuals when queuing is allowed.
	/// </summary>
	private void OnDestroy()
	{
		enqued = false;
	}

	/// <summary>
	/// Only the first entry of ResourceGenerationSpeed is checked, because each loop breaks after
	/// one item. The checkResKoef=false path, used by NotifyBuildingStatusChange, skips the
	/// threshold update so the two methods do not call each other again.
	/// </summary>
	private void UpdateResleft(bool checkResKoef = true)
    {
		if (checkResKoef && buildingCurrentLevelConfig != null)
		{
			foreach (KeyValuePair<ResourceType, int> generationSpeed in buildingCurrentLevelConfig.ResourceGenerationSpeed)
			{
				float remainingKoef = buildingSpawn.ResourceLeftKoef(generationSpeed.Key);
				
				if (remainingKoef < MinKoef)
				{
					if (fewResources == false)
					{
						fewResources = true;
						NotifyBuildingStatusChange(The.ui.uiStatus);
					}
				}
				else
				{
					if (fewResources == true)
					{
						fewResources = false;
						NotifyBuildingStatusChange(The.ui.uiStatus);
					}
				}
				break;
			}
		}

		// The readout updates only in building mode or when resources are low, and shows the
		// remaining amount truncated to an int.
		if (The.ui.uiStatus == UIStatus.BuildingMode || fewResources)
        {
            if (buildingCurrentLevelConfig != null)
            {
                foreach (KeyValuePair<ResourceType, int> generationSpeed in buildingCurrentLevelConfig.ResourceGenerationSpeed)
                {
                    if (ResleftUnity != null)
                    {
                         ResleftIconUnity.SetSpriteName(SdUtils.GetSpriteName(generationSpeed.Key, "16"));
                         ResleftUnity.text = ((int)buildingSpawn.ResourceLeft(generationSpeed.Key)).ToString();
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Buttons without a building have no cost to refresh.
    /// </summary>
    public override void NotifyResourcesGathered()
    {
        if (building != null)
        {
            UpdatePrice();
        }
    }

    public override void OnHit(BuildingKind kind, float damage)
    {
        
    }
	

	
	internal void SetBuildingEnque()
	{
		allowEnque = true;
	}

	

	/// <summary>
	/// A zero vector from the listener counts as no stored position; Main-role buttons are never
	/// moved here.
	/// </summary>
	public override void SetInitialPosition()
	{
		if (buildingSpawn.listener != null && buildingSpawn.listener.GetBuildingKindPosition(buildingKind) != Vector3.zero)
		{
			if (buildingRole != BuildingRole.Main )
			{
				transform.localPosition = buildingSpawn.listener.GetBuildingKindPosition(buildingKind);
			}
		}
	}

	/// <summary>
	/// Shows the readout in building mode or when resources are low, filling it without re-checking
	/// the threshold.
	/// </summary>
	public override void NotifyBuildingStatusChange(UIStatus uiStatus)
	{
		if (ResleftUnity != null)
		{
			if (uiStatus == UIStatus.BuildingMode || fewResources)
			{
                NGUITools.SetActive(ResleftUnity.gameObject, true);
                NGUITools.SetActive(ResleftIconUnity.gameObject, true);

                UpdateResleft(false);
			}
			else
			{
				NGUITools.SetActive(ResleftUnity.gameObject, false);
                NGUITools.SetActive(ResleftIconUnity.gameObject, false);
			}
		}
	}

	/// <summary>
	/// Scales from 1.2 back to 1 over one second with BounceIn, and flashes the border from light
	/// green to white.
	/// </summary>
	public override void Bounce()
	{
		TweenScale tweenScale = TweenScale.Begin( gameObject, 1.0f, Vector3.one );
		tweenScale.from = new Vector3(1.2f, 1.2f, 1.2f);
		tweenScale.method = UITweener.Method.BounceIn;
		tweenScale.style = UITweener.Style.Once;
		
		if (borderUnity != null)
		{
			TweenColor tweenColor = TweenColor.Begin(borderUnity.gameObject, 1.0f, Color.white);
			tweenColor.from = new Color(0.5f, 1.0f, 0.5f, 1.0f);
			tweenColor.method = UITweener.Method.BounceIn;
			tweenColor.style = UITweener.Style.Once;
		}
	}

	public override void SetAsUnknown()
	{
		NGUITools.SetActive(Level, false);
		NGUITools.SetActive(Upgrade, false);
		this.SyncPriceLabel(false);
	}

	public enum ButtonState
	{
        Building,
        Idle,
        NoMoney,
        Upgrading,
        MaxLevel
	}
} 


/// <summary>
/// Holds the per-building state that SetBuildingSpawn and UpdateButtonLevel fill and that the
/// concrete button reads.
/// </summary>
public abstract class SmallUpgradeButtonVirtual : IBuildingStateListener
{
	internal BuildingSpawn buildingSpawn;
	internal BuildingKind buildingKind;
	internal BuildingRole buildingRole;
	internal Building building;
	internal BuildingLevelConfig buildingLevelConfig;
	
	internal BuildingLevelConfig buildingCurrentLevelConfig;
	internal GameResources upgradeCost;
	internal int buildingLevel;
	internal int maxLevel;
	internal int nextLevel;
	/// <summary>
	/// Horizontal slot used by GetButtonPosition for non-main buttons.
	/// </summary>
	internal int buttonIndex;
	
	public abstract void SetIcon(string iconName);
	public abstract void SetAsUnknown();
	public abstract void ResetCooldown();
	public abstract void SetBuildingSpawn(BuildingSpawn buildingSpawn, Building building);
	public abstract void SetInitialPosition();
	public abstract void NotifyResourcesGathered();
	public abstract void SetPosition(bool immidiate = true);
	public abstract void NotifyBuildingStatusChange(UIStatus uiStatus);
	public abstract void SetEnqued(bool b);
	public abstract void UpdateButtonLevel();
	public abstract void Bounce();

}
