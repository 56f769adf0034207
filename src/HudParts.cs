using UnityEngine;

/// <summary>
/// The hero's experience bar, with the hero's face beside it.
/// </summary>
public class ExpProgressListener : Script
{
    public Transform facePanel;
    public UILabel label;

    public void Show(int level, float progress)
    {
        label.text = "Level " + level + ", " + Mathf.RoundToInt(progress * 100) + "%";
    }
}

/// <summary>
/// Puts the HUD's still widgets together into one to draw. The text renderer draws each widget
/// itself, so the baked state is only kept.
/// </summary>
public class Baker : Script
{
    public bool baked;

    public void ManualStart()
    {
        baked = false;
    }

    public void Bake()
    {
        baked = true;
    }
}

/// <summary>
/// Shows how much of a resource the local side has.
/// </summary>
public class ResourcesListenerXml : Script
{
    public ResourceType resource;
    public UILabel label;

    void Update()
    {
        if (The.Players != null && The.Players.Local != null)
        {
            label.text = resource + " " + The.Players.Local.Resources[resource];
        }
    }
}

/// <summary>
/// Shows the key that does an action (cInput's binding of the action's name).
/// </summary>
public class ShortCutObject : Script
{
    public UILabel label;
    private string action;

    public void SetKey(string actionName)
    {
        action = actionName;
    }

    public void Sync(bool shown)
    {
        label.text = "[" + cInput.GetText(action) + "]";
        NGUITools.SetActive(gameObject, shown);
    }
}
