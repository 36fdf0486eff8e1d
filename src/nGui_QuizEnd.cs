using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class nGui_QuizEnd : MonoBehaviour
{
	public virtual System.Collections.IEnumerator translateStrings()
	{
		// The loop's update part translates each key in place: it calls the translator, then
		// overwrites textKeys[i] with the output, in that order, before moving on. After this loop
		// textKeys holds translated text, not keys.
		for (int i = 0; i < textKeys.Length; LocalizationGeneralScript.guiScriptStringTranslations(), textKeys[i] = LocalizationGeneralScript.outputNameGuiFileLos, i = i + 1)
		{
			LocalizationGeneralScript.inputNameGuiFileLos = textKeys[i];
		}
		yield return null;
		// The label words depend on textKeys keeping the order out of, questions, wrong, good.
		vande = textKeys[0];
		vragen = textKeys[1];
		fout = textKeys[2];
		goed = textKeys[3];
	}

	public virtual void Awake()
	{
		LocalizationGeneralScript = (LocalizationGeneral)UnityEngine.Object.FindObjectOfType(typeof(LocalizationGeneral));
		nGui_DisplayMenuScript = (nGui_DisplayMenu)UnityEngine.Object.FindObjectOfType(typeof(nGui_DisplayMenu));
		UIEventListener.Get(PopUpOkButton).onClick = new UIEventListener.VoidDelegate(this.exitWrongAwnserPopUp);
		UIEventListener.Get(exitButton).onClick = delegate(GameObject go) { exitButtonFunction(); };
		if (LocalizationGeneralScript.giveScriptsGuiStartFile)
		{
			// In this mode the untranslated keys are appended to the strings to write, which only
			// works because Awake runs before translateStrings replaces the keys.
			LocalizationGeneralScript.stringsToWrite = (string[])RuntimeServices.AddArrays(typeof(string), LocalizationGeneralScript.stringsToWrite, textKeys);
		}
	}

	public virtual void exitButtonFunction()
	{
		StartCoroutine_Auto(exitQuizEnd());
	}

	public virtual System.Collections.IEnumerator setUp()
	{
		if (runTranslationOnce)
		{
			// Translation runs once per component, since a second pass would feed already
			// translated text back in as keys.
			yield return StartCoroutine("translateStrings");
			runTranslationOnce = false;
		}
		generalHubScript = (generalHub)UnityEngine.Object.FindObjectOfType(typeof(generalHub));
		SelectionOfObjectsScript = generalHubScript.SelectionOfObjectsScript;
		nGui_QuizMainScript = (nGui_QuizMain)UnityEngine.Object.FindObjectOfType(typeof(nGui_QuizMain));
		nGui_PanelEffectsScript = (nGui_PanelEffects)UnityEngine.Object.FindObjectOfType(typeof(nGui_PanelEffects));
		FG_AutoLocateObjectScript = (FG_AutoLocateObject)UnityEngine.Object.FindObjectOfType(typeof(FG_AutoLocateObject));
		generalHubScript.disableScriptsDuringPopUps();
		nGui_PanelEffectsScript.panelInput = quizEndRoot;
		nGui_PanelEffectsScript.StartCoroutine_Auto(nGui_PanelEffectsScript.blendIn());
		// sizeTextY[i] holds the running height through row i. A row is stretched by a factor of
		// 2.4 of its half extent, which is 1.2 times its height, so rows get a gap. For example,
		// rows of height 20 and 30 give 24 and then 60.
		sizeTextY = new float[0];
		float sizeTextYCurrent = 0;
		bool once = true;
		float clipWidth = ((UIPanel)quizEndWrongAwnsersPanel.GetComponent(typeof(UIPanel))).clipRange.z * textWidthPercOfClip;
		GameObject temp = null;
		PrefabWrongAwnser.layer = WrongAwnsersGrid.layer;
		wrongAwnserList = nGui_QuizMainScript.fouteAntwoordenLijst;
		wrongAwnserPopUpTextenList = nGui_QuizMainScript.foutePopUpTextenLijst;
		wrongAwnserQuestionList = nGui_QuizMainScript.fouteAntwoordenVraagNrLijst;
		// A null list from the quiz leaves the grid empty, but the counts and grade are still
		// filled in below.
		if (!object.ReferenceEquals(wrongAwnserList, null))
		{
			for (int i = 0; i < wrongAwnserList.Count; i = i + 1)
			{
				GameObject AddPrefWrongAwnsersStyle = NGUITools.AddChild(WrongAwnsersGrid, PrefabWrongAwnser);
				addedObjs.Add(AddPrefWrongAwnsersStyle.gameObject);
				// The row index is stored as the object name, and the row's click handler parses
				// it back to pick the popup text.
				AddPrefWrongAwnsersStyle.gameObject.name = string.Empty + i;
				Component[] children = AddPrefWrongAwnsersStyle.GetComponentsInChildren(typeof(Transform));
				for (int j = 0; j < children.Length; j = j + 1)
				{
					Transform child = (Transform)children[j];
					if (child.name == "wrongAwnser")
					{
						((UILabel)child.GetComponent(typeof(UILabel))).text = wrongAwnserList[i];
						child.gameObject.layer = WrongAwnsersGrid.layer;
					}
					if (child.name == "backgroundText")
					{
						temp = child.gameObject;
					}
				}
				sizeWrongAwnserObj = NGUIMath.CalculateRelativeWidgetBounds(AddPrefWrongAwnsersStyle.transform);
				sizeTextYCurrent = sizeTextYCurrent + sizeWrongAwnserObj.extents.y * 2.4f;
				sizeTextY = (float[])RuntimeServices.AddArrays(typeof(float), sizeTextY, new float[1]
				{
					sizeTextYCurrent
				});
				Vector3 backgroundScale = temp.transform.localScale;
				backgroundScale.y = sizeWrongAwnserObj.extents.y * 2;
				temp.transform.localScale = backgroundScale;
				// The first row stays at the prefab position, and each later row moves down by the
				// total height of the rows before it.
				if (!once)
				{
					Vector3 position = AddPrefWrongAwnsersStyle.transform.localPosition;
					position.y = position.y - sizeTextY[i - 1];
					AddPrefWrongAwnsersStyle.transform.localPosition = position;
				}
				once = false;
			}
		}
		((UILabel)numberOfWrong.GetComponent(typeof(UILabel))).text = string.Empty + foutNr + " " + fout;
		((UILabel)numberOfGood.GetComponent(typeof(UILabel))).text = string.Empty + goedNr + " " + goed;
		((UILabel)overviewLabel.GetComponent(typeof(UILabel))).text = vande + " " + aantalVragen + " " + vragen;
		// Invariant culture makes the decimal separator a dot, so the split works whatever the
		// device locale is. For example, 7.25 formats as "7.3" and shows as 7 and 3.
		string gradeText = grade.ToString("F1", CultureInfo.InvariantCulture);
		string[] gradeSplitted = gradeText.Split(new char[] { '.' });
		((UILabel)gradeLabel.GetComponent(typeof(UILabel))).text = gradeSplitted[0];
		if (gradeSplitted.Length > 1)
		{
			((UILabel)gradeLabelDecimal.GetComponent(typeof(UILabel))).text = gradeSplitted[1];
		}
		else
		{
			((UILabel)gradeLabelDecimal.GetComponent(typeof(UILabel))).text = "0";
		}
	}

	public virtual void ActivateWrongAwnserPopUp()
	{
		((UILabel)PopUpwindowTitleLabel.GetComponent(typeof(UILabel))).text = wrongAwnserQuestionList[numberArrayButtonPressed];
		((UILabel)popUpText.GetComponent(typeof(UILabel))).text = wrongAwnserPopUpTextenList[numberArrayButtonPressed];
		NGUITools.SetActive(PopUpRoot, true);
		NGUITools.SetActive(quizEndRoot, false);
	}

	public virtual void exitWrongAwnserPopUp(GameObject wrongAwnserPopUpOkButton)
	{
		NGUITools.SetActive(PopUpRoot, false);
		NGUITools.SetActive(quizEndRoot, true);
	}

	public virtual System.Collections.IEnumerator exitQuizEnd()
	{
		nGui_DisplayMenuScript.StartCoroutine_Auto(nGui_DisplayMenuScript.applyDisplaySettings());
		// Rows made in setUp are destroyed here, but addedObjs is never cleared, so later exits
		// call Destroy again on entries that are already gone.
		for (int i = 0; i < addedObjs.Count; i = i + 1)
		{
			UnityEngine.Object.Destroy(addedObjs[i], 0f);
		}
		// Waits a frame so the destroyed rows are gone before the scripts that were paused during
		// the popup start up again.
		yield return null;
		generalHubScript.touchClickIsOnGui = false;
		if (FG_AutoLocateObjectScript != null)
		{
			FG_AutoLocateObjectScript.StartCoroutine_Auto(FG_AutoLocateObjectScript.resetCam());
		}
		SelectionOfObjectsScript.enabled = true;
		generalHubScript.enableScriptsDuringPopUps();
		nGui_PanelEffectsScript.panelInput = quizEndRoot;
		nGui_PanelEffectsScript.StartCoroutine_Auto(nGui_PanelEffectsScript.blendOut());
		enabled = false;
	}

	public virtual void Main()
	{
	}

	public string ________________SETTINGS = null;

	public float textWidthPercOfClip = default(float);

	public string goodAwnserWasColor = null;

	public string wrongAwnserColor = null;

	public string ________________INPUT = null;

	public GameObject quizEndRoot = null;

	public GameObject quizEndWrongAwnsersPanel = null;

	public GameObject gradeLabel = null;

	public GameObject gradeLabelDecimal = null;

	public GameObject overviewLabel = null;

	public GameObject numberOfWrong = null;

	public GameObject numberOfGood = null;

	public GameObject WrongAwnsersGrid = null;

	public GameObject PrefabWrongAwnser = null;

	public string ______INTERFACE = null;

	public GameObject exitButton = null;

	public string ______POPUP = null;

	public GameObject PopUpRoot = null;

	public GameObject PopUpDragPanel = null;

	public GameObject PopUpwindowTitleLabel = null;

	public GameObject popUpText = null;

	public GameObject PopUpOkButton = null;

	public string ________________ = null;

	[NonSerialized]
	private string[] textKeys = null;

	[NonSerialized]
	private List<string> wrongAwnserList = null;

	[NonSerialized]
	private List<string> wrongAwnserPopUpTextenList = null;

	[NonSerialized]
	private List<string> wrongAwnserQuestionList = null;

	public List<GameObject> addedObjs = new List<GameObject>();

	[NonSerialized]
	private Bounds sizeWrongAwnserObj = default(Bounds);

	public float[] sizeTextY = null;

	[NonSerialized]
	private nGui_QuizMain nGui_QuizMainScript = null;

	[NonSerialized]
	private generalHub generalHubScript = null;

	[NonSerialized]
	private SelectionOfObjects SelectionOfObjectsScript = null;

	[NonSerialized]
	private nGui_PanelEffects nGui_PanelEffectsScript = null;

	[NonSerialized]
	private LocalizationGeneral LocalizationGeneralScript = null;

	[NonSerialized]
	private nGui_DisplayMenu nGui_DisplayMenuScript = null;

	[NonSerialized]
	private FG_AutoLocateObject FG_AutoLocateObjectScript = null;

	public float grade = default(float);

	public int goedNr = default(int);

	public int foutNr = default(int);

	public float aantalVragen = default(float);

	public string vande = null;

	public string vragen = null;

	public string fout = null;

	public string goed = null;

	private bool runTranslationOnce = default(bool);

	public int numberArrayButtonPressed = default(int);

	public nGui_QuizEnd() : base()
	{
		textWidthPercOfClip = 0.75f;
		runTranslationOnce = true;
		textKeys = new string[4]
		{
			"0out of",
			"1questions",
			"2wrong",
			"3good"
		};
		goodAwnserWasColor = "[649d2d]";
		wrongAwnserColor = "[cd4444]";
		vande = "out of";
		vragen = "questions";
		fout = "wrong";
		goed = "good";
	}
}
