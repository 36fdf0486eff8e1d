/*
 * Survives scene loads and, each frame, copies the current language from the Localization
 * component on the same object into preferences and into any LocalizationGeneral in the scene.
 * useLatinNames flips a flag and saves it.
 */
using System;
using UnityEngine;

[Serializable]
public class languageKeepThroughOut : MonoBehaviour {
    public string language = "selected language";
    public LocalizationGeneral LocalizationGeneralScript;
    public bool useLatin;
    public float popUpSize = 0.5f;

    public void Awake() => DontDestroyOnLoad(gameObject);

    public void Update() {
        // The search runs every frame, so a LocalizationGeneral in a newly loaded scene is picked
        // up. The result is null when none exists.
        LocalizationGeneralScript = (LocalizationGeneral) FindObjectOfType(typeof(LocalizationGeneral));
        language = ((Localization) GetComponent(typeof(Localization))).currentLanguage;
        PlayerPrefs.SetString("language", language);
        
        if (LocalizationGeneralScript != null)
            LocalizationGeneralScript.currentLanguageFileName = language;
    }

    public void useLatinNames() {
        string latinString = null;
        useLatin = !useLatin;

        if (useLatin)
            latinString = "useLatin";
        else
            latinString = "no";

        print(latinString);
        PlayerPrefs.SetString("latin", latinString);
    }
}
