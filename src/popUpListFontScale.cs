/*
 * Looks up the scene object that keeps the language settings and, if it finds one, sets this
 * object's UIPopupList text scale to its popUpSize.
 */
using System;
using UnityEngine;

[Serializable]
public class popUpListFontScale : MonoBehaviour
{
	public languageKeepThroughOut languageKeepThroughOutScript;
	
	// ===
	public virtual void  Start (){
		languageKeepThroughOutScript = (languageKeepThroughOut)FindObjectOfType(typeof(languageKeepThroughOut));
		
		// ===
		if (languageKeepThroughOutScript != null)
		((UIPopupList)GetComponent(typeof(UIPopupList))).textScale = languageKeepThroughOutScript.popUpSize;
	}

	public virtual void  Main (){
	}

}
