using System;
using UnityEngine;

[Serializable]
public class nGui_GetSetLanguagePlayerPref : MonoBehaviour
{
	public GameObject localizationScriptObj;

	private string chosenLanguage = "toEnglish";

	public void Start()
	{
		// The fallback is the field's own value, so with no saved key the language is English, the
		// first of the language menu.
		chosenLanguage = PlayerPrefs.GetString("chosenLanguage", chosenLanguage);
		((Localization)localizationScriptObj.GetComponent(typeof(Localization))).currentLanguage = chosenLanguage + "Ngui";
	}

	public void Main()
	{
	}
}
