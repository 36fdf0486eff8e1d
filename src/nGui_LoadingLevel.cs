/*
 * Starts loading the named scene asynchronously at start. The coroutine stores the load's progress
 * each frame, and Update shows that progress on a slider and as a percentage label.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class nGui_LoadingLevel : MonoBehaviour {
    public GameObject progressBar, percentageLabel;
    public string levelToLoad = "mainScene";
    private float progress, progressDisplay;

    public IEnumerator Start() {
        yield return StartCoroutine(LoadLevelWithProgress(levelToLoad));
    }

    public void Update() {
        // For example, a progress of 0.45 gives a slider value of 0.45 and label text "45.0".
        progressDisplay = progress * 100;
        ((UISlider) progressBar.GetComponent(typeof(UISlider))).sliderValue = progress;
        ((UILabel) percentageLabel.GetComponent(typeof(UILabel))).text = progressDisplay.ToString("F1");
    }

    public IEnumerator LoadLevelWithProgress(string levelToLoad) {
        AsyncOperation async = Application.LoadLevelAsync(levelToLoad);
        
        while(!async.isDone) {
            progress = async.progress;
            yield return null;
        }
    }
}
