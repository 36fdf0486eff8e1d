/*
 * Runs the main pop-up menu. Enabling it pauses the hub's scripts and fades its panel in, and
 * disabling it fades the panel out. Each menu button enables one target pop-up and then disables
 * this menu, leaving the paused scripts for the target to handle. Quit loads another scene by
 * name.
 */
using UnityEngine;

[System.Serializable]
public class nGui_HubMenu : MonoBehaviour
{
	public string ________________INPUT;
	public GameObject rootMenuPopUp;
	public string ________________INTERFACE;
	public GameObject startSearchButton;
	public GameObject ChartButton;
	public GameObject startQuizButton;
	public GameObject startDisplayMenu;
	public GameObject startSettingsMenu;
	public GameObject exitPopUpMenuButton;
	public GameObject quitButton;
	public string levelToLoadQuit;
	
	
	private nGui_PanelEffects nGui_PanelEffectsScript;
	
	private generalHub generalHubScript;
	
	private nGui_Search nGui_SearchScript;
	
	private nGui_QuizBegin nGui_QuizBeginScript;
	
	private nGui_DisplayMenu nGui_DisplayMenuScript;
	
	private nGui_SettingsMenu nGui_SettingsMenuScript;
	
	private nGui_popUpImageChart01 nGui_popUpImageChart01Script;
	
	/// <summary>
	/// Default scene name for quitToMainMenu; a value serialized in the inspector replaces it.
	/// </summary>
	public nGui_HubMenu(){
		levelToLoadQuit = "StartUpMainMenu";
	}
	
	public virtual void Awake(){
		generalHubScript = (generalHub)FindObjectOfType(typeof(generalHub));
		nGui_PanelEffectsScript = (nGui_PanelEffects)FindObjectOfType(typeof(nGui_PanelEffects));
		nGui_popUpImageChart01Script = (nGui_popUpImageChart01)FindObjectOfType(typeof(nGui_popUpImageChart01));
		UIEventListener.Get(startSearchButton).onClick = delegate(GameObject button)
		{
		this.startSearch();
		};
		UIEventListener.Get(startQuizButton).onClick = delegate(GameObject button)
		{
		this.startQuiz();
		};
		UIEventListener.Get(startDisplayMenu).onClick = delegate(GameObject button)
		{
		this.DisplayMenu();
		};
		UIEventListener.Get(startSettingsMenu).onClick = delegate(GameObject button)
		{
		this.settingsMenu();
		};
		UIEventListener.Get(exitPopUpMenuButton).onClick = delegate(GameObject button)
		{
		this.exitPopUpMenu();
		};
		UIEventListener.Get(quitButton).onClick = delegate(GameObject button)
		{
		this.quitToMainMenu();
		};
		UIEventListener.Get(ChartButton).onClick = delegate(GameObject button)
		{
		this.chartMenu();
		};
	}
	
	/// <summary>
	/// Targets are read from generalHub fields in Start, after the Awake calls of objects active at
	/// load have run.
	/// </summary>
	public virtual void Start(){
		nGui_SearchScript = generalHubScript.nGui_SearchScript;
		nGui_QuizBeginScript = generalHubScript.nGui_QuizBeginScript;
		nGui_DisplayMenuScript = generalHubScript.nGui_DisplayMenuScript;
		nGui_SettingsMenuScript = generalHubScript.nGui_SettingsMenuScript;
	}
	
	/// <summary>
	/// Enabling from any caller pauses the hub's scripts and fades this menu in.
	/// </summary>
	public virtual void OnEnable(){
		generalHubScript.disableScriptsDuringPopUps();
		nGui_PanelEffectsScript.panelInput = rootMenuPopUp;
		nGui_PanelEffectsScript.StartCoroutine(nGui_PanelEffectsScript.blendIn());
	}
	
	public virtual void OnDisable(){
		nGui_PanelEffectsScript.panelInput = rootMenuPopUp;
		// Skips the blend-out when the whole object is being deactivated, so the fade runs when
		// only this component is turned off.
		if (gameObject.active)
		{
			nGui_PanelEffectsScript.StartCoroutine(nGui_PanelEffectsScript.blendOut());
		}
	}
	
	public virtual void startSearch(){
		// The target is enabled before this menu is disabled; OnDisable here then fades this panel
		// out without resuming the paused scripts.
		nGui_SearchScript.enabled = true;
		enabled = false;
	}
	
	public virtual void startQuiz(){
		nGui_QuizBeginScript.enabled = true;
		enabled = false;
	}
	
	public virtual void DisplayMenu(){
		nGui_DisplayMenuScript.enabled = true;
		enabled = false;
	}
	
	public virtual void settingsMenu(){
		nGui_SettingsMenuScript.enabled = true;
		enabled = false;
	}
	
	public virtual void quitToMainMenu(){
		// Loads the scene named by levelToLoadQuit, replacing the current scene.
		Application.LoadLevel(levelToLoadQuit);
	}
	
	public virtual void chartMenu(){
		nGui_popUpImageChart01Script.enabled = true;
		enabled = false;
	}
	
	public virtual void exitPopUpMenu(){
		// Disabling starts the blend-out in OnDisable. Only this exit path resumes the paused
		// scripts.
		enabled = false;
		generalHubScript.enableScriptsDuringPopUps();
	}
}
