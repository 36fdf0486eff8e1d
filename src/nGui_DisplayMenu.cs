/*
 * Drives the display pop-up, whose checkboxes choose which skeletal, muscle and skin objects are
 * shown. Opening it (OnEnable, then startUp) fades the panel in, pauses the hub's scripts,
 * snapshots every checkbox state and lays out the visible rows. Apply runs applyDisplaySettings,
 * which pushes the choices to ShowHideObjects and the skin renderers, clears selections and
 * closes. Exit instead restores the snapshot before closing. Both paths end in exitDisplayPopUp,
 * which fades the panel out and calls the hub's enableScriptsDuringPopUps.
 */
using Boo.Lang.Runtime;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class nGui_DisplayMenu : MonoBehaviour
{
	public string ____________GUI;
	public GameObject displayPopUpRoot;
	public GameObject applyButton;
	public GameObject exitButton;
	public GameObject loadingGUI;
	public string ______________________________________;
	public string ____________BUTTON01;
	public GameObject SkeletalMainCheckbox;
	public string ________________________________________;
	public string ____________BUTTON02;
	public GameObject musclesSubButtonsRoot;
	public string ____________BUTTON02CHECKBOXES;
	public GameObject MuscleMainCheckbox;
	public GameObject MuscleSuperficialCheckbox;
	public GameObject MuscleDeepCheckbox;
	public GameObject MuscleDeep02Checkbox;
	public string __________________________________________;
	public string ____________BUTTON03;
	public GameObject SkinSubButtonsRoot;
	public string ____________BUTTON03CHECKBOXES;
	public GameObject SkinMainCheckbox;
	public GameObject SkinFullCheckbox;
	public GameObject SkinHalfCheckbox;
	public GameObject SkinTransCheckbox;
	public string ____________________________________________;
	public string ____________OTHER;
	public GameObject loadingScrn;
	/// <summary>
	/// Rows of the pop-up in top-to-bottom order; each needs a UICheckbox, and both moveButtons and
	/// the saved snapshot index this array by position.
	/// </summary>
	public GameObject[] allButtonsAndSubButtons;
	public string ____________SKIN3DOBjects;
	public GameObject skinFull;
	public GameObject skinHalf;
	public Material normalSkinMaterial;
	public Material transSkinMaterial;
	public string _____________________;
	
	private nGui_PanelEffects nGui_PanelEffectsScript;
	
	private ShowHideObjects ShowHideObjectsScript;
	
	private generalHub generalHubScript;
	
	private nGui_HubMenu nGui_HubMenuScript;
	
	private SelectionOfObjects SelectionOfObjectsScript;
	
	/// <summary>
	/// Checkbox states captured by startUp, one per allButtonsAndSubButtons entry in the same
	/// order, so exitDontSaveChanges can put them back.
	/// </summary>
	public bool[] saveCurrentSetting;
	
	/// <summary>
	/// Height of one row, measured from the first row's widget bounds in startUp; it stays zero
	/// until then.
	/// </summary>
	private float totalSizeY;
	
	public virtual void Awake(){
		generalHubScript = (generalHub)FindObjectOfType(typeof(generalHub));
		nGui_PanelEffectsScript = (nGui_PanelEffects)FindObjectOfType(typeof(nGui_PanelEffects));
		ShowHideObjectsScript = (ShowHideObjects)FindObjectOfType(typeof(ShowHideObjects));
		nGui_HubMenuScript = (nGui_HubMenu)FindObjectOfType(typeof(nGui_HubMenu));
		SelectionOfObjectsScript = (SelectionOfObjects)FindObjectOfType(typeof(SelectionOfObjects));
		UIEventListener.Get(applyButton).onClick = delegate(GameObject button)
		{
		this.applyButtonFunction();
		};
		UIEventListener.Get(exitButton).onClick = delegate(GameObject button)
		{
		this.exitDontSaveChanges();
		};
		UIEventListener.Get(SkeletalMainCheckbox).onClick = delegate(GameObject button)
		{
		this.showHideSkeletal();
		};
		UIEventListener.Get(MuscleMainCheckbox).onClick = delegate(GameObject button)
		{
		this.showHideMuscles();
		};
		UIEventListener.Get(SkinMainCheckbox).onClick = delegate(GameObject button)
		{
		this.showHideSkin();
		};
		// At load, reset every checkbox to its start state and then apply that state to the scene
		// once.
		for (int i = 0; i < allButtonsAndSubButtons.Length; i++)
		{
			allButtonsAndSubButtons[i].GetComponent<UICheckbox>().isChecked = allButtonsAndSubButtons[i].GetComponent<UICheckbox>().startsChecked;
		}
		StartCoroutine(applyDisplaySettings());
	}
	
	public virtual void applyButtonFunction(){
		StartCoroutine(applyDisplaySettings());
	}
	
	public virtual void showHideSkeletal(){
	}
	
	public virtual void showHideMuscles(){
		if (MuscleMainCheckbox.GetComponent<UICheckbox>().isChecked)
		{
			NGUITools.SetActive(musclesSubButtonsRoot, true);
		}
		else
		{
			NGUITools.SetActive(musclesSubButtonsRoot, false);
		}
		moveButtons();
	}
	
	public virtual void showHideSkin(){
		if (SkinMainCheckbox.GetComponent<UICheckbox>().isChecked)
		{
			NGUITools.SetActive(SkinSubButtonsRoot, true);
		}
		else
		{
			NGUITools.SetActive(SkinSubButtonsRoot, false);
		}
		moveButtons();
	}
	
	public virtual void moveButtons(){
		int activeRows = 0;
		for (int i = 0; i < allButtonsAndSubButtons.Length; i++)
		{
			// Inactive rows, such as a collapsed group's sub-options, are skipped, so the rows
			// below close the gap.
			if (allButtonsAndSubButtons[i].active)
			{
				// Example: with totalSizeY 40 and rows 0, 1 and 3 active, they land at y 0, -40
				// and -80.
				float y = -(totalSizeY * activeRows);
				Vector3 position = allButtonsAndSubButtons[i].transform.localPosition;
				position.y = y;
				allButtonsAndSubButtons[i].transform.localPosition = position;
				activeRows++;
			}
		}
	}
	
	public virtual void OnEnable(){
		StartCoroutine(startUp());
	}
	
	public virtual IEnumerator startUp(){
		// The rest of the setup runs one frame after the pop-up is enabled.
		yield return null;
		nGui_PanelEffectsScript.panelInput = displayPopUpRoot;
		nGui_PanelEffectsScript.StartCoroutine(nGui_PanelEffectsScript.blendIn());
		if (!SkinMainCheckbox.GetComponent<UICheckbox>().isChecked)
		{
			NGUITools.SetActive(SkinSubButtonsRoot, false);
		}
		generalHubScript.disableScriptsDuringPopUps();
		// Rebuilt from empty on each open and grown by one element per row, so the snapshot has
		// the same length and order as allButtonsAndSubButtons.
		saveCurrentSetting = new bool[]{};
		for (int i = 0; i < allButtonsAndSubButtons.Length; i++)
		{
			saveCurrentSetting = (bool[])RuntimeServices.AddArrays(typeof(bool), saveCurrentSetting, new bool[1]{allButtonsAndSubButtons[i].GetComponent<UICheckbox>().isChecked});
		}
		// Extents are half-sizes, so doubling gives the first row's full height, which is used as
		// the spacing for every row.
		totalSizeY = NGUIMath.CalculateRelativeWidgetBounds(allButtonsAndSubButtons[0].transform).extents.y * 2;
		moveButtons();
	}
	
	public virtual IEnumerator applyDisplaySettings(){
		// loadingGUI is optional; the null checks let the coroutine run without it.
		if (loadingGUI != null)
		{
			NGUITools.SetActive(loadingGUI, true);
		}
		// Two frames pass before apply, so the loading GUI activated above gets drawn first.
		yield return null;
		yield return null;
		yield return StartCoroutine("apply");
		SelectionOfObjectsScript.clearSelections();
		exitDisplayPopUp();
		if (loadingGUI != null)
		{
			NGUITools.SetActive(loadingGUI, false);
		}
	}
	
	public virtual void apply(){
		if (SkeletalMainCheckbox.GetComponent<UICheckbox>().isChecked)
		{
			// Group 0 of ShowHideObjects is shown or hidden as a whole by the skeletal checkbox.
			ShowHideObjectsScript.parentNr = 0;
			ShowHideObjectsScript.showChildrenOfParentNr();
		}
		else
		{
			ShowHideObjectsScript.parentNr = 0;
			ShowHideObjectsScript.hideChildrenOfParentNr();
		}
		if (MuscleMainCheckbox.GetComponent<UICheckbox>().isChecked)
		{
			// Only the first checked muscle option in this order takes effect; if none is checked,
			// the muscles are left as they were.
			if (MuscleSuperficialCheckbox.GetComponent<UICheckbox>().isChecked)
			{
				ShowHideObjectsScript.parentNr = 1;
				ShowHideObjectsScript.showChildrenOfParentNr();
			}
			else if (MuscleDeepCheckbox.GetComponent<UICheckbox>().isChecked)
			{
				ShowHideObjectsScript.specificParentShowLVL02TagObject();
			}
			else if (MuscleDeep02Checkbox.GetComponent<UICheckbox>().isChecked)
			{
				ShowHideObjectsScript.specificParentShowLVL03TagObject();
			}
		}
		else
		{
			ShowHideObjectsScript.parentNr = 1;
			ShowHideObjectsScript.hideChildrenOfParentNr();
		}
		if (SkinMainCheckbox.GetComponent<UICheckbox>().isChecked)
		{
			// Same first-checked-wins rule. Full and transparent both use skinFull and differ only
			// by material, while half switches to skinHalf.
			if (SkinFullCheckbox.GetComponent<UICheckbox>().isChecked)
			{
				skinFull.renderer.enabled = true;
				skinHalf.renderer.enabled = false;
				skinFull.renderer.material = normalSkinMaterial;
			}
			else if (SkinHalfCheckbox.GetComponent<UICheckbox>().isChecked)
			{
				skinHalf.renderer.enabled = true;
				skinFull.renderer.enabled = false;
			}
			else if (SkinTransCheckbox.GetComponent<UICheckbox>().isChecked)
			{
				skinFull.renderer.enabled = true;
				skinHalf.renderer.enabled = false;
				skinFull.renderer.material = transSkinMaterial;
			}
		}
		else
		{
			if (skinHalf.renderer.enabled)
			{
				skinHalf.renderer.enabled = false;
			}
			if (skinFull.renderer.enabled)
			{
				skinFull.renderer.enabled = false;
			}
		}
	}
	
	public virtual void exitDisplayPopUp(){
		NGUITools.SetActive(loadingScrn, true);
		// Disabling here means the next open runs OnEnable, and with it startUp, again.
		enabled = false;
		nGui_PanelEffectsScript.panelInput = displayPopUpRoot;
		nGui_PanelEffectsScript.StartCoroutine(nGui_PanelEffectsScript.blendOut());
		NGUITools.SetActive(loadingScrn, false);
		// Pairs with disableScriptsDuringPopUps in startUp.
		generalHubScript.enableScriptsDuringPopUps();
	}
	
	public virtual void exitDontSaveChanges(){
		// Relies on saveCurrentSetting from the last startUp, which must hold at least one entry
		// per row.
		for (int i = 0; i < allButtonsAndSubButtons.Length; i++)
		{
			allButtonsAndSubButtons[i].GetComponent<UICheckbox>().isChecked = saveCurrentSetting[i];
		}
		// Re-syncs the sub-option groups and the row layout with the restored states; nothing is
		// pushed to the scene, because apply is not called.
		showHideSkin();
		showHideMuscles();
		exitDisplayPopUp();
		// Unlike the apply path, this one returns to the hub menu.
		nGui_HubMenuScript.enabled = true;
	}
}
