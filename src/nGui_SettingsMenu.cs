/*
 * Settings popup that switches shared and per-object textures between easy and realistic sets, and
 * shaders between low and high quality. Awake wires the exit and apply buttons, resets the
 * checkboxes to their start state and runs applySettings once. Start takes the hub menu, selection
 * script and object list from generalHub. Each enable blends the menu in and disables other
 * scripts. Applying blends the menu out, re-enables those scripts and disables this component.
 * Exiting blends the menu out, disables this component and re-enables the hub menu.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class nGui_SettingsMenu : MonoBehaviour {
	public string ____________INPUT;
	public GameObject settingsMenuRoot;
	public GameObject exitButton;
	public GameObject applyButton;
	
	public GameObject checkBoxEasy;
	public GameObject checkBoxRealistic;
	public GameObject checkBoxlowQuality;
	public GameObject checkBoxHighQuality;
	public GameObject loadingGUI;
	
	public GameObject[] allCheckBoxes;
	
	public string ____________MATERIALS;
	public Material muscleMaterial;
	public Material bonesMaterial;
	public Material skinMaterial;
	
	public string ____________HighQualityMATERIALS;
	public Material highQualityMaterial;
	public Material lowQualityMaterial;
	
	public string ____________Textures;
	public Texture2D muscleEasyTexture;
	public Texture2D muscleRealisticTexture;
	public Texture2D bonesEasyTexture;
	public Texture2D bonesRealisticTexture;
	
	private nGui_PanelEffects nGui_PanelEffectsScript;
	private generalHub generalHubScript;
	private nGui_HubMenu nGui_HubMenuScript;
	private SelectionOfObjects SelectionOfObjectsScript;
	
	public bool getObjectsFromGeneralHub = true;	
	public List<GameObject> allObjects;
	
	public virtual void  Awake (){
		generalHubScript = (generalHub) FindObjectOfType (typeof(generalHub));
		nGui_PanelEffectsScript = (nGui_PanelEffects) FindObjectOfType (typeof(nGui_PanelEffects));
		
		UIEventListener.Get(exitButton).onClick = delegate(GameObject go) { exitSettingsMenu(); };
		UIEventListener.Get(applyButton).onClick = delegate(GameObject go) { applyButtonFunction(); };
		
		
		// A single checkbox also counts as missing and only logs an error.
		if (allCheckBoxes.Length > 1){
			// Restores each checkbox to its startsChecked value so the first applySettings uses
			// the defaults.
			for (int i = 0; i < allCheckBoxes.Length; i ++){
				((UICheckbox) allCheckBoxes[i].GetComponent(typeof(UICheckbox))).isChecked = ((UICheckbox) allCheckBoxes[i].GetComponent(typeof(UICheckbox))).startsChecked;
			}
		}
		else {
			Debug.LogError("voeg alle checkboxes toe aan settings script");
		}
		// This runs before Start, so SelectionOfObjectsScript is still null here and the clear
		// step is skipped.
		StartCoroutine(applySettings());

	}
	
	public virtual void  Start (){
		nGui_HubMenuScript = generalHubScript.nGui_HubMenuScript;
		SelectionOfObjectsScript = generalHubScript.SelectionOfObjectsScript;
		if (getObjectsFromGeneralHub)
			allObjects = generalHubScript.outputListGameObjs;
	}
	
	
	public virtual void  OnEnable (){
		StartCoroutine(startUp());
	}
	
	public virtual IEnumerator startUp (){
		// One frame passes before the blend-in and the disabling of other scripts.
		yield return null;
	
		nGui_PanelEffectsScript.panelInput = settingsMenuRoot;
		nGui_PanelEffectsScript.StartCoroutine(nGui_PanelEffectsScript.blendIn());
		
		generalHubScript.disableScriptsDuringPopUps();
	}
	
	public virtual void  exitSettingsMenu (){
		nGui_PanelEffectsScript.panelInput = settingsMenuRoot;
		nGui_PanelEffectsScript.StartCoroutine(nGui_PanelEffectsScript.blendOut());
		
		enabled = false;
		// Hands control back to the hub menu.
		nGui_HubMenuScript.enabled = true;
	}
	
	public virtual void  applyButtonFunction (){
		StartCoroutine(applySettings());
	}
	
	
	public virtual IEnumerator applySettings (){
		if (loadingGUI != null){
			NGUITools.SetActive(loadingGUI, true);
		}
		
		if (SelectionOfObjectsScript != null)
			SelectionOfObjectsScript.clearSelections ();
			
		// If both boxes are checked, the realistic textures win because they are assigned second.
		if (((UICheckbox) checkBoxEasy.GetComponent(typeof(UICheckbox))).isChecked==true) {
			muscleMaterial.mainTexture = muscleEasyTexture;
			bonesMaterial.mainTexture = bonesEasyTexture;
		}
		
		if (((UICheckbox) checkBoxRealistic.GetComponent(typeof(UICheckbox))).isChecked==true) {
			muscleMaterial.mainTexture = muscleRealisticTexture;
			bonesMaterial.mainTexture = bonesRealisticTexture;
		}
		
		yield return StartCoroutine("apply");
		
		
		nGui_PanelEffectsScript.panelInput = settingsMenuRoot;
		nGui_PanelEffectsScript.StartCoroutine(nGui_PanelEffectsScript.blendOut());
		
		// Re-enables the scripts that startUp disabled.
		generalHubScript.enableScriptsDuringPopUps();
		enabled = false;
		
		if (loadingGUI != null){
			NGUITools.SetActive(loadingGUI, false);
		}
		
	}
	
	
	public virtual void  apply (){
		// Only textures that match the opposite set get swapped, so objects with other textures
		// are left alone. Reading renderer.material gives each object its own material instance in
		// Unity.
		for (int i = 0; i < allObjects.Count; i ++){
				if (((UICheckbox) checkBoxEasy.GetComponent(typeof(UICheckbox))).isChecked==true) {
					if (allObjects[i].renderer.material.mainTexture == muscleRealisticTexture){
						allObjects[i].renderer.material.mainTexture =  muscleEasyTexture;
					}
					if (allObjects[i].renderer.material.mainTexture == bonesRealisticTexture){
						allObjects[i].renderer.material.mainTexture = bonesEasyTexture;
					}
				}
				
				if (((UICheckbox) checkBoxRealistic.GetComponent(typeof(UICheckbox))).isChecked==true) {
					if (allObjects[i].renderer.material.mainTexture == muscleEasyTexture){
						allObjects[i].renderer.material.mainTexture = muscleRealisticTexture;
					}
					if (allObjects[i].renderer.material.mainTexture == bonesEasyTexture){
						allObjects[i].renderer.material.mainTexture = bonesRealisticTexture;
					}
				}
				
				if (((UICheckbox) checkBoxlowQuality.GetComponent(typeof(UICheckbox))).isChecked==true) {
					if (allObjects[i].renderer.material.shader != lowQualityMaterial.shader){
						allObjects[i].renderer.material.shader = lowQualityMaterial.shader;
					}
				}
				
				if (((UICheckbox) checkBoxHighQuality.GetComponent(typeof(UICheckbox))).isChecked==true) {
					if (allObjects[i].renderer.material.shader != highQualityMaterial.shader){
						allObjects[i].renderer.material.shader = highQualityMaterial.shader;
					}
				}
		}
		
		// The skin material is shared, so its shader is set once, outside the loop.
		if (((UICheckbox) checkBoxlowQuality.GetComponent(typeof(UICheckbox))).isChecked==true) {
			skinMaterial.shader = lowQualityMaterial.shader;
		}
		
		if (((UICheckbox) checkBoxHighQuality.GetComponent(typeof(UICheckbox))).isChecked==true) {
			skinMaterial.shader = highQualityMaterial.shader;
		}
	}
	public virtual void Main (){
	}
	
}
