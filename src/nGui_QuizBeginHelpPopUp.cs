/*
 * Displays a scrollable help pop-up for the quiz start screen. Each enable fades the panel in. The
 * first enable also starts SetUp, which waits two frames, stacks the text blocks vertically by
 * their measured heights and resets the draggable panel. The exit button re-enables the quiz-begin
 * script, disables this script and hides the pop-up root.
 */
using System;
using UnityEngine;

[Serializable]
public class nGui_QuizBeginHelpPopUp : MonoBehaviour
{
	public virtual void Awake()
	{
		UIEventListener.Get(exitButon).onClick = delegate(GameObject go) { exitHelpPopUp(); };
		generalHubScript = (generalHub)FindObjectOfType(typeof(generalHub));
		nGui_PanelEffectsScript = (nGui_PanelEffects)FindObjectOfType(typeof(nGui_PanelEffects));
	}

	public virtual System.Collections.IEnumerator SetUp()
	{
		nGui_QuizBeginScript = generalHubScript.nGui_QuizBeginScript;
		yield return null;
		yield return null;
		for (int i = 0; i < textBlocks.Length; i++)
		{
			Vector3 position = textBlocks[i].transform.localPosition;
			position.y = -totalSizeY;
			textBlocks[i].transform.localPosition = position;
			// Each block is placed at minus the summed full heights (extents.y * 2) of the blocks
			// before it, e.g. heights 40 and 60 put the second block at -40 and a third at -100.
			totalSizeY = totalSizeY + NGUIMath.CalculateRelativeWidgetBounds(textBlocks[i].transform).extents.y * 2;
			print(totalSizeY);
		}
		yield return null;
		((UIDraggablePanel)draggableWindow.GetComponent(typeof(UIDraggablePanel))).ResetPosition();
	}

	public virtual void OnEnable()
	{
		nGui_PanelEffectsScript.panelInput = rootHelpPopUP;
		nGui_PanelEffectsScript.StartCoroutine(nGui_PanelEffectsScript.blendIn());
		// totalSizeY is never reset, so layout runs only on the first enable; repeating it would
		// push every block further down.
		if (setTextRightOnce)
		{
			StartCoroutine(SetUp());
			setTextRightOnce = false;
		}
	}

	public virtual void exitHelpPopUp()
	{
		nGui_QuizBeginScript.enabled = true;
		enabled = false;
		NGUITools.SetActive(rootHelpPopUP, false);
	}

	public virtual void Main()
	{
	}

	public nGui_QuizBeginHelpPopUp()
	{
		setTextRightOnce = true;
	}

	public GameObject rootHelpPopUP;

	public GameObject draggableWindow;

	public GameObject exitButon;

	public GameObject[] textBlocks;

	private float totalSizeY;

	private generalHub generalHubScript;

	private nGui_QuizBegin nGui_QuizBeginScript;

	private nGui_PanelEffects nGui_PanelEffectsScript;

	private bool setTextRightOnce;

}
