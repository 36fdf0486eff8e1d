/*
 * Builds the quiz results screen from the answer lists kept by nGui_QuizMain. setUp translates the
 * four label words once, disables other scripts, fades the panel in, adds one row per wrong answer
 * stacked by measured height, and fills the score and grade labels. Clicking a row opens an
 * explanation pop-up in place of the results screen, and its OK button swaps back. The exit button
 * runs exitQuizEnd, which destroys the rows, restores the other scripts and fades the panel out.
 */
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
		// Each pass stores the key as input, then the loop's iterator part runs the translation
		// and writes its output back into the same slot before advancing, so afterwards textKeys
		// holds translated text in key order.
		for (int i = 0; i < textKeys.Length; LocalizationGeneralScript.guiScriptStringTranslations(), textKeys[i] = LocalizationGeneralScript.outputNameGuiFileLos, i++)
		{
			LocalizationGeneralScript.inputNameGuiFileLos = textKeys[i];
		}
		yield return null;
		// Slots map by position: 0 to vande, 1 to vragen, 2 to fout, 3 to goed; setUp reads these
		// fields when filling the labels.
		vande = textKeys[0];
		vragen = textKeys[1];
		fout = textKeys[2];
		goed = textKeys[3];
	}

	public virtual void Awake()
	{
		LocalizationGeneralScript = (LocalizationGeneral)FindObjectOfType(typeof(LocalizationGeneral));
		nGui_DisplayMenuScript = (nGui_DisplayMenu)FindObjectOfType(typeof(nGui_DisplayMenu));
		UIEventListener.Get(PopUpOkButton).onClick = exitWrongAwnserPopUp;
		UIEventListener.Get(exitButton).onClick = delegate(GameObject go) { exitButtonFunction(); };
		if (LocalizationGeneralScript.giveScriptsGuiStartFile)
		{
			// When giveScriptsGuiStartFile is set, the keys are appended to stringsToWrite; Awake
			// runs before translateStrings, so these are still the untranslated keys.
			LocalizationGeneralScript.stringsToWrite = (string[])RuntimeServices.AddArrays(typeof(string), LocalizationGeneralScript.stringsToWrite, textKeys);
		}
	}

	public virtual void exitButtonFunction()
	{
		StartCoroutine(exitQuizEnd());
	}

	public virtual System.Collections.IEnumerator setUp()
	{
		if (runTranslationOnce)
		{
			// Translation runs only on the first setUp and is awaited, so the label words are
			// final before the labels below are filled.
			yield return StartCoroutine("translateStrings");
			runTranslationOnce = false;
		}
		generalHubScript = (generalHub)FindObjectOfType(typeof(generalHub));
		SelectionOfObjectsScript = generalHubScript.SelectionOfObjectsScript;
		nGui_QuizMainScript = (nGui_QuizMain)FindObjectOfType(typeof(nGui_QuizMain));
		nGui_PanelEffectsScript = (nGui_PanelEffects)FindObjectOfType(typeof(nGui_PanelEffects));
		FG_AutoLocateObjectScript = (FG_AutoLocateObject)FindObjectOfType(typeof(FG_AutoLocateObject));
		generalHubScript.disableScriptsDuringPopUps();
		nGui_PanelEffectsScript.panelInput = quizEndRoot;
		nGui_PanelEffectsScript.StartCoroutine(nGui_PanelEffectsScript.blendIn());
		sizeTextY = new float[0];
		float sizeTextYCurrent = 0;
		bool once = true;
		float clipWidth = ((UIPanel)quizEndWrongAwnsersPanel.GetComponent(typeof(UIPanel))).clipRange.z * textWidthPercOfClip;
		GameObject background = null;
		PrefabWrongAwnser.layer = WrongAwnsersGrid.layer;
		wrongAwnserList = nGui_QuizMainScript.fouteAntwoordenLijst;
		wrongAwnserPopUpTextenList = nGui_QuizMainScript.foutePopUpTextenLijst;
		wrongAwnserQuestionList = nGui_QuizMainScript.fouteAntwoordenVraagNrLijst;
		if (wrongAwnserList != null)
		{
			for (int i = 0; i < wrongAwnserList.Count; i++)
			{
				// Each row is named by its list index; the row's click handler parses that name
				// back into numberArrayButtonPressed.
				GameObject AddPrefWrongAwnsersStyle = NGUITools.AddChild(WrongAwnsersGrid, PrefabWrongAwnser);
				addedObjs.Add(AddPrefWrongAwnsersStyle);
				AddPrefWrongAwnsersStyle.name = i.ToString();
				Component[] children = AddPrefWrongAwnsersStyle.GetComponentsInChildren(typeof(Transform));
				for (int j = 0; j < children.Length; j++)
				{
					Transform child = (Transform)children[j];
					if (child.name == "wrongAwnser")
					{
						((UILabel)child.GetComponent(typeof(UILabel))).text = wrongAwnserList[i];
						child.gameObject.layer = WrongAwnsersGrid.layer;
					}
					if (child.name == "backgroundText")
					{
						background = child.gameObject;
					}
				}
				sizeWrongAwnserObj = NGUIMath.CalculateRelativeWidgetBounds(AddPrefWrongAwnsersStyle.transform);
				// sizeTextY[i] is the running total of row heights scaled by 2.4 for spacing, e.g.
				// rows with extents.y of 10 and 15 give 24 then 60.
				sizeTextYCurrent = sizeTextYCurrent + sizeWrongAwnserObj.extents.y * 2.4f;
				sizeTextY = (float[])RuntimeServices.AddArrays(typeof(float), sizeTextY, new float[1]
				{
					sizeTextYCurrent
				});
				// The backgroundText child is stretched to the row's unspaced height, extents.y *
				// 2.
				Vector3 backgroundScale = background.transform.localScale;
				backgroundScale.y = sizeWrongAwnserObj.extents.y * 2;
				background.transform.localScale = backgroundScale;
				// The first row keeps the prefab's position; row i moves down by sizeTextY[i - 1],
				// the total of all earlier rows, so with the numbers above row 1 moves down 24 and
				// row 2 moves down 60.
				if (!once)
				{
					Vector3 position = AddPrefWrongAwnsersStyle.transform.localPosition;
					position.y = position.y - sizeTextY[i - 1];
					AddPrefWrongAwnsersStyle.transform.localPosition = position;
				}
				once = false;
			}
		}
		((UILabel)numberOfWrong.GetComponent(typeof(UILabel))).text = foutNr + " " + fout;
		((UILabel)numberOfGood.GetComponent(typeof(UILabel))).text = goedNr + " " + goed;
		((UILabel)overviewLabel.GetComponent(typeof(UILabel))).text = vande + " " + aantalVragen + " " + vragen;
		// Invariant culture with F1 fixes the separator to '.', so the split gives whole and
		// decimal parts, e.g. 7.5 gives "7" and "5".
		string gradeText = grade.ToString("F1", CultureInfo.InvariantCulture);
		string[] gradeSplitted = gradeText.Split('.');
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

	/// <summary>
	/// numberArrayButtonPressed indexes the question and explanation lists copied from
	/// nGui_QuizMain, so a row click must set it before this runs.
	/// </summary>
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

	/// <summary>
	/// Display settings are reapplied and rows destroyed first. After one frame the touch flag, the
	/// camera reset (only when an FG_AutoLocateObject exists), selection and popup-disabled scripts
	/// are restored, then the panel fades out and this script disables itself.
	/// </summary>
	public virtual System.Collections.IEnumerator exitQuizEnd()
	{
		nGui_DisplayMenuScript.StartCoroutine(nGui_DisplayMenuScript.applyDisplaySettings());
		for (int i = 0; i < addedObjs.Count; i++)
		{
			Destroy(addedObjs[i], 0f);
		}
		yield return null;
		generalHubScript.touchClickIsOnGui = false;
		if (FG_AutoLocateObjectScript != null)
		{
			FG_AutoLocateObjectScript.StartCoroutine(FG_AutoLocateObjectScript.resetCam());
		}
		SelectionOfObjectsScript.enabled = true;
		generalHubScript.enableScriptsDuringPopUps();
		nGui_PanelEffectsScript.panelInput = quizEndRoot;
		nGui_PanelEffectsScript.StartCoroutine(nGui_PanelEffectsScript.blendOut());
		enabled = false;
	}

	public virtual void Main()
	{
	}

	public string ________________SETTINGS;

	public float textWidthPercOfClip;

	public string goodAwnserWasColor;

	public string wrongAwnserColor;

	public string ________________INPUT;

	public GameObject quizEndRoot;

	public GameObject quizEndWrongAwnsersPanel;

	public GameObject gradeLabel;

	public GameObject gradeLabelDecimal;

	public GameObject overviewLabel;

	public GameObject numberOfWrong;

	public GameObject numberOfGood;

	public GameObject WrongAwnsersGrid;

	public GameObject PrefabWrongAwnser;

	public string ______INTERFACE;

	public GameObject exitButton;

	public string ______POPUP;

	public GameObject PopUpRoot;

	public GameObject PopUpDragPanel;

	public GameObject PopUpwindowTitleLabel;

	public GameObject popUpText;

	public GameObject PopUpOkButton;

	public string ________________;

	private string[] textKeys;

	private List<string> wrongAwnserList;

	private List<string> wrongAwnserPopUpTextenList;

	private List<string> wrongAwnserQuestionList;

	public List<GameObject> addedObjs = new List<GameObject>();

	private Bounds sizeWrongAwnserObj;

	public float[] sizeTextY;

	private nGui_QuizMain nGui_QuizMainScript;

	private generalHub generalHubScript;

	private SelectionOfObjects SelectionOfObjectsScript;

	private nGui_PanelEffects nGui_PanelEffectsScript;

	private LocalizationGeneral LocalizationGeneralScript;

	private nGui_DisplayMenu nGui_DisplayMenuScript;

	private FG_AutoLocateObject FG_AutoLocateObjectScript;

	public float grade;

	public int goedNr;

	public int foutNr;

	public float aantalVragen;

	public string vande;

	public string vragen;

	public string fout;

	public string goed;

	private bool runTranslationOnce;

	public int numberArrayButtonPressed;

	public nGui_QuizEnd()
	{
		textWidthPercOfClip = 0.75f;
		runTranslationOnce = true;
		// Keys are translated in this order into vande, vragen, fout and goed; the English
		// defaults below apply until translateStrings finishes.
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
