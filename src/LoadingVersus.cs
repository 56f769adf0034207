/*
 * Drives a versus loading screen: Start registers prefabs, runs the shared setup and gives
 * StartLoading to the versus screen as its play callback, so the Session scene loads only when
 * that screen calls it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class LoadingVersus : LoadingCommon
{
    public List<PrefabConfig> prefabConfig;
    public UILabel tooltip;
    public VersusScreen versusScreen;

    private long initialProgress;

    private void Start()
    {
        PrefabLibrary.Add(prefabConfig);
        LoadingCommonManualStart();

        // Only null is caught here; an empty name gets past this check and is then only logged by
        // StartLoading.
        if (Session.SceneToLoad == null)
        {
            Debug.Log("No scene to load!");
            Session.LoadScene("MainMenu", false, null);
            return;
        }

        versusScreen.SetPlay(StartLoading);

        versusScreen.PrepareAnimation();

        if (Session.ShowHints)
        {
            string countStr = Localization.Get("tooltipCount");
            int count;
            if (Int32.TryParse(countStr, out count))
            {
                // Integer Range excludes its maximum, so a count of 5 picks tooltip1 to tooltip5.
                string tipStr =
                    Localization.Get("tipOfTheDay") + " " +
                    Localization.Get("tooltip" + UnityEngine.Random.Range(1, count + 1));

                tooltip.text = tipStr;
            }
            else
            {
                NGUITools.SetActive(tooltip.gameObject, false);
            }
        }
        else
        {
            NGUITools.SetActive(tooltip.gameObject, false);
        }
    }

    public void StartLoading()
    {
        if (!string.IsNullOrEmpty(Session.SceneToLoad))
        {
            StartCoroutine(LoadLevelWithProgress(Session.SceneToLoad));
        }
        else
        {
            Debug.Log("Nothing to load. Go to main screen? " + Session.SceneToLoad);
        }
    }

    public void LoadScene(string scene)
    {
        // Stops any load already running so that only one coroutine loads a scene.
        StopAllCoroutines();
        StartCoroutine(LoadLevelWithProgress(scene));
    }

    private void OnGUI()
    {
        GuiBase.SetGuiMatrix();
        // Errors print only while this loading scene is still the loaded level.
        if (Application.loadedLevelName == "LoadingVersus")
        {
            Session.PrintErrors();
        }
    }
}
