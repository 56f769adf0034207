/*
 * Unity component that holds a public list of PrefabConfig entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefabConfigList : MonoBehaviour
{
    public List<PrefabConfig> PrefabConfigs;
}
