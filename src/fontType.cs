/*
 * Each frame, copies this object's popup list text scale into the shared languageKeepThroughOut
 * object, then points the reference font's replacement at one of two fonts and resets the popup's
 * text scale based on the selected entry's text.
 */
using System;
using UnityEngine;

[Serializable]
public class fontType : MonoBehaviour {
    public GameObject fontWestern, fontChinese, fontReferenceObject;
    public languageKeepThroughOut languageKeepThroughOutScript;

    public void Awake() => languageKeepThroughOutScript = (languageKeepThroughOut) FindObjectOfType(typeof(languageKeepThroughOut));

    public void Update() {
        // This is read before the scale is set below, so the stored size lags a change of
        // selection by one frame.
        languageKeepThroughOutScript.popUpSize = ((UIPopupList) GetComponent(typeof(UIPopupList))).textScale;
        
        if (((UIPopupList) GetComponent(typeof(UIPopupList))).selection.Contains("hine") || ((UIPopupList) GetComponent(typeof(UIPopupList))).selection.Contains("apane")) {
            ((UIFont) fontReferenceObject.GetComponent(typeof(UIFont))).replacement = (UIFont) fontChinese.GetComponent(typeof(UIFont));
            ((UIPopupList) GetComponent(typeof(UIPopupList))).textScale = 0.8f;
        } else {
            ((UIFont) fontReferenceObject.GetComponent(typeof(UIFont))).replacement = (UIFont) fontWestern.GetComponent(typeof(UIFont));
            ((UIPopupList) GetComponent(typeof(UIPopupList))).textScale = 0.4f;
        }
    }
}
