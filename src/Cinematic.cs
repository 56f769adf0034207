using UnityEngine;

/// <summary>
/// The cinematic overlay of a scripted scene: black lines above and below the field, and the
/// dialog panel in which a character speaks.
/// </summary>
public class Cinematic : Script
{
    public bool cinematicEnabled;
    public Transform topLine;
    public Transform bottomLine;
    public SimpleDialog dialog;
    private bool fastForward;
    private int unskippable;

    public SimpleDialog GetDialogPanel()
    {
        return dialog;
    }

    public void CancelFastForward(bool cancel)
    {
        fastForward = !cancel && fastForward;
    }

    /// <summary>
    /// Puts the lines at the screen's top and bottom edges.
    /// </summary>
    public void ResizeLines()
    {
        float half = GuiBase.screenHeight / (2 * GuiBase.resizeKoef);
        topLine.localPosition = new Vector3(0, half, 0);
        bottomLine.localPosition = new Vector3(0, -half, 0);
    }

    public void AddCinematicLines(bool instant, float time)
    {
        cinematicEnabled = true;
        NGUITools.SetActive(gameObject, true);
        ResizeLines();
        TweenScale.Begin(gameObject, instant ? 0 : time, Vector3.one).from = new Vector3(1, 0, 1);
    }

    public void RemoveCinematicLines()
    {
        cinematicEnabled = false;
        NGUITools.SetActive(gameObject, false);
    }

    /// <summary>
    /// Skips the scene fast, except for the next lines that must be seen, after the delay.
    /// </summary>
    public void SkipCinematicsWithTimeout(int unskipAfter, float delay)
    {
        unskippable = unskipAfter;
        Invoke("StartFastForward", delay);
    }

    void StartFastForward()
    {
        fastForward = unskippable <= 0;
    }
}

/// <summary>
/// What a character says in a dialog: who speaks (the face) and the text.
/// </summary>
public class DialogConfig
{
    public string Face;
    public string Text;
}

/// <summary>
/// The dialog panel: a face and a text.
/// </summary>
public class SimpleDialog : Script
{
    public UISprite face;
    public UILabel text;

    public SimpleDialog Configure(DialogConfig config)
    {
        face.spriteName = config.Face;
        text.text = config.Text;
        return this;
    }
}
