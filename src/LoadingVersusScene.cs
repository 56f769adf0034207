/*
 * Builds the loading-versus screen in code. It loads the game's texts from Localization.csv beside
 * the executable and makes sure a UI root exists. It then hangs a LoadingVersus object under the
 * centre panel and wires up its prefab list, its tip and progress labels, and a versus screen with
 * two hero pictures. MatchPrefabs.Get builds the match prefabs only on its first call, so later
 * calls reuse them.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// What the loading scene holds: the loading screen with its tip, its progress and the versus
/// screen, and the prefabs of the match it registers. The game's texts are loaded here.
/// </summary>
public static class LoadingVersusScene
{
    public const string Name = "LoadingVersus";

    public static void MakeScene()
    {
        // Texts load before any object is made; File.ReadAllText throws if the file is absent, and
        // then no part of the scene is built.
        Localization.Load(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Localization.csv")));
        GuiBase.CheckOrAddUIRoot();
        var root = new GameObject(Name);
        root.transform.SetParent(GuiBase.PanelCenter.transform, false);
        LoadingVersus loading = root.AddComponent<LoadingVersus>();
        loading.prefabConfig = MatchPrefabs.Get();
        loading.tooltip = Label(root.transform, "Tip", new Vector3(0, -300));
        loading.progress = Label(root.transform, "Progress", new Vector3(0, -340));
        loading.versusScreen = new GameObject("Versus").AddComponent<VersusScreen>();
        loading.versusScreen.transform.SetParent(root.transform, false);
        // The two hero pictures sit 600 units to either side of the versus screen's centre,
        // mirrored.
        loading.versusScreen.left = Picture(loading.versusScreen.transform, "LeftHero", new Vector3(-600, 0));
        loading.versusScreen.right = Picture(loading.versusScreen.transform, "RightHero", new Vector3(600, 0));
    }

    private static UILabel Label(Transform parent, string name, Vector3 position)
    {
        var label = new GameObject(name).AddComponent<UILabel>();
        label.transform.SetParent(parent, false);
        label.transform.localPosition = position;
        return label;
    }

    private static UISprite Picture(Transform parent, string name, Vector3 position)
    {
        var picture = new GameObject(name).AddComponent<UISprite>();
        picture.transform.SetParent(parent, false);
        picture.transform.localPosition = position;
        return picture;
    }
}
