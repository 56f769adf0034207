using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The objects that a quality level shows.
/// </summary>
[Serializable]
public class QualityLOD
{
    public List<GameObject> objects = new List<GameObject>();
}
