/*
 * Runs the quiz start screen. Start binds the help, start and exit buttons, and each enable fades
 * the panel in through the shared panel-effects script while other scripts are disabled. Starting
 * reads the three dropdowns into the quiz main script's question count, timer and parent filter,
 * then enables that script. Exiting fades the panel out and can reopen the hub menu.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class nGui_QuizBegin : MonoBehaviour {

public string ________________INPUT;
public GameObject rootQuizBeginGui;
public GameObject dropDownQuestNrs;
public GameObject dropDownTimer;
public GameObject dropDownType;

public string ________________INTERFACE;
public GameObject helpButton;
public GameObject startButton;
public GameObject exitButton;

public string ________________SETTINGS;
public bool backToMenuOnExit = true;







private nGui_QuizMain nGui_QuizMainScript;
private nGui_PanelEffects nGui_PanelEffectsScript;
private generalHub generalHubScript;
private nGui_HubMenu nGui_HubMenuScript;
private nGui_QuizBeginHelpPopUp nGui_QuizBeginHelpPopUpScript;
private double parsedTimer;
private int arrayNumberTypeSelection;




public void Start(){
	generalHubScript = (generalHub) FindObjectOfType(typeof(generalHub));
	nGui_QuizMainScript =generalHubScript.nGui_QuizMainScript;
	nGui_PanelEffectsScript = generalHubScript.nGui_PanelEffectsScript;
	nGui_HubMenuScript =generalHubScript.nGui_HubMenuScript;
	nGui_QuizBeginHelpPopUpScript = generalHubScript.nGui_QuizBeginHelpPopUpScript;
	UIEventListener.Get(helpButton).onClick = go => openHelp();
	UIEventListener.Get(startButton).onClick = go => startQuiz();
	UIEventListener.Get(exitButton).onClick = go => exitBeginScreenQuiz();
	}
	
	
public void openHelp(){
	// Hands control to the help popup and hides this screen; enabling this script again later
	// fades it back in.
	nGui_QuizBeginHelpPopUpScript.enabled = true;
	this.enabled = false;
	NGUITools.SetActive(rootQuizBeginGui,false);
	
}
	
	
public void OnEnable(){
	StartCoroutine(startUp());
}
	
/// <summary>
/// The one-frame wait lets Start run on the first enable, because OnEnable comes before Start and
/// the references used below are set only in Start.
/// </summary>
public IEnumerator startUp (){
	yield return null;
	nGui_PanelEffectsScript.panelInput = rootQuizBeginGui;
	generalHubScript.disableScriptsDuringPopUps();
	nGui_PanelEffectsScript.StartCoroutine(nGui_PanelEffectsScript.blendIn());
	}	
	
	
	
	
	
public void startQuiz(){
	this.enabled = false;
	generalHubScript.enableScriptsDuringPopUps();
	NGUITools.SetActive(rootQuizBeginGui,false);
	nGui_PanelEffectsScript.keepCamOn();
	// float.Parse throws if the selected entry is not a number.
	nGui_QuizMainScript.aantalVragen = float.Parse(dropDownQuestNrs.GetComponent<UIPopupList>().selection);
	
	
	string varTime = dropDownTimer.GetComponent<UIPopupList>().selection;
	// A non-numeric timer entry gives 0; a numeric one is parsed again as float.
	if(double.TryParse(varTime, out parsedTimer)){
	nGui_QuizMainScript.timer = float.Parse(varTime);
	}else{
	nGui_QuizMainScript.timer = 0f;
	}
	
	// Finds the selection's position among the items; with no match, the index from the previous
	// start (or 0) stays.
	for(int i=0;i<dropDownType.GetComponent<UIPopupList>().items.Count;i++){
	if(dropDownType.GetComponent<UIPopupList>().selection ==  dropDownType.GetComponent<UIPopupList>().items[i]){
	arrayNumberTypeSelection = i;
	}
	}
	
	// Index 0 quizzes everything, 1 restricts to parent number 1, and 2 restricts to parent number
	// 0, since new int[1] holds a single zero.
	if(arrayNumberTypeSelection == 0){
	nGui_QuizMainScript.onlyQuizThis = false;
	}else if(arrayNumberTypeSelection == 1){
	nGui_QuizMainScript.onlyQuizThisParentNr = new int[]{1};
	nGui_QuizMainScript.onlyQuizThis = true;
	}else if(arrayNumberTypeSelection == 2){
	nGui_QuizMainScript.onlyQuizThisParentNr = new int[1];
	nGui_QuizMainScript.onlyQuizThis = true;}
	nGui_QuizMainScript.enabled = true;
	}
	
	
	
	
	
	
public void exitBeginScreenQuiz(){
	this.enabled = false;
	nGui_PanelEffectsScript.panelInput = rootQuizBeginGui;
	generalHubScript.enableScriptsDuringPopUps();
	// Fading out reuses the same panel input as the fade-in, set again here in case another screen
	// changed it.
	nGui_PanelEffectsScript.StartCoroutine(nGui_PanelEffectsScript.blendOut());
	if(backToMenuOnExit){nGui_HubMenuScript.enabled = true;}
	}
	
	
	
	
	

	
	
}
