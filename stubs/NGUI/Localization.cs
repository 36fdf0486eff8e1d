// Stand-in written for this project: NGUI's Localization, the language holder that the app's
// scripts read and set (currentLanguage). Asking for a language it doesn't have keeps the
// current one; until one is set, the current language is the first of its languages.
using System;
using UnityEngine;

public class Localization : MonoBehaviour
{
	public string[] languages;

	private string mLanguage;

	public string currentLanguage
	{
		get
		{
			if (mLanguage == null && languages != null && languages.Length > 0) return languages[0];
			return mLanguage;
		}
		set
		{
			if (languages != null && Array.IndexOf(languages, value) >= 0) mLanguage = value;
		}
	}
}
