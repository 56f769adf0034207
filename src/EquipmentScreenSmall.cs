using System.Linq;
using UnityEngine;

/// <summary>
/// The HUD's small equipment screen: it shows one of the player's items, its description and its
/// level. A persistent screen is hidden when closed, another one destroyed.
/// </summary>
public class EquipmentScreenSmall : Script
{
    public bool persistent;
    public UILabel descriptionLabel;
    public UILabel levelLabel;
    internal Artifact artifact;

    void Awake()
    {
        if (descriptionLabel == null)
        {
            descriptionLabel = AddLabel("EquipmentDescription");
            levelLabel = AddLabel("EquipmentLevel");
        }
    }

    private UILabel AddLabel(string name)
    {
        var label = new GameObject(name).AddComponent<UILabel>();
        label.transform.SetParent(transform, false);
        return label;
    }

    public void ShowEquipment(Artifact artifact)
    {
        this.artifact = artifact;
        NGUITools.SetActive(gameObject, true);
        descriptionLabel.text = artifact.GetDescription() + "\n" + artifact.GetStatsDescription(Session.GetPlayer());
        artifact.SetLevelLabel(levelLabel, levelLabel.gameObject);
    }

    public void HideEquipment()
    {
        if (persistent)
        {
            NGUITools.SetActive(gameObject, false);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Closes the screen, or opens it on the item shown last, else on the player's first item.
    /// </summary>
    public void ToggleEquipment()
    {
        Artifact shown = artifact ?? Session.GetPlayer().artifacts.FirstOrDefault();
        if (gameObject.activeSelf)
        {
            HideEquipment();
        }
        else if (shown != null)
        {
            ShowEquipment(shown);
        }
    }
}
