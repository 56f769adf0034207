/*
 * Builds the HUD's bottom panel as an object tree in code, under GuiBase.PanelCenter, and hands
 * the pieces to the BottomPanel and GameUIPanel fields that hold them. Every object comes from
 * Child, and Widget, Anchor, Resource, Slot and Button layer components on top of it. Make also
 * fills the three static fields: the upgrade-button prefab chosen by the UpgradeButtons
 * preference, and the holders for upgrade and build buttons. AddUpgradeButton and AddSpawnListener
 * read those fields, so Make must run before either, and a second Make replaces them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the HUD's scene holds, made in code: the bottom panel with its anchors, slots, buttons,
/// labels and prefabs, the buildings' upgrade buttons, and the build buttons of the empty spawns.
/// The art is blank: a sprite has only its name.
/// </summary>
public static class BottomPanelView
{
    /// <summary>
    /// Set once in Make. The tier button and every building's upgrade button are copied from it. It
    /// is null until Make has run.
    /// </summary>
    private static GameObject upgradeButtonPrefab;
    /// <summary>
    /// Both holders hang under the Top anchor at (0, -250). Make sets them, and AddUpgradeButton
    /// and AddSpawnListener parent their objects to them.
    /// </summary>
    private static Transform upgradeButtons;
    private static Transform buildButtons;

    public static BottomPanel Make(GameUIPanel gui)
    {
        // The root stays inactive while it is filled and is switched on only at the end. In Unity,
        // the components added below therefore run their Awake and OnEnable only after every field
        // they read has been assigned.
        GameObject root = Child(GuiBase.PanelCenter.transform, "BottomPanel", Vector3.zero);
        root.SetActive(false);
        BottomPanel panel = root.AddComponent<BottomPanel>();
        gui.bottomPanel = panel;

        // The side vectors match the names: x is -1 or 1 for left or right, y is 1 or -1 for top
        // or bottom, and 0 means centred. Top is kept only locally, as the parent of the goal
        // panel and the button holders.
        panel.topLeftAnchor = Anchor(root, "TopLeft", new Vector2(-1, 1));
        panel.topRightAnchor = Anchor(root, "TopRight", new Vector2(1, 1));
        panel.bottomAnchor = Anchor(root, "Bottom", new Vector2(0, -1));
        panel.bottomLeftAnchor = Anchor(root, "BottomLeft", new Vector2(-1, -1));
        panel.bottomRightAnchor = Anchor(root, "BottomRight", new Vector2(1, -1));
        Transform top = Anchor(root, "Top", new Vector2(0, 1)).transform;

        // Each header sits 150 in from its corner and 30 down, with its resource row 40 below it.
        panel.headerPanelLeft = Child(panel.topLeftAnchor.transform, "HeaderLeft", new Vector3(150, -30)).transform;
        panel.headerPanelResourcesLeft = Child(panel.headerPanelLeft, "ResourcesLeft", new Vector3(0, -40)).transform;
        panel.headerPanelRight = Child(panel.topRightAnchor.transform, "HeaderRight", new Vector3(-150, -30)).transform;
        panel.headerPanelResourcesRight = Child(panel.headerPanelRight, "ResourcesRight", new Vector3(0, -40)).transform;
        Resource(panel.headerPanelResourcesRight, ResourceType.Wood, 0);
        Resource(panel.headerPanelResourcesRight, ResourceType.Crystal, -25);
        // The third row reads ResourceType.Energy, yet it is renamed Gold, kept as
        // ResourceListenerGold and starts disabled.
        panel.ResourceListenerGold = Resource(panel.headerPanelResourcesRight, ResourceType.Energy, -50);
        panel.ResourceListenerGold.name = "Gold";
        panel.ResourceListenerGold.enabled = false;

        panel.ExpBar = Child(panel.headerPanelLeft, "ExpBar", Vector3.zero).AddComponent<ExpProgressListener>();
        panel.ExpBar.label = panel.ExpBar.gameObject.AddComponent<UILabel>();
        panel.ExpBar.facePanel = Widget<UISprite>(panel.headerPanelLeft, "Face", new Vector3(-60, 0), "hero_face").transform;
        panel.Baker = root.AddComponent<Baker>();

        panel.goalPanel = Child(top, "GoalPanel", new Vector3(0, -120)).transform;
        panel.goalPanelLabel = Child(panel.goalPanel, "Goal", Vector3.zero).AddComponent<UILabel>();
        Widget<UISprite>(panel.goalPanel, "BackgroundGoalNgui", Vector3.zero, "BackgroundGoalNgui");
        Widget<UISprite>(panel.goalPanel, "Top", Vector3.zero, "goal_top");

        panel.bottomButtonPanel = Child(panel.bottomAnchor.transform, "CommonButtons", Vector3.zero).transform;
        panel.bottomButtonPanelLeft = Child(panel.bottomLeftAnchor.transform, "SpellButtons", Vector3.zero).transform;
        panel.bottomButtonPanelRight = Child(panel.bottomRightAnchor.transform, "UnitButtons", Vector3.zero).transform;
        panel.GuiBottomSprite = Widget<UISprite>(panel.bottomAnchor.transform, "GuiBottom", new Vector3(0, 0, -2), "hud_bottom").transform;
        panel.GuiBottomBackground = Widget<UISprite>(panel.bottomAnchor.transform, "GuiBottomBackground", Vector3.zero, "hud_background").transform;
        panel.GuiBottomBackground.gameObject.AddComponent<QualityFilterLossless>().MinQuality = Quality.Low;
        // Slot i passes i / 2 and i % 2 to GetButtonPosition, so the ten spell slots fill five
        // pairs and slot 7 gets (3, 1). The last argument is false here and true for units.
        for (int i = 0; i < 10; i++)
        {
            panel.spellPositions.Add(Slot(panel.bottomButtonPanelLeft, "SpellSlot" + i, panel.GetButtonPosition(i / 2, i % 2, false)));
        }
        // The eight unit slots follow the same scheme in four pairs, from slot 0 at (0, 0) to slot
        // 7 at (3, 1).
        for (int i = 0; i < 8; i++)
        {
            panel.unitPositions.Add(Slot(panel.bottomButtonPanelRight, "UnitSlot" + i, panel.GetButtonPosition(i / 2, i % 2, true)));
        }
        // The two common slots sit at x = -50 + 100 i, that is -50 and 50, both 70 up.
        for (int i = 0; i < 2; i++)
        {
            panel.commonPositions.Add(Slot(panel.bottomButtonPanel, "CommonSlot" + i, new Vector3(-50 + 100 * i, 70)));
        }

        // Build, equip and repair stand 80 apart at x -40, 40 and 120, each 180 above the bottom
        // anchor.
        panel.buttonBuild = Button(panel.bottomAnchor.transform, "BuildButton", new Vector3(-40, 180));
        panel.BuildShortCutPanel = Child(panel.buttonBuild.transform, "BuildShortCut", new Vector3(0, -20)).AddComponent<ShortCutObject>();
        panel.BuildShortCutPanel.label = panel.BuildShortCutPanel.gameObject.AddComponent<UILabel>();
        panel.equipButton = Button(panel.bottomAnchor.transform, "EquipButton", new Vector3(40, 180));
        panel.repairButton = Button(panel.bottomAnchor.transform, "RepairButton", new Vector3(120, 180));
        // The top-right row steps 50 leftward from -30: config, fullscreen, sound, and then the
        // share icon at -180.
        panel.ConfigButton = Button(panel.topRightAnchor.transform, "ConfigButton", new Vector3(-30, -30));
        panel.MaximizeMinimizeButton = Button(panel.topRightAnchor.transform, "FullscreenButton", new Vector3(-80, -30));
        Widget<UISprite>(panel.MaximizeMinimizeButton.transform, "BackgroundMinMax", Vector3.zero, "maximize");
        panel.SoundOnOffButton = Button(panel.topRightAnchor.transform, "SoundButton", new Vector3(-130, -30));
        panel.SoundOnOffButton.gameObject.AddComponent<UISprite>();
        Widget<UISprite>(panel.topRightAnchor.transform, "ShareIcon", new Vector3(-180, -30)).gameObject.AddComponent<SocialNetworkIcon>();

        upgradeButtons = Child(top, "UpgradeButtons", new Vector3(0, -250)).transform;
        buildButtons = Child(top, "BuildButtons", new Vector3(0, -250)).transform;
        // Spell buttons go to hero mode, build buttons to build mode and unit buttons to all
        // modes. The upgradeButtons holder is in none of the three lists.
        panel.showInHeroMode = new List<GameObject> { panel.bottomButtonPanelLeft.gameObject };
        panel.showInBuildMode = new List<GameObject> { buildButtons.gameObject };
        panel.showInAllModes = new List<GameObject> { panel.bottomButtonPanelRight.gameObject };
        panel.unitQueueLocation = Child(panel.bottomRightAnchor.transform, "UnitQueue", new Vector3(-420, 260)).transform;

        panel.AbilityButtonPrefab = AbilityButtonPrefab();
        panel.cinematicPrefab = CinematicPrefab();
        panel.unitQueuePrefab = UnitQueuePrefab();
        panel.MinimapPanelPrefab = EngineHost.NewPrefab("Minimap").AddComponent<MinimapPanel>();
        panel.MinimapPanelPrefab.gameObject.AddComponent<UISprite>().spriteName = "minimap";
        panel.equipmentScreenPrefab = EngineHost.NewPrefab("EquipmentScreen").AddComponent<EquipmentScreenSmall>();
        // The preference is read only here. Any value but Unity, an unset key included, picks the
        // NGUI form. The prefab must exist before the tier button below copies it.
        upgradeButtonPrefab = PlayerPrefs.GetString("UpgradeButtons") == "Unity" ? UnityUpgradeButtonPrefab() : UpgradeButtonPrefab();
        // The panel's own tier button, which the panel keeps hidden: the main building's upgrade
        // button stands among the buildings' buttons.
        panel.tierButton = NGUITools.AddChild(panel.bottomAnchor.gameObject, upgradeButtonPrefab).GetComponent<SmallUpgradeButtonVirtual>();
        panel.tierButton.name = "TierButton";

        // The menu hangs from PanelCenter rather than from the root, so it stays inactive after
        // the root is switched on.
        gui.ingameMenu = Child(GuiBase.PanelCenter.transform, "IngameMenu", Vector3.zero);
        gui.ingameMenu.AddComponent<UILabel>().text = "menu";
        gui.ingameMenu.SetActive(false);
        root.SetActive(true);
        return panel;
    }

    /// <summary>
    /// Gives the building its upgrade button, which follows the building's life from then on.
    /// </summary>
    public static SmallUpgradeButtonVirtual AddUpgradeButton(Building building)
    {
        // Both the holder and the prefab come from Make; before Make has run, both are null.
        SmallUpgradeButtonVirtual button = NGUITools.AddChild(upgradeButtons.gameObject, upgradeButtonPrefab).GetComponent<SmallUpgradeButtonVirtual>();
        // The spawn's x is cast to int, which drops the fraction toward zero. A spawn at 37.8
        // gives Upgrade plus the kind plus 37, and one at -3.7 gives -3.
        button.name = "Upgrade" + building.buildingKind + (int)building.Spawn.transform.position.x;
        // As the building's listener, the button receives the damage that Attackable.Hit reports
        // through listener.OnHit.
        building.listener = button;
        button.SetBuildingSpawn(building.Spawn, building);
        // Only a building still under construction has its state forwarded here. No other state is
        // passed on at this point.
        if (building.state == Building.State.Construction)
        {
            button.OnBuildingStateChanged(building.state);
        }
        // The handler follows the button's concrete type: the NGUI class's Activate, or else the
        // Unity class's. The cast throws InvalidCastException if the prefab held neither.
        SmallUpgradeButton ngui = button as SmallUpgradeButton;
        UIEventListener.Get(button.gameObject).onClick = ngui != null ? (UIEventListener.VoidDelegate)ngui.Activate : ((SmallUpgradeButtonUnity)button).Activate;
        button.SetInitialPosition();
        The.gameLogic.gui.ReorderUpgradebuttons();
        return button;
    }

    /// <summary>
    /// Gives an empty spawn of the local side its build buttons.
    /// </summary>
    public static void AddSpawnListener(BuildingSpawn spawn)
    {
        // x is six times the spawn's distance past a quarter of the map width. A spawn at that
        // quarter sits at 0, and one 10 units beyond it sits at 60. The name uses x cast to int,
        // as the upgrade buttons do.
        GameObject listener = Child(buildButtons, "Spawn" + (int)spawn.transform.position.x, new Vector3((spawn.transform.position.x - SkirmishMap.Width / 4) * 6, -60));
        listener.AddComponent<BuildingSpawnListener>().Setup(spawn);
    }

    private static GameObject Child(Transform parent, string name, Vector3 position)
    {
        var go = new GameObject(name);
        // With worldPositionStays false the object keeps its local values, so the localPosition
        // set next is measured from the parent.
        go.transform.SetParent(parent, false);
        go.transform.localPosition = position;
        return go;
    }

    private static T Widget<T>(Transform parent, string name, Vector3 position, string spriteName = null) where T : Component
    {
        T widget = Child(parent, name, position).AddComponent<T>();
        // The sprite name applies only when T is UISprite; other types ignore it. A UISprite made
        // without a name gets null.
        UISprite sprite = widget as UISprite;
        if (sprite != null)
        {
            sprite.spriteName = spriteName;
        }
        return widget;
    }

    private static UIAnchor Anchor(GameObject root, string name, Vector2 side)
    {
        UIAnchor anchor = Widget<UIAnchor>(root.transform, name, Vector3.zero);
        // The side is carried by the UIOptimizedAnchor on the same object. The UIAnchor itself
        // gets no settings here.
        anchor.gameObject.AddComponent<UIOptimizedAnchor>().side = side;
        return anchor;
    }

    private static ResourcesListenerXml Resource(Transform parent, ResourceType type, float y)
    {
        ResourcesListenerXml listener = Widget<ResourcesListenerXml>(parent, type.ToString(), new Vector3(0, y));
        listener.resource = type;
        listener.label = listener.gameObject.AddComponent<UILabel>();
        return listener;
    }

    private static SpellContainerUI Slot(Transform parent, string name, Vector3 position)
    {
        return Widget<SpellContainerUI>(parent, name, position);
    }

    private static UIButton Button(Transform parent, string name, Vector3 position)
    {
        UIButton button = Widget<UIButton>(parent, name, position);
        // The 40 by 40 collider with zero depth gives the button its hit area.
        button.gameObject.AddComponent<BoxCollider>().size = new Vector3(40, 40, 0);
        return button;
    }

    private static AbilityButtonXml AbilityButtonPrefab()
    {
        GameObject prefab = EngineHost.NewPrefab("AbilityButton");
        // The collider keeps its default size. AbilityButtonXml.ManualStart looks for this root
        // UILabel with GetComponentInChildren, which in Unity searches the object itself too.
        prefab.AddComponent<BoxCollider>();
        prefab.AddComponent<UILabel>();
        return prefab.AddComponent<AbilityButtonXml>();
    }

    private static Cinematic CinematicPrefab()
    {
        GameObject prefab = EngineHost.NewPrefab("Cinematic");
        Cinematic cinematic = prefab.AddComponent<Cinematic>();
        // Both lines use the cinematic_line sprite and start at the prefab's origin. The dialog's
        // face sprite sits on the dialog object itself, and its text on a child.
        cinematic.topLine = Widget<UISprite>(prefab.transform, "TopLine", Vector3.zero, "cinematic_line").transform;
        cinematic.bottomLine = Widget<UISprite>(prefab.transform, "BottomLine", Vector3.zero, "cinematic_line").transform;
        cinematic.dialog = Child(prefab.transform, "Dialog", Vector3.zero).AddComponent<SimpleDialog>();
        cinematic.dialog.face = cinematic.dialog.gameObject.AddComponent<UISprite>();
        cinematic.dialog.text = Widget<UILabel>(cinematic.dialog.transform, "DialogText", Vector3.zero);
        return cinematic;
    }

    private static GameObject UnitQueuePrefab()
    {
        GameObject prefab = EngineHost.NewPrefab("QueuedUnit");
        UnitQueueController item = prefab.AddComponent<UnitQueueController>();
        item.unitIcon = Widget<UISprite>(prefab.transform, "Icon", Vector3.zero);
        // Only the icon's height is set, to 32; its sprite name stays null.
        item.unitIcon.height = 32;
        return prefab;
    }

    // The NGUI form of the upgrade button, with the children and fields its Awake and its price
    // display look for.
    private static GameObject UpgradeButtonPrefab()
    {
        GameObject prefab = EngineHost.NewPrefab("UpgradeButton");
        // The collider is 56 by 56, larger than the 40 used by the panel's buttons.
        prefab.AddComponent<BoxCollider>().size = new Vector3(56, 56, 0);
        prefab.AddComponent<UIButton>();
        // Each part gets a sprite named upgrade_ plus the part, such as upgrade_Life. The parts
        // are added before the SmallUpgradeButton component.
        foreach (string part in new[] { "LoadingFill", "Life", "Image", "Border", "BorderBG" })
        {
            Widget<UISprite>(prefab.transform, part, Vector3.zero, "upgrade_" + part);
        }
        SmallUpgradeButton button = prefab.AddComponent<SmallUpgradeButton>();
        // Enqued, the Level child with its InfoLabel, and the localized UpgradeLabel are stored in
        // no field; they exist only as named children.
        Widget<UISprite>(prefab.transform, "Enqued", Vector3.zero, "enqued");
        button.EnquedIndicator = Widget<UISprite>(prefab.transform, "EnquedIndicator", Vector3.zero, "enqued_indicator").gameObject;
        GameObject level = Child(prefab.transform, "Level", Vector3.zero);
        Widget<XmlLabel>(level.transform, "InfoLabel", Vector3.zero);
        button.UpgradeLabel = Widget<XmlLabel>(prefab.transform, "LevelLabel", new Vector3(0, 30));
        Widget<UILabel>(prefab.transform, "UpgradeLabel", new Vector3(0, 50)).gameObject.AddComponent<UILocalize>();
        Transform price = Child(prefab.transform, "Price", new Vector3(0, -40)).transform;
        button.Wood = Child(price, "Wood", Vector3.zero);
        button.PriceWood = Widget<XmlLabel>(button.Wood.transform, "PriceWood", Vector3.zero);
        button.Crystal = Child(price, "Crystal", Vector3.zero);
        button.PriceCrystal = Widget<XmlLabel>(button.Crystal.transform, "PriceCrystal", Vector3.zero);
        button.Upgrade = Widget<UISprite>(prefab.transform, "Upgrade", Vector3.zero, "upgrade_arrow").gameObject;
        // The resources-left icon and label share y -70, with the label 20 to the right.
        button.ResleftIcon = Widget<XmlSprite>(prefab.transform, "ResleftIcon", new Vector3(0, -70));
        button.Resleft = Widget<XmlLabel>(prefab.transform, "Resleft", new Vector3(20, -70));
        return prefab;
    }

    // The Unity UI form of the upgrade button.
    private static GameObject UnityUpgradeButtonPrefab()
    {
        // Same names and layout as the NGUI form, but Image and Text take the place of the sprites
        // and labels the button stores. InfoLabel and UpgradeLabel keep the NGUI types in both
        // forms.
        GameObject prefab = EngineHost.NewPrefab("UpgradeButton");
        prefab.AddComponent<BoxCollider>().size = new Vector3(56, 56, 0);
        prefab.AddComponent<UIButton>();
        foreach (string part in new[] { "LoadingFill", "Life", "Image", "Border", "BorderBG" })
        {
            // Image takes its name through SetSpriteName, because Widget's spriteName argument
            // only reaches a UISprite.
            Widget<Image>(prefab.transform, part, Vector3.zero).SetSpriteName("upgrade_" + part);
        }
        SmallUpgradeButtonUnity button = prefab.AddComponent<SmallUpgradeButtonUnity>();
        Widget<Image>(prefab.transform, "Enqued", Vector3.zero).SetSpriteName("enqued");
        button.EnquedIndicator = Widget<Image>(prefab.transform, "EnquedIndicator", Vector3.zero).gameObject;
        GameObject level = Child(prefab.transform, "Level", Vector3.zero);
        Widget<XmlLabel>(level.transform, "InfoLabel", Vector3.zero);
        button.UpgradeLabelUnity = Widget<Text>(prefab.transform, "LevelLabel", new Vector3(0, 30));
        Widget<UILabel>(prefab.transform, "UpgradeLabel", new Vector3(0, 50)).gameObject.AddComponent<UILocalize>();
        Transform price = Child(prefab.transform, "Price", new Vector3(0, -40)).transform;
        button.Wood = Child(price, "Wood", Vector3.zero);
        button.PriceWoodUnity = Widget<Text>(button.Wood.transform, "PriceWood", Vector3.zero);
        button.Crystal = Child(price, "Crystal", Vector3.zero);
        button.PriceCrystalUnity = Widget<Text>(button.Crystal.transform, "PriceCrystal", Vector3.zero);
        // Here Upgrade is a bare child with no image, where the NGUI form gives it the
        // upgrade_arrow sprite.
        button.Upgrade = Child(prefab.transform, "Upgrade", Vector3.zero);
        button.ResleftIconUnity = Widget<Image>(prefab.transform, "ResleftIcon", new Vector3(0, -70));
        button.ResleftUnity = Widget<Text>(prefab.transform, "Resleft", new Vector3(20, -70));
        return prefab;
    }
}
