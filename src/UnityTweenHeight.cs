/*
 * Animates a RectTransform's height between from and to under UITweener timing, writing
 * whole-pixel values through UnityUIUtils.SetHeight.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class UnityTweenHeight : UITweener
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
    public float height
    {
        get
        {
            return cachedWidget.sizeDelta.y;
        }
        set
        {
            UnityUIUtils.SetHeight(cachedWidget, value);
        }
    }
    protected override void OnUpdate(float factor, bool isFinished)
    {
        // A linear blend rounded to an int: from 100 to 200 at factor 0.25 gives 125.
        UnityUIUtils.SetHeight(cachedWidget, Mathf.RoundToInt(from * (1f - factor) + to * factor));
    }

    static public UnityTweenHeight Begin(RectTransform widget, float duration, int height)
    {
        UnityTweenHeight comp = UITweener.Begin<UnityTweenHeight>(widget.gameObject, duration);
        comp.from = widget.sizeDelta.y;
        comp.to = height;
        // A zero or negative duration samples the end value at once, so the height jumps straight
        // to the target.
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
        }
        return comp;
    }
}
