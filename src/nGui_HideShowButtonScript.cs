/*
 * Wires hideButton's click to the ShowHideObjects object found at wake, and swaps which icon and
 * label pair is shown according to the button's checkbox state. HideShowButton separately switches
 * the button itself on or off.
 */
using System;
using UnityEngine;

[Serializable]
public class nGui_HideShowButtonScript : MonoBehaviour {
    public GameObject hideButton, hideIcon, hideLabel, unHideIcon, unHideLabel;
    private ShowHideObjects ShowHideObjectsScript;

    public void Awake() {
        ShowHideObjectsScript = (ShowHideObjects) FindObjectOfType(typeof(ShowHideObjects));
        UIEventListener.Get(hideButton).onClick = delegate { HideUnhideFunc(); };
    }

    public void HideUnhide() {
        // When checked, the unhide icon and label are shown and the hide pair is hidden; when
        // unchecked, the reverse happens.
        if (((UICheckbox) hideButton.GetComponent(typeof(UICheckbox))).isChecked) {
            hideLabel.active = false;
            hideIcon.active = false;
            unHideLabel.active = true;
            unHideIcon.active = true;
        } else {
            hideLabel.active = true;
            hideIcon.active = true;
            unHideLabel.active = false;
            unHideIcon.active = false;
        }
    }

    public void HideShowButton() {
        if (hideButton.active)
            NGUITools.SetActive(hideButton, false);
        else
            NGUITools.SetActive(hideButton, true);
    }

    public void HideUnhideFunc() => ShowHideObjectsScript.hideUnhideSelected();
}
