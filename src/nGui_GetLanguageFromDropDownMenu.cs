/*
 * Turns the popup's selected entry into a language key by its position in the item list, saves the
 * key in preferences and sets the Localization component's current language to the key plus
 * "Ngui".
 */
using System;
using UnityEngine;

[Serializable]
public class nGui_GetLanguageFromDropDownMenu : MonoBehaviour {
    public string chosenLanguage = "english";
    public GameObject popUpList, localizationScriptObj;
    private int numberSelection;

    public void OnLanguageChange() {
        // With duplicate items the last match wins. If nothing matches, the index from the
        // previous call, or 0 at first, is kept.
        for (int i = 0; i < ((UIPopupList) popUpList.GetComponent(typeof(UIPopupList))).items.Count; i++)
            if (((UIPopupList) popUpList.GetComponent(typeof(UIPopupList))).selection == ((UIPopupList) popUpList.GetComponent(typeof(UIPopupList))).items[i])
                numberSelection = i;

        // For example, index 2 gives "toSimplChinese" and a current language of
        // "toSimplChineseNgui". Indexes above 6 leave chosenLanguage unchanged.
        if (numberSelection == 0)
            chosenLanguage = "toEnglish";
        else if (numberSelection == 1)
            chosenLanguage = "toSpanish";
        else if (numberSelection == 2)
            chosenLanguage = "toSimplChinese";
        else if (numberSelection == 3)
            chosenLanguage = "toTradChinese";
        else if (numberSelection == 4)
            chosenLanguage = "toFrench";
        else if (numberSelection == 5)
            chosenLanguage = "toGerman";
        else if (numberSelection == 6)
            chosenLanguage = "toDutch";

        PlayerPrefs.SetString("chosenLanguage", chosenLanguage);
        ((Localization) localizationScriptObj.GetComponent(typeof(Localization))).currentLanguage = chosenLanguage + "Ngui";
        print(chosenLanguage);
    }
}
