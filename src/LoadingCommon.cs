using System.Collections;
using UnityEngine;

/// <summary>
/// What the loading screens share: the progress of the scene being loaded.
/// </summary>
public class LoadingCommon : Script
{
    public UILabel progress;

    public void LoadingCommonManualStart()
    {
        GuiBase.SetGuiMatrix();
        progress.text = "0%";
    }

    /// <summary>
    /// Loads the scene in the background and shows how far it has come.
    /// </summary>
    public IEnumerator LoadLevelWithProgress(string scene)
    {
        Debug.Log("Loading " + scene);
        AsyncOperation loading = Application.LoadLevelAsync(scene);
        while (!loading.isDone)
        {
            progress.text = Mathf.RoundToInt(loading.progress * 100) + "%";
            yield return null;
        }
    }
}
