using UnityEngine;

/// <summary>
/// The GUI's root and its measures on the screen: the UI root with its centre panel, how many
/// pixels a UI unit takes (resizeKoef), and the share of the screen height under the HUD.
/// </summary>
public static class GuiBase
{
    public static UIRoot UIRoot2D;
    public static GameObject PanelCenter;
    public static float resizeKoef = 1;
    public static float mainCameraHeight;

    public static float screenWidth
    {
        get { return Screen.width; }
    }

    public static float screenHeight
    {
        get { return Screen.height; }
    }

    public static float ScreenWidthDiv2
    {
        get { return Screen.width / 2f; }
    }

    public static void CheckOrAddUIRoot()
    {
        if (UIRoot2D == null)
        {
            UIRoot2D = new GameObject("UI Root").AddComponent<UIRoot>();
            UIRoot2D.manualHeight = Screen.height;
            PanelCenter = new GameObject("PanelCenter");
            PanelCenter.transform.SetParent(UIRoot2D.transform, false);
        }
    }

    public static void SetGuiMatrix()
    {
        CheckOrAddUIRoot();
        resizeKoef = Screen.height / (float)UIRoot2D.manualHeight;
    }

    /// <summary>
    /// Measures the screen again and lays the HUD out for it: the bottom panel's layout.
    /// </summary>
    public static void ResizeScreen()
    {
        SetGuiMatrix();
        if (The.gameLogic != null && The.gameLogic.gui != null && The.gameLogic.gui.bottomPanel != null)
        {
            The.gameLogic.gui.bottomPanel.ResizeScreen();
        }
    }
}
