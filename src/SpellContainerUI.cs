/*
 * Acts as a slot for one ability button: attaching moves the button to the slot, applies
 * localScale and marks it Occupied. Enabling or disabling the slot does the same to the attached
 * button.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SpellContainerUI : MonoBehaviour
{
    public Vector3 localScale = new Vector3(1, 1, 1);

    AbilityButtonXml abilityButton;

    /// <summary>
    /// Returns the first container in list order that is not Occupied, or null when all are
    /// occupied or the list is empty.
    /// </summary>
    public static SpellContainerUI GetUnoccupied(List<SpellContainerUI> containers)
    {
        var found = containers.Where(c => !c.Occupied).ToList();
        return found.Count > 0 ? found.First() : null;
    }

	public bool Occupied
	{
		get;
		private set;
	}

    public void AttachAbility(AbilityButtonXml _abilityButton)
    {
        abilityButton = _abilityButton;
        abilityButton.transform.localScale = new Vector3(localScale.x, localScale.y, localScale.z);
        abilityButton.transform.position = this.transform.position;
        Occupied = true;
    }

    private void OnDisable()
    {
        if (abilityButton != null)
        {
            abilityButton.enabled = false;
        }
    }

    private void OnEnable()
    {
        if (abilityButton != null)
        {
            abilityButton.enabled = true;
        }
    }
}
