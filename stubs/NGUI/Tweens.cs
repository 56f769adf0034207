// Stand-in for NGUI (Tasharen's UI kit): the tweens, which move a value of their object over the
// frames and then run their onFinished delegates.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseInOut,
        BounceIn
    }

    public enum Style
    {
        Once
    }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private float factor;

    void Update()
    {
        factor = duration > 0f ? factor + Time.deltaTime / duration : 1f;
        if (factor < 1f)
        {
            Sample(factor, false);
            return;
        }
        Sample(1f, true);
        enabled = false;
        EventDelegate.Execute(onFinished);
    }

    // Applies the value at that point of the tween (0 the start, 1 the end), eased by the method.
    public void Sample(float factor, bool isFinished)
    {
        float f = Mathf.Clamp01(factor);
        switch (method)
        {
            case Method.EaseInOut:
                f = 0.5f - 0.5f * Mathf.Cos(f * Mathf.PI);
                break;
            case Method.BounceIn:
                // Small hops that grow towards the end.
                f = f * f * Mathf.Abs(Mathf.Cos((1f - f) * 3.5f * Mathf.PI));
                break;
        }
        OnUpdate(f, isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    // Adds the tween to the object, or takes the one it has, and starts it from the beginning.
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        comp.duration = duration;
        comp.factor = 0f;
        comp.enabled = true;
        return comp;
    }
}

// A tween of one value of its object, from its value at the start to the one given.
public abstract class ValueTweener<V> : UITweener
{
    public V from;
    public V to;
    private readonly Func<V, V, float, V> lerp;

    protected ValueTweener(Func<V, V, float, V> lerp) { this.lerp = lerp; }

    protected abstract V value { get; set; }

    protected override void OnUpdate(float factor, bool isFinished) { value = lerp(from, to, factor); }

    protected static T Begin<T>(GameObject go, float duration, V to) where T : ValueTweener<V>
    {
        T comp = Begin<T>(go, duration);
        comp.from = comp.value;
        comp.to = to;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
        }
        return comp;
    }
}

public class TweenPosition : ValueTweener<Vector3>
{
    public TweenPosition() : base(Vector3.Lerp) { }

    protected override Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return Begin<TweenPosition>(go, duration, pos); }
}

public class TweenScale : ValueTweener<Vector3>
{
    public TweenScale() : base(Vector3.Lerp) { }

    protected override Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale) { return Begin<TweenScale>(go, duration, scale); }
}

// Colours the widget of its object; an object without a widget keeps its look.
public class TweenColor : ValueTweener<Color>
{
    public TweenColor() : base(Color.Lerp) { }

    protected override Color value
    {
        get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : Color.white; }
        set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = value; }
    }

    public static TweenColor Begin(GameObject go, float duration, Color color) { return Begin<TweenColor>(go, duration, color); }
}

public class TweenAlpha : ValueTweener<float>
{
    public TweenAlpha() : base(Mathf.Lerp) { }

    protected override float value
    {
        get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color.a : 1f; }
        set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color.a = value; }
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha) { return Begin<TweenAlpha>(go, duration, alpha); }
}

public class TweenWidth : ValueTweener<int>
{
    public TweenWidth() : base((a, b, f) => Mathf.RoundToInt(Mathf.Lerp(a, b, f))) { }

    protected override int value { get { return GetComponent<UIWidget>().width; } set { GetComponent<UIWidget>().width = value; } }

    public static TweenWidth Begin(UIWidget widget, float duration, int width) { return Begin<TweenWidth>(widget.gameObject, duration, width); }
}

public class TweenHeight : ValueTweener<int>
{
    public TweenHeight() : base((a, b, f) => Mathf.RoundToInt(Mathf.Lerp(a, b, f))) { }

    protected override int value { get { return GetComponent<UIWidget>().height; } set { GetComponent<UIWidget>().height = value; } }

    public static TweenHeight Begin(UIWidget widget, float duration, int height) { return Begin<TweenHeight>(widget.gameObject, duration, height); }
}
