using UnityEngine;
using System.Collections;

[System.Serializable]
public class nGui_popUpImageChart01 : MonoBehaviour {
	public string ________________INPUT;
	public GameObject rootChartPopUp;
	public GameObject textLeftLabel;
	
	public string ________________TEXT;
	// Entry 0 belongs to number 1 on the chart, entry 1 to number 2, and so on.
	public string[] textLeftPerNumber;
	
	public string ________________INTERFACE;
	public GameObject exitButton;
	
	public string ________________;
	public int pressedNumber;
	
	
	private nGui_PanelEffects nGui_PanelEffectsScript;
	
	private generalHub generalHubScript;
	
	private nGui_HubMenu nGui_HubMenuScript;
	
	public virtual void Awake (){
		generalHubScript = (generalHub) FindObjectOfType (typeof(generalHub));
		nGui_PanelEffectsScript = (nGui_PanelEffects) FindObjectOfType (typeof(nGui_PanelEffects));
		
		UIEventListener.Get(exitButton).onClick = delegate(GameObject go) { exitChart(); };
	}
	
	public virtual void Start (){
		nGui_HubMenuScript = generalHubScript.nGui_HubMenuScript;
	}
	
	public virtual void OnEnable (){
		StartCoroutine(startUp());
	}
	
	public virtual IEnumerator startUp (){
		// Waits one frame so Start has fetched the hub menu before the panel fades in.
		yield return null;
		
		nGui_PanelEffectsScript.panelInput = rootChartPopUp;
		nGui_PanelEffectsScript.StartCoroutine(nGui_PanelEffectsScript.blendIn());
		
		generalHubScript.disableScriptsDuringPopUps();
	}
	
	/// <summary>
	/// Called by nGui_NrChartPressedActions after it has set pressedNumber. A number outside
	/// textLeftPerNumber leaves the label as it is.
	/// </summary>
	public virtual void pressedNumberOnChart (){
		if (pressedNumber >= 1 && pressedNumber <= textLeftPerNumber.Length)
			((UILabel) textLeftLabel.GetComponent(typeof(UILabel))).text = textLeftPerNumber[pressedNumber - 1];
	}
	
	public virtual void exitChart (){
		nGui_PanelEffectsScript.panelInput = rootChartPopUp;
		nGui_PanelEffectsScript.StartCoroutine(nGui_PanelEffectsScript.blendOut());
		
		generalHubScript.enableScriptsDuringPopUps();
		enabled = false;
		nGui_HubMenuScript.enabled = true;
	}
}
