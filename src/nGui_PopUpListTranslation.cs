/*
 * Translates each entry of listInput in place through LocalizationGeneral, keeping the original
 * entry when the translation comes back empty. After one frame it shows the first entry on Label
 * and gives the list to the popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class nGui_PopUpListTranslation : MonoBehaviour
{
	public GameObject Label;
	public List<string> listInput;

	private LocalizationGeneral LocalizationGeneralScript;

	public IEnumerator Start()
	{
		LocalizationGeneralScript = (LocalizationGeneral)FindObjectOfType(typeof(LocalizationGeneral));
		int i = 0;
		while (i < listInput.Count)
		{
			LocalizationGeneralScript.inputNameGuiFileLos = listInput[i];
			LocalizationGeneralScript.guiScriptStringTranslations();
			if (LocalizationGeneralScript.outputNameGuiFileLos != string.Empty)
			{
				listInput[i] = LocalizationGeneralScript.outputNameGuiFileLos;
			}
			i++;
		}
		// An empty list has nothing to push to the label or the popup.
		if (listInput.Count > 0)
		{
			yield return null;
			((UILabel)Label.GetComponent(typeof(UILabel))).text = listInput[0];
			((UIPopupList)GetComponent(typeof(UIPopupList))).items = listInput;
		}
	}

	public void Main()
	{
	}
}
