/*
 * Activates only the GameObjects listed for the current quality level, deactivating other listed
 * ones. Awake builds per-level sets and their union, then filters; CheckFilter can rerun later.
 */
using System.Collections.Generic;
using UnityEngine;

public class QualityGroup : MonoBehaviour
{
    public QualityLOD[] Qualities = new QualityLOD[(int) Quality.Max];

    HashSet<GameObject> AllObjects = new HashSet<GameObject>();

    HashSet<GameObject>[] groups = new HashSet<GameObject>[ (int) Quality.Max];

    void Awake()
    {
        for (int idx=0; idx < (int)Quality.Max; idx++)
        {
            groups[idx] = new HashSet<GameObject>();

            foreach (var go in Qualities[idx].objects)
            {
                AllObjects.Add(go);
                groups[idx].Add(go);
            }
        }

        CheckFilter();
    }

    public void CheckFilter()
    {
        var level = QualityDetection.GetLevel();
        // The level indexes groups directly, so it must be below Quality.Max.
        var list = groups[level];

        foreach (var go in AllObjects)
        {
            var active = list.Contains(go);
            // SetActive runs only on a state change.
            if (active != go.activeSelf)
                go.SetActive(active);
        }
    }
}
