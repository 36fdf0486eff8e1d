using System;
using UnityEngine;

[Serializable]
public class nGui_QuizBeginHelpPopUp : MonoBehaviour
{
	public virtual void Awake()
	{
		UIEventListener.Get(exitButon).onClick = delegate(GameObject go) { exitHelpPopUp(); };
		generalHubScript = (generalHub)UnityEngine.Object.FindObjectOfType(typeof(generalHub));
		nGui_PanelEffectsScript = (nGui_PanelEffects)UnityEngine.Object.FindObjectOfType(typeof(nGui_PanelEffects));
	}

	/// <summary>
	/// Lays the text blocks out top to bottom, each placed at the running total height so far and
	/// then adding its own height. The two frames waited first give NGUI time to build the label
	/// widgets so their bounds are measured at full size.
	/// </summary>
	public virtual System.Collections.IEnumerator SetUp()
	{
		nGui_QuizBeginScript = generalHubScript.nGui_QuizBeginScript;
		yield return null;
		yield return null;
		for (int i = 0; i < textBlocks.Length; i = i + 1)
		{
			Vector3 position = textBlocks[i].transform.localPosition;
			position.y = -totalSizeY;
			textBlocks[i].transform.localPosition = position;
			totalSizeY = totalSizeY + NGUIMath.CalculateRelativeWidgetBounds(textBlocks[i].transform).extents.y * 2;
			print(totalSizeY);
		}
		// Waits one more frame so the panel sees the final block positions before it snaps its
		// scroll back to the start.
		yield return null;
		((UIDraggablePanel)((MonoBehaviour)draggableWindow.GetComponent(typeof(UIDraggablePanel)))).ResetPosition();
	}

	public virtual void OnEnable()
	{
		nGui_PanelEffectsScript.panelInput = rootHelpPopUP;
		nGui_PanelEffectsScript.StartCoroutine_Auto(nGui_PanelEffectsScript.blendIn());
		// Layout runs only on the first enable, because totalSizeY is never reset and a second run
		// would push every block further down.
		if (setTextRightOnce)
		{
			StartCoroutine_Auto(SetUp());
			setTextRightOnce = false;
		}
	}

	/// <summary>
	/// Hands input back to the quiz begin screen before this popup turns itself off.
	/// </summary>
	public virtual void exitHelpPopUp()
	{
		nGui_QuizBeginScript.enabled = true;
		enabled = false;
		NGUITools.SetActive(rootHelpPopUP, false);
	}

	public virtual void Main()
	{
	}

	public nGui_QuizBeginHelpPopUp() : base()
	{
		setTextRightOnce = true;
	}

	public GameObject rootHelpPopUP = null;

	public GameObject draggableWindow = null;

	public GameObject exitButon = null;

	public GameObject[] textBlocks = null;

	private float totalSizeY = default(float);

	[NonSerialized]
	private generalHub generalHubScript = null;

	[NonSerialized]
	private nGui_QuizBegin nGui_QuizBeginScript = null;

	[NonSerialized]
	private nGui_PanelEffects nGui_PanelEffectsScript = null;

	private bool setTextRightOnce = default(bool);

}
