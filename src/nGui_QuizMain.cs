/*
 * Runs a multiple-choice quiz over the child objects of configured parents. Each round highlights
 * one object with quizMatSelected and shows its name, plus three random other names, on four NGUI
 * buttons. Awake wires the buttons, Start fetches the shared scripts and translates the UI
 * strings, and each enable runs Restart, which collects the objects in addObjects and then starts
 * gamble. A button press or a timeout in timeRound goes through goodAwnser or wrongAwnser, which
 * count the answer and call gamble again. Once the question count is passed, exit restores
 * materials and textures and hands the scores to nGui_QuizEnd.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Boo.Lang.Runtime;
using Object = UnityEngine.Object;


[System.Serializable]
public class nGui_QuizMain : MonoBehaviour
{
	public string ____________INPUT;
	
	/// <summary>
	/// When true, addObjects replaces parentObjects with generalHub's parentGameObjsInteraction on
	/// every restart, so values set in the inspector are ignored.
	/// </summary>
	public bool getChildrenFromGeneralInfo = true;
	
	/// <summary>
	/// Every child Transform below these parents, at any depth, becomes a quiz object; the parents
	/// themselves never do.
	/// </summary>
	public GameObject[] parentObjects;
	
	public string ____________HIDE_SHOW;
	
	/// <summary>
	/// The children of these parents are gathered into objectsAlwaysVisible, whose renderers
	/// DeepObjects switches back on after changing levels.
	/// </summary>
	public GameObject[] objsAlwaysVisibleParents;
	/// <summary>
	/// Every renderer and collider below these parents is disabled on each restart, and nothing in
	/// this class enables them again.
	/// </summary>
	public GameObject[] objsAlwaysHiddenParents;
	
	
	public string _______QUIZ_SPECIFIC;
	
	/// <summary>
	/// Indexes into parentObjects; they filter which parents are used only while onlyQuizThis is
	/// true.
	/// </summary>
	public int[] onlyQuizThisParentNr;
	public bool onlyQuizThis;
	
	public string ____________MATERIALS;
	
	/// <summary>
	/// When set, this texture replaces the main texture of every quiz object during the quiz, and
	/// exit puts the originals back from textureArray.
	/// </summary>
	public Texture2D quizTextureGlobal;
	/// <summary>
	/// Material put on the object being asked about; the object's own material is kept in
	/// prevMaterial until the next question or the end.
	/// </summary>
	public Material quizMatSelected;
	
	public string ____________AUDIO;
	
	public AudioClip goodSound;
	public AudioClip badSound;
	
	public string _____________________________________;
	public string ______________________________________;
	
	public string ____________SETTINGS;
	
	/// <summary>
	/// Number of questions per run. It is a float, so the question label shows it as a number, and
	/// the grade in exit is computed as a real division.
	/// </summary>
	public float aantalVragen = 10;
	
	public bool vibrateOnWrongAwnser = false;
	
	public bool autoNavigate = true;
	
	/// <summary>
	/// When true, each question shows only the body side (left or right) that holds the asked
	/// object, via hideLeftRight.
	/// </summary>
	public bool showLeftRightSeperate = false;
	/// <summary>
	/// When true, answer names are lowercased and stripped of the left and right search words and
	/// of underscores before they are shown or compared.
	/// </summary>
	public bool hideLeftRightText = true;
	
	/// <summary>
	/// Enables switching to the tag level of the asked object through DeepObjects.
	/// </summary>
	public bool deepLevels = false;
	
	/// <summary>
	/// When false, exit also re-enables camera auto-location and resets the camera; when true, the
	/// camera is left for the end overview.
	/// </summary>
	public bool nguiEndScoreOverview = true;
	
	/// <summary>
	/// Together with nameParent, hides the children of other parents whenever the asked object's
	/// direct parent has this name.
	/// </summary>
	public bool hideOtherParents = false;
	public string nameParent = "nameParentWhenIsHideRest";
	
	
	public string _______________________________________;
	public string ________________________________________;
	
	public string ____________NGUI;
	
	public GameObject rootNguiQuiz;
	public GameObject buttonLabel1;
	public GameObject buttonLabel2;
	public GameObject buttonLabel3;
	public GameObject buttonLabel4;
	public GameObject goodScoreLabel;
	public GameObject badScoreLabel;
	public GameObject mainTextLabel;
	public GameObject questionNrLabel;
	public GameObject loadingLabel;
	
	public string ______INTERFACE;
	
	public GameObject button01;
	public GameObject button02;
	public GameObject button03;
	public GameObject button04;
	
	
	public string ______TIMER;
	
	public GameObject timerRoot;
	
	public GameObject timeLabel;
	public GameObject timeSlider;


	public string ________________;
	
	
	
	private generalHub generalHubScript;
	private SelectionOfObjects SelectionOfObjectsScript;
	private LeftRightFunctionality LeftRightFunctionalityScript;
	private ShowHideObjects ShowHideObjectsScript;
	private nGui_QuizEnd nGui_QuizEndScript;
	private FG_AutoLocateObject FG_AutoLocateObjectScript;



	private LocalizationGeneral LocalizationGeneralScript;
	private nGui_adjustXYofWidgetBasedOnElement adjustXYofWidgetBasedOnElementScript;
	
	/// <summary>
	/// Time limit per question in seconds; a value of 1 or less turns timing off and hides
	/// timerRoot.
	/// </summary>
	public float timer;
	private bool useTiming;
	private float currentTime;
	private float timerRun;
	private bool buttonPressed;
	private bool timesUp;
	
	public string[] translatedTextList;
	
	
	/// <summary>
	/// Button slot (1 to 4) that gets the correct name this round.
	/// </summary>
	private int randomGoedeKnop;
	/// <summary>
	/// Original main textures of the quiz objects, kept in the same order as objectList so exit can
	/// restore texture i onto object i.
	/// </summary>
	private Texture2D[] textureArray;
	private int selectRandomGoedObject;
	private int selectRandomFoutObject;
	private int selectRandomFoutObject2;
	private int selectRandomFoutObject3;
	
	/// <summary>
	/// Quiz objects and their display names, kept index-aligned: objectListStrings[i] is the name
	/// shown for objectList[i].
	/// </summary>
	public List<GameObject> objectList = new List<GameObject>();
	public List<string> objectListStrings = new List<string>();
	/// <summary>
	/// The three lists below collect, per wrong answer, the correct name, the pop-up text and the
	/// question label; Restart clears them at the start of each run.
	/// </summary>
	public List<string> fouteAntwoordenLijst = new List<string>();
	public List<string> foutePopUpTextenLijst = new List<string>();
	public List<string> fouteAntwoordenVraagNrLijst = new List<string>();
	/// <summary>
	/// Appended to on every restart and never cleared here, so it can hold the same objects more
	/// than once after several runs.
	/// </summary>
	public GameObject[] objectsAlwaysVisible;

	private string goodAwnserTextString;
	private string antwoord1;
	private string antwoord2;
	private string antwoord3;
	private string antwoord4;
	private int huidigeVraag = 1;
	private int score;
	private int falseScore;
	private string mainText;
	/// <summary>
	/// Correct name of the current question, saved before the next question is built, so
	/// wrongAwnser can show it in the following round's main text.
	/// </summary>
	private string vorigeGoedeAntwoord;
	
	/// <summary>
	/// Correct name of the current question; the buttons compare their own name with it by string,
	/// so a distractor with the same name also counts as correct.
	/// </summary>
	private string goedeQuizAntwoord;
	
	
	
	/// <summary>
	/// Object currently wearing quizMatSelected and its own material, restored at the next question
	/// and in exit.
	/// </summary>
	private GameObject prevSelectedObj;
	private Material prevMaterial;
	
	private bool currentObjLeft;
	
	
	/// <summary>
	/// Tag lists per level, copied from generalHub in Start and read in step by DeepObjects.
	/// </summary>
	private string[] LVL01ObjectsTags;
	private string[] LVL02ObjectsTags;
	private string[] LVL03ObjectsTags;
	
	/// <summary>
	/// Defaults only; Start replaces both with the localized side names, which are matched against
	/// lowercased object names.
	/// </summary>
	private string leftSearchName = "left";
	private string rightSearchName = "right";
	
	private int buttonNrPressed;

	
	public string ____________TEXT;

    /// <summary>
    /// Keys sent to LocalizationGeneral. translateStrings overwrites each entry in place with its
    /// translation, and the text fields below are then filled from fixed indexes: 0 begin text, 1
    /// wrong-answer text, 2 to 5 praise, 6 question, 7 and 8 pop-up labels, 9 and 10 score labels,
    /// 11 loading, 12 timeout.
    /// </summary>
    private string[] textKeys = { "0good luck!",
								   "1correct answer was:",
								   "2nice!",
								   "3superb",
								   "4great!",
								   "5good!",
								   "6question",
								   "7Correct answer was",
								   "8Your answer was",
								   "9good answer",
								   "10wrong answer",
								   "LOADING...",
								   "12question not answered within time limit"};
	
	private string beginText = "good luck!";
	private string wrongAwnserText = "correct answer was:";
	/// <summary>
	/// Rebuilt by translateStrings from textKeys[2] to textKeys[5]; gamble picks one entry at
	/// random per question.
	/// </summary>
	private string[] goodAwnserText = new string[] { "nice!", "superb", "great!", "good!" };
	private string vraag = "question";
	private string correctAntwoord ="Correct answer was:";
	private string jouwAntwoord = "Your answer was:";
	private string goedeAntwoorden = "goede antwoorden:";
	private string fouteAntwoorden = "foute antwoorden:";
	private string loading = "LOADING...";
	private string notWithinTime = "question not answered within time";
	
	/// <summary>
	/// Kept as a field, so it carries its value from one parent to the next in addObjects.
	/// </summary>
	private bool AddCurrentParent = true;
	

    public virtual void Awake()
    {
        // Fields set here are used by gamble, and LocalizationGeneral is also used by Start, so
        // these lookups must run before both.
        adjustXYofWidgetBasedOnElementScript = FindObjectOfType(typeof(nGui_adjustXYofWidgetBasedOnElement)) as nGui_adjustXYofWidgetBasedOnElement;
		
		LocalizationGeneralScript = FindObjectOfType(typeof(LocalizationGeneral)) as LocalizationGeneral;
		// Adds the keys before translateStrings runs, so the untranslated keys are what get added
		// to the localization output list.
		if (LocalizationGeneralScript.giveScriptsGuiStartFile == true)
		LocalizationGeneralScript.stringsToWrite = (string[])RuntimeServices.AddArrays(typeof(string),LocalizationGeneralScript.stringsToWrite, textKeys);
		
        //AUTO ADD NGUI EVENT LISTENERS:
        UIEventListener.Get(button01).onClick = delegate(GameObject go)
        {
            button1();
        };
        UIEventListener.Get(button02).onClick = delegate(GameObject go)
        {
            button2();
        };
        UIEventListener.Get(button03).onClick = delegate(GameObject go)
        {
            button3();
        };
        UIEventListener.Get(button04).onClick = delegate(GameObject go)
        {
            button4();
        };
    }

    /// <summary>
    /// Start runs after the first OnEnable, but Restart waits one frame before using anything
    /// fetched here, so the references are already set by then.
    /// </summary>
    public virtual void Start()
    {
        //CHECKS:
        if (!getChildrenFromGeneralInfo && parentObjects.Length == 0) Debug.LogError("add parents objects to quiz");

        //TRANSLATE:
        translateStrings();

        //FETCH SCRIPTS:
        generalHubScript = (generalHub)FindObjectOfType(typeof(generalHub));
        SelectionOfObjectsScript = generalHubScript.SelectionOfObjectsScript;
        LeftRightFunctionalityScript = generalHubScript.LeftRightFunctionalityScript;
        ShowHideObjectsScript = generalHubScript.ShowHideObjectsScript;
        nGui_QuizEndScript = (nGui_QuizEnd)FindObjectOfType(typeof(nGui_QuizEnd));
        FG_AutoLocateObjectScript = (FG_AutoLocateObject)FindObjectOfType(typeof(FG_AutoLocateObject));
        //FETCH STRINGS FROM LNG FILE:
        leftSearchName = LocalizationGeneralScript.linksCompNaam;
        rightSearchName = LocalizationGeneralScript.rechtsCompNaam;

        //ERROR CHECKS:
        if (LeftRightFunctionalityScript == null) Debug.LogError("quizExtra script kan leftRightScript niet vinden");

        //FETCH TAG LISTS:
        LVL01ObjectsTags = generalHubScript.LVL01ObjectsTags;
        LVL02ObjectsTags = generalHubScript.LVL02ObjectsTags;
        LVL03ObjectsTags = generalHubScript.LVL03ObjectsTags;
    }

    /// <summary>
    /// Every enable, including the first one and each re-enable after exit, starts a new run.
    /// </summary>
    public virtual void OnEnable() { StartCoroutine(Restart()); }


	/// <summary>
	/// Shows the loading label, waits one frame so Start has filled the script references, sets
	/// timer and selection state, then collects objects and starts the first question.
	/// </summary>
	public virtual IEnumerator Restart()
	{
        //LOADING TEXT:
        NGUITools.SetActive(loadingLabel, true);
        yield return null;

        //<<START CHECKS>>
        if (timer <= 1)
		{
			NGUITools.SetActive(timerRoot, false);
			useTiming = false;
		}
		else
		{
			NGUITools.SetActive(timerRoot, true);
			useTiming = true;
		}

        NGUITools.SetActive(rootNguiQuiz, true);

        if (FG_AutoLocateObjectScript != null) FG_AutoLocateObjectScript.enabled = true;
        // Object selection is cleared and disabled for the whole quiz; exit turns it back on.
        if (SelectionOfObjectsScript != null)
        {
            SelectionOfObjectsScript.clearSelections();
            SelectionOfObjectsScript.enabled = false;
        }
        //<<END CHECKS>>

        //CLEAR STRING LISTS:
		fouteAntwoordenLijst.Clear();
		fouteAntwoordenVraagNrLijst.Clear();
		foutePopUpTextenLijst.Clear();
		
		// Scores and the question number are reset only after objects are collected, just before
		// gamble builds question 1.
		yield return StartCoroutine("addObjects");
		
		falseScore = 0;
		score = 0;
		huidigeVraag = 1;
		StartCoroutine(gamble());
	}

    /// <summary>
    /// Each key is passed through LocalizationGeneral's input field, then the translation is read
    /// back from its output field, so the two calls must run in this order for each entry.
    /// </summary>
    public virtual void translateStrings()
    {
        //TRANSLATE STRINGS NGUI:
        for (int i = 0; i < textKeys.Length; i++)
        {
            //originals > translated:
            LocalizationGeneralScript.inputNameGuiFileLos = textKeys[i];
            LocalizationGeneralScript.guiScriptStringTranslations();
            textKeys[i] = LocalizationGeneralScript.outputNameGuiFileLos;
            print(textKeys[i] + i);
        }
        //LIST RE-SETS:
        goodAwnserText = new string[0];
        goodAwnserText = (string[])(RuntimeServices.AddArrays(typeof(string), goodAwnserText, new String[] { textKeys[2] }));
        goodAwnserText = (string[])(RuntimeServices.AddArrays(typeof(string), goodAwnserText, new String[] { textKeys[3] }));
        goodAwnserText = (string[])(RuntimeServices.AddArrays(typeof(string), goodAwnserText, new String[] { textKeys[4] }));
        goodAwnserText = (string[])(RuntimeServices.AddArrays(typeof(string), goodAwnserText, new String[] { textKeys[5] }));

        beginText = textKeys[0];
        wrongAwnserText = textKeys[1];
        vraag = textKeys[6];
        correctAntwoord = textKeys[7];
        jouwAntwoord = textKeys[8];
        goedeAntwoorden = textKeys[9];
        fouteAntwoorden = textKeys[10];
        loading = textKeys[11];
        notWithinTime = textKeys[12];
        print(correctAntwoord);
    }

    /// <summary>
    /// Called from gamble when hideOtherParents is set; it only acts when the asked object's direct
    /// parent has the name in nameParent.
    /// </summary>
    public virtual void hideOtherLevels()
    {
        if (objectList[selectRandomGoedObject].transform.parent.gameObject.name == nameParent)
        {
            ShowHideObjectsScript.parentName = nameParent;
            ShowHideObjectsScript.hideChildrenOfOtherParents();
        }
    }

    /// <summary>
    /// Rebuilds objectList, objectListStrings and textureArray together so their indexes stay
    /// aligned, applies the global quiz texture, and applies the always-visible and always-hidden
    /// settings.
    /// </summary>
    public virtual void addObjects()
    {
        textureArray = new Texture2D[0];
        objectList.Clear();
        objectListStrings.Clear();

        if (getChildrenFromGeneralInfo)
        {
            parentObjects = generalHubScript.parentGameObjsInteraction;
        }

        //</FETCH OBJECTS>
        int i;
        int j;

        for (i = 0; i < parentObjects.Length; i++)
        {
            // Each parent index is checked against onlyQuizThisParentNr. A non-match sets the flag
            // to false, and a match sets it true and stops the search. With an empty list, the
            // flag keeps whatever the previous parent left in it.
            if (onlyQuizThis)
            {
                for (j = 0; j < onlyQuizThisParentNr.Length; j++)
                {
                    if (i == onlyQuizThisParentNr[j])
                    {
                        // A match ends the search, so a later listed number cannot undo it.
                        AddCurrentParent = true;
                        break;
                    }
                    else
                    {
                        AddCurrentParent = false;
                    }
                }
            }
            else AddCurrentParent = true;
            if (AddCurrentParent == true)
            {
                bool isParentItself = true;
                Transform[] objTempArray = parentObjects[i].GetComponentsInChildren<Transform>();
                // GetComponentsInChildren includes the parent's own Transform as its first
                // element. isParentItself skips that first entry so only children become quiz objects.
                for (int ii = 0; ii < objTempArray.Length; ii++)
                {
                    if (isParentItself == false)
                    {
                        objectList.Add(objTempArray[ii].gameObject);

                        objectListStrings.Add(objTempArray[ii].name);
                        // The texture is read before quizTextureGlobal overwrites it below, so the
                        // original is the one kept for exit.
                        textureArray = (Texture2D[])(RuntimeServices.AddArrays(typeof(Texture2D), textureArray, new Texture2D[] { objTempArray[ii].renderer.material.GetTexture("_MainTex") as Texture2D }));
                       
                        if (quizTextureGlobal != null) objTempArray[ii].renderer.material.mainTexture = quizTextureGlobal;
                    }
                    isParentItself = false;
                }
            }
        }


        // Matching happens after lowering, and Replace is case-sensitive, so only search names
        // written in lowercase are removed. For example, with leftSearchName "left", "Arm_Left"
        // becomes "arm_left", then "arm_", then "arm ".
        if (hideLeftRightText)
        {
            for (int k = 0; k < objectListStrings.Count; k++)
            {
                objectListStrings[k] = objectListStrings[k].ToLower();
                objectListStrings[k] = objectListStrings[k].Replace(leftSearchName, string.Empty);
                objectListStrings[k] = objectListStrings[k].Replace(rightSearchName, string.Empty);
                objectListStrings[k] = objectListStrings[k].Replace("_", " ");
            }
		}


        bool isFirstTransform = true;
        if (objsAlwaysVisibleParents.Length > 0)
        {
            int m;
            for (m = 0; m < objsAlwaysVisibleParents.Length; m++)
            {
                int l;
                Transform[] objTempArray = objsAlwaysVisibleParents[m].GetComponentsInChildren<Transform>();
                for (l = 0; l < objTempArray.Length; l++)
                {
                    // isFirstTransform is set only once, outside the parent loop, so only the very first
                    // Transform of the first parent is skipped; later parents add their own root
                    // object too. Each Restart appends to this array again.
                    if (isFirstTransform == false) objectsAlwaysVisible = (GameObject[])(RuntimeServices.AddArrays(typeof(GameObject), objectsAlwaysVisible, new GameObject[] { objTempArray[l].gameObject }));
                    isFirstTransform = false;
                }
            }
        }
        // Renderers and colliders are disabled one by one, so objects without either are skipped,
        // not an error.
        if (objsAlwaysHiddenParents.Length > 0)
        {
            int m;
            for (m = 0; m < objsAlwaysHiddenParents.Length; m++)
            {
                int l;
                Transform[] objTempArray = objsAlwaysHiddenParents[m].GetComponentsInChildren<Transform>();
                for (l = 0; l < objTempArray.Length; l++)
                {
                    if (objTempArray[l].renderer != null) objTempArray[l].renderer.enabled = false;
                    if (objTempArray[l].collider != null) objTempArray[l].collider.enabled = false;
                }
            }
        }
    }
    /// <summary>
    /// Picks the correct slot with Random.Range(1, 5), which returns 1 to 4, and picks four object
    /// indexes from 0 to Count-1. The correct name goes into the chosen slot and the three
    /// distractors fill the others in order. For example, slot 3 gives antwoord1 and antwoord2 as
    /// distractors, antwoord3 as the correct name and antwoord4 as the last distractor. The
    /// distractors may repeat the correct name; gamble rerolls for that.
    /// </summary>
    public virtual void randomButtons()
    {
        //get random knop en altijd 1 goed antwoord:
        randomGoedeKnop = UnityEngine.Random.Range(1, 5);
        selectRandomGoedObject = UnityEngine.Random.Range(0, objectList.Count);
        selectRandomFoutObject = UnityEngine.Random.Range(0, objectList.Count);
        selectRandomFoutObject2 = UnityEngine.Random.Range(0, objectList.Count);
        selectRandomFoutObject3 = UnityEngine.Random.Range(0, objectList.Count);

        //onder de 4 verschillende gradaties:
        if (randomGoedeKnop == 1)
        {
            antwoord1 = objectListStrings[selectRandomGoedObject];
            antwoord2 = objectListStrings[selectRandomFoutObject];
            antwoord3 = objectListStrings[selectRandomFoutObject2];
            antwoord4 = objectListStrings[selectRandomFoutObject3];
        }
        else if (randomGoedeKnop == 2)
        {
            antwoord1 = objectListStrings[selectRandomFoutObject];
            antwoord2 = objectListStrings[selectRandomGoedObject];
            antwoord3 = objectListStrings[selectRandomFoutObject2];
            antwoord4 = objectListStrings[selectRandomFoutObject3];
        }
        else if (randomGoedeKnop == 3)
        {
            antwoord1 = objectListStrings[selectRandomFoutObject];
            antwoord2 = objectListStrings[selectRandomFoutObject2];
            antwoord3 = objectListStrings[selectRandomGoedObject];
            antwoord4 = objectListStrings[selectRandomFoutObject3];
        }
        else if (randomGoedeKnop == 4)
        {
            antwoord1 = objectListStrings[selectRandomFoutObject];
            antwoord2 = objectListStrings[selectRandomFoutObject2];
            antwoord3 = objectListStrings[selectRandomFoutObject3];
            antwoord4 = objectListStrings[selectRandomGoedObject];
        }

        goedeQuizAntwoord = objectListStrings[selectRandomGoedObject];
    }
    /// <summary>
    /// Builds one question: it ends the quiz when the count is passed, or it picks the answers,
    /// swaps highlight materials, fills the labels, adjusts visible levels and camera, hides the
    /// loading label, which unlocks the buttons, and starts the timer.
    /// </summary>
    public virtual IEnumerator gamble()
    {
        //LOADING TEXT:
        NGUITools.SetActive(loadingLabel, true);
        yield return null;

        //STOP QUIZ:
		if (huidigeVraag >= aantalVragen + 1)
		{
			StartCoroutine(exit());
		}
		else
		{
			//GET RANDOM ANTWOORDEN END OBJECTS:
			randomButtons();

			//RETRY RANDOMS ANTWOORDEN END OBJECTS IF CONFLICT (ONLY POSSIBLE WITH 4 DIFFERENT NAMES):
            bool fourNames = new HashSet<string>(objectListStrings.FindAll(n => n != string.Empty)).Count >= 4;
            while (fourNames && (antwoord1 == antwoord2 || 
                antwoord1 == antwoord3 || 
                antwoord1 == antwoord4 || 
                antwoord2 == antwoord3 || 
                antwoord2 == antwoord4 || 
                antwoord3 == antwoord4 || 
                antwoord1 == string.Empty || 
                antwoord2 == string.Empty || 
                antwoord3 == string.Empty || 
                antwoord4 == string.Empty))
                randomButtons();

            //NGUI BUTTON TEXTEN:
            yield return null;
            if (objectListStrings[selectRandomGoedObject] != null)
                vorigeGoedeAntwoord = objectListStrings[selectRandomGoedObject];

			//MATERIALS IN/UIT PINPOINT QUIZ:
			if (prevSelectedObj != null)
				prevSelectedObj.renderer.material = prevMaterial;

			goodAwnserTextString = goodAwnserText[UnityEngine.Random.Range(0, goodAwnserText.Length)];
			prevMaterial = objectList[selectRandomGoedObject].renderer.material;
			prevSelectedObj = objectList[selectRandomGoedObject];

			objectList[selectRandomGoedObject].renderer.material = quizMatSelected;

			//NGUI BUTTON TEXTEN:
            ((UILabel)buttonLabel1.GetComponent(typeof(UILabel))).text = antwoord1;
            ((UILabel)buttonLabel2.GetComponent(typeof(UILabel))).text = antwoord2;
            ((UILabel)buttonLabel3.GetComponent(typeof(UILabel))).text = antwoord3;
            ((UILabel)buttonLabel4.GetComponent(typeof(UILabel))).text = antwoord4;

            ((UILabel)goodScoreLabel.GetComponent(typeof(UILabel))).text = goedeAntwoorden + score;
            ((UILabel)badScoreLabel.GetComponent(typeof(UILabel))).text = fouteAntwoorden + falseScore;

            ((UILabel)mainTextLabel.GetComponent(typeof(UILabel))).text = mainText;
            ((UILabel)questionNrLabel.GetComponent(typeof(UILabel))).text = vraag + huidigeVraag + "/" + aantalVragen;

            // On question 1 the begin text replaces mainText, which at that point still holds the
            // last run's result text.
            if (huidigeVraag == 1)//only first round of questions
                ((UILabel)mainTextLabel.GetComponent(typeof(UILabel))).text = beginText;


            //HIDE ORGINALE PARENTS en TOON GEVRAGDE LEVEL:
			if (deepLevels && !showLeftRightSeperate)
				StartCoroutine(DeepObjects());


			if (showLeftRightSeperate)
				StartCoroutine(hideLeftRight());
			
			if (hideOtherParents)
				hideOtherLevels();
			
			// The zoom target is set and the GUI-touch flag cleared, then one frame passes before
			// the zoom coroutine starts on the locator itself.
			if (autoNavigate && FG_AutoLocateObjectScript != null)
			{
                FG_AutoLocateObjectScript.locateZoomTarget = objectList[selectRandomGoedObject].transform;
                generalHubScript.touchClickIsOnGui = false;
                yield return null;
                FG_AutoLocateObjectScript.StartCoroutine(FG_AutoLocateObjectScript.zoomLocateRotateObject());
            }



            //remove LOADING TEXT:
            NGUITools.SetActive(loadingLabel, false);
			
			
			if (useTiming)
				StartCoroutine(timeRound());
			
			// Runs after the labels have their new text, so the widths follow the new content.
			adjustXYofWidgetBasedOnElementScript.widthTextBasedOnBackground();
		}
	}
    /// <summary>
    /// Counts up from the start time each frame, moving the slider from 0 to 1 and showing the
    /// remaining time as a negative value. For example, with timer 20, after 5 s the slider is 0.25
    /// and the label shows "-15.0". A button press ends it silently; otherwise running out counts
    /// as a wrong answer.
    /// </summary>
    public virtual IEnumerator timeRound()
    {
        timesUp = false;
        timeSlider.GetComponent<UISlider>().sliderValue = 0;
        float sliderPerSecond = 1 / timer;
        currentTime = 0;
        currentTime = Time.time;
        timerRun = 0;

        buttonPressed = false;
        while (timerRun < timer)
        {
            timerRun = Time.time - currentTime;
            ((UILabel)timeLabel.GetComponent(typeof(UILabel))).text = (timerRun - timer).ToString("F1");

            timeSlider.GetComponent<UISlider>().sliderValue = (sliderPerSecond * timerRun);

            if (buttonPressed == true) yield break;

            yield return null;
        }

        timesUp = true;
        wrongAwnser();
	}
	
	
	
	//<NGUI BUTTONS>:
    public virtual void button1()
    {
        if (loadingLabel.active == false)
        {
            //return timer / break coroutine
            buttonPressed = true;

            if (antwoord1 == goedeQuizAntwoord)
            {
                goodAwnser();
            }
            else
            {
                // The pop-up entry uses the color prefixes from nGui_QuizEnd, with "[-]" ending
                // each colored part. It holds the correct name on one line and the chosen name on
                // the next.
                foutePopUpTextenLijst.Add(nGui_QuizEndScript.goodAwnserWasColor + correctAntwoord + "[-]" + goedeQuizAntwoord + "\n" + nGui_QuizEndScript.wrongAwnserColor + jouwAntwoord + "[-]" + antwoord1);
                wrongAwnser();
            }
        }
    }
    public virtual void button2()
    {
        if (loadingLabel.active == false)
        {
            buttonPressed = true;

            if (antwoord2 == goedeQuizAntwoord)
            {
                goodAwnser();
            }
            else
            {
                foutePopUpTextenLijst.Add(nGui_QuizEndScript.goodAwnserWasColor + correctAntwoord + "[-]" + goedeQuizAntwoord + "\n" + nGui_QuizEndScript.wrongAwnserColor + jouwAntwoord + "[-]" + antwoord2);
                wrongAwnser();
            }
        }
    }
    public virtual void button3()
    {
        if (loadingLabel.active == false)
        {
            buttonPressed = true;

            if (antwoord3 == goedeQuizAntwoord)
            {
                goodAwnser();
            }
            else
            {
                foutePopUpTextenLijst.Add(nGui_QuizEndScript.goodAwnserWasColor + correctAntwoord + "[-]" + goedeQuizAntwoord + "\n" + nGui_QuizEndScript.wrongAwnserColor + jouwAntwoord + "[-]" + antwoord3);
                wrongAwnser();
            }
        }
    }
    public virtual void button4()
    {
        if (loadingLabel.active == false)
        {
            buttonPressed = true;

            if (antwoord4 == goedeQuizAntwoord)
            {
                goodAwnser();
            }
            else
            {
                foutePopUpTextenLijst.Add(nGui_QuizEndScript.goodAwnserWasColor + correctAntwoord + "[-]" + goedeQuizAntwoord + "\n" + nGui_QuizEndScript.wrongAwnserColor + jouwAntwoord + "[-]" + antwoord4);
                wrongAwnser();
            }
        }
    }
    //</NGUI BUTTONS>


    public virtual void wrongAwnser()
    {
        if (vibrateOnWrongAwnser) { Handheld.Vibrate();}

        if (timesUp) { foutePopUpTextenLijst.Add(notWithinTime); timesUp = false; }

        fouteAntwoordenVraagNrLijst.Add(vraag + " " + huidigeVraag);
		fouteAntwoordenLijst.Add(goedeQuizAntwoord);
		
		huidigeVraag = huidigeVraag + 1;
		falseScore = falseScore + 1;
		if (badSound != null) NGUITools.PlaySound(badSound);
		
		mainText = wrongAwnserText + vorigeGoedeAntwoord;

		StartCoroutine(gamble());
	}
	
	/// <summary>
	/// Uses the praise text gamble picked for this question, so the next question's main text shows
	/// it.
	/// </summary>
	public virtual void goodAwnser()
	{
		score = score + 1;
		huidigeVraag = huidigeVraag + 1;
		if (goodSound != null) NGUITools.PlaySound(goodSound);
		mainText = goodAwnserTextString;
		StartCoroutine(gamble());
	}

    /// <summary>
    /// Prefixes a space to the lowercased name before searching for the left word, then shows only
    /// the matching side. Any object not detected as left is treated as right. The left flag is
    /// reset afterwards, but only when the left/right script exists.
    /// </summary>
    public virtual IEnumerator hideLeftRight()
    {
        string huidigeObjString = string.Empty;

        huidigeObjString = objectList[selectRandomGoedObject].name;
        huidigeObjString = " " + huidigeObjString.ToLower();

        if (huidigeObjString.Contains(leftSearchName))
            currentObjLeft = true;

        //SHOW OBJ APP:
        if (deepLevels)
            yield return StartCoroutine("DeepObjects");

        if (LeftRightFunctionalityScript != null)
        {
            if (currentObjLeft)//this item is on left > hide > unhide
            {
				if (LeftRightFunctionalityScript.leftSideIsHidden)
					LeftRightFunctionalityScript.showLeftSide();
				if (!LeftRightFunctionalityScript.rightSideIsHidden)
					LeftRightFunctionalityScript.hideRightSide();
			}
			if (!currentObjLeft)
			{
				if (!LeftRightFunctionalityScript.leftSideIsHidden)
					LeftRightFunctionalityScript.hideLeftSide();
				if (LeftRightFunctionalityScript.rightSideIsHidden)
					LeftRightFunctionalityScript.showRightSide();
			}
			currentObjLeft = false;			
		}
	}

    //TOGGLE OBJECT SHOW HIDE BASED ON TAG IN LEVEL
    public virtual IEnumerator DeepObjects()
    {
        string currentTag = objectList[selectRandomGoedObject].tag;

        for (int i = 0; i < LVL01ObjectsTags.Length; i++)
        {
            if (currentTag == LVL02ObjectsTags[i]) ShowHideObjectsScript.showLVL02ObjectTags();
            if (currentTag == LVL03ObjectsTags[i]) ShowHideObjectsScript.showLVL03ObjectTags();
            if (currentTag == LVL01ObjectsTags[i]) ShowHideObjectsScript.showLVL01TagObject();
        }

        yield return null;

        for (int i = 0; i < objectsAlwaysVisible.Length; i++)
        {
            if (!objectsAlwaysVisible[i].renderer.enabled) objectsAlwaysVisible[i].renderer.enabled = true;
        }
    }


    /// <summary>
    /// Ends the run: restores the highlighted material and each object's original texture by index,
    /// re-enables selection and, without the end overview, the camera reset. It then disables this
    /// component and starts nGui_QuizEnd with the scores.
    /// </summary>
    public virtual IEnumerator exit()
    {
        //<<END QUIZ>>
        
    	NGUITools.SetActive(loadingLabel, false);
    	
    	if (prevSelectedObj != null) prevSelectedObj.renderer.material = prevMaterial;

        for (int i = 0; i < objectList.Count; i++)
            objectList[i].renderer.material.mainTexture = textureArray[i];
        
    	yield return null;

        if (SelectionOfObjectsScript != null) { SelectionOfObjectsScript.clearSelections(); SelectionOfObjectsScript.enabled = true; }

        if (FG_AutoLocateObjectScript != null && nguiEndScoreOverview == false)
        {
            FG_AutoLocateObjectScript.enabled = true;
            generalHubScript.touchClickIsOnGui = false;
            FG_AutoLocateObjectScript.StartCoroutine(FG_AutoLocateObjectScript.resetCam());
        }

        NGUITools.SetActive(rootNguiQuiz, false);
        this.enabled = false;
        nGui_QuizEndScript.enabled = true;

        nGui_QuizEndScript.goedNr = score;
        nGui_QuizEndScript.foutNr = falseScore;
        // aantalVragen is a float, so this is real division: 7 of 10 gives 7, and 3 of 8 gives
        // 3.75.
        nGui_QuizEndScript.grade = score / aantalVragen * 10;
        nGui_QuizEndScript.aantalVragen = aantalVragen;
        nGui_QuizEndScript.StartCoroutine(nGui_QuizEndScript.setUp());
    }

    public virtual void Main()
    {
    }
}
