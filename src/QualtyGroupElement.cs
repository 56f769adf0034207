/*
 * Holds a GameObject with an inclusive quality range and tests levels against it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class QualtyGroupElement
{
    public GameObject Object;
    public Quality MinQuality;
    /// <summary>
    /// Default is the top level below Max.
    /// </summary>
    public Quality MaxQuality = Quality.Max - 1;

    public bool FitQuality(Quality current)
    {
        return current >= MinQuality && current <= MaxQuality;
    }
}
