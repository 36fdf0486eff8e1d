/*
 * Gives three always-visible buttons their click actions, each handing off to menus reached
 * through the scene's generalHub. One re-applies the display menu's current checkbox settings, one
 * opens the hub menu, and one opens the text-and-image pop-up while closing the hub menu. Menus
 * are switched only by toggling their enabled flags.
 */
using UnityEngine;

[System.Serializable]
public class nGui_AlwaysOnScreenMenu : MonoBehaviour
{
	private generalHub generalHubScript;
	private nGui_PopUpTextImage01 nGui_PopUpTextImage01Script;
	private nGui_HubMenu nGui_HubMenuScript;
	private nGui_DisplayMenu nGui_DisplayMenuScript;
	public string ____________MAINMENU;
	public GameObject unhideAllButton;
	public GameObject menuPopUpButton;
	public GameObject informationPopUpButton;
	
	public virtual void Start(){
		generalHubScript = (generalHub)FindObjectOfType(typeof(generalHub));
		nGui_PopUpTextImage01Script = generalHubScript.nGui_PopUpTextImage01Script;
		nGui_HubMenuScript = generalHubScript.nGui_HubMenuScript;
		nGui_DisplayMenuScript = generalHubScript.nGui_DisplayMenuScript;
		UIEventListener.Get(unhideAllButton).onClick = delegate(GameObject button)
		{
		this.unHideAll();
		};
		UIEventListener.Get(menuPopUpButton).onClick = delegate(GameObject button)
		{
		this.menuPopUp();
		};
		UIEventListener.Get(informationPopUpButton).onClick = delegate(GameObject button)
		{
		this.informationPopUp();
		};
	}
	
	public virtual void unHideAll(){
		// Runs on the display menu's own coroutine host, so it re-applies the current checkboxes
		// and then closes that pop-up through exitDisplayPopUp, which calls the hub's
		// enableScriptsDuringPopUps.
		nGui_DisplayMenuScript.StartCoroutine(nGui_DisplayMenuScript.applyDisplaySettings());
	}
	
	public virtual void menuPopUp(){
		nGui_HubMenuScript.enabled = true;
	}
	
	public virtual void informationPopUp(){
		nGui_PopUpTextImage01Script.enabled = true;
		// Disabling the hub menu runs its OnDisable, which fades its panel out.
		nGui_HubMenuScript.enabled = false;
	}
}
