/*
 * Drives a RectTransform's width from the from value to the to value as the UITweener factor
 * advances, rounding each step to whole pixels.
 */
using UnityEngine;

/// <summary>
/// Tween a widget's width.
/// </summary>

[RequireComponent(typeof(RectTransform))]
public class UnityTweenWidth : UITweener
{
    public float from = 100f;
    public float to = 100f;

    private RectTransform mWidget;

    public RectTransform cachedWidget
    {
        get
        {
            if (mWidget == null)
            {
                mWidget = GetComponent<RectTransform>();
            }
            return mWidget;
        }
    }
    public float width
    {
        get
        {
            return cachedWidget.sizeDelta.x;
        }
        set
        {
            UnityUIUtils.SetWidth(cachedWidget, value);
        }
    }
    /// <summary>
    /// For example, from 50 to 150 at factor 0.5 gives 100, and factor 0 keeps the start width.
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished) { UnityUIUtils.SetWidth(cachedWidget, Mathf.RoundToInt(from * (1f - factor) + to * factor)); }

    static public UnityTweenWidth Begin(RectTransform widget, float duration, int width)
    {
        UnityTweenWidth comp = UITweener.Begin<UnityTweenWidth>(widget.gameObject, duration);
        // The start width is taken from the widget's current sizeDelta.x, so the tween begins
        // where the widget already is, and a duration of zero or less jumps to the end at once.
        comp.from = widget.sizeDelta.x;
        comp.to = width;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
        }
        return comp;
    }
}
