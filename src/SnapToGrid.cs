/*
 * Stores inspector settings, run in edit mode, for snapping objects to a grid: position and scale
 * steps, depth and Z conversion toggles, child snapping, and an atlas. SnapOnlyFirstChildren is
 * private and fixed to true.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SnapToGrid : MonoBehaviour
{
	public int step = 1; 
    public bool roundScale = true; 
    public float scaleStep = 0.5f; 

    public bool ConvertZToDepth;
    public bool WidgetDepthToPanelDepth;
    public bool FlushZ;
	public bool ReplaceComponents;

    public bool roundColliders;

    public bool snapChildren;
    private bool SnapOnlyFirstChildren = true;
    public int childrenStep = 1;

    public bool FlushDepth;
    public bool ConvertDepthToZ;   
    public bool AlwaysConvertDepthToZ;

    public bool GenerateDepth;
    public bool ReGenerateDepth;   
    public int ReGenerateDepthStart;

    public UIAtlas atlasForChildren;
    public bool OnlyLabels;

    public bool DepthPlus;
    public bool DepthMinus;


}
