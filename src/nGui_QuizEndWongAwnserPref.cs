/*
 * Handles the click on one wrong-answer row: it parses the parent object's name, the index setUp
 * assigned, into numberArrayButtonPressed and opens the explanation pop-up.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class nGui_QuizEndWongAwnserPref : MonoBehaviour
{
	public virtual void Awake()
	{
		nGui_QuizEndScript = (nGui_QuizEnd)FindObjectOfType(typeof(nGui_QuizEnd));
	}

	public virtual void OnClick()
	{
		nGui_QuizEndScript.numberArrayButtonPressed = UnityBuiltins.parseInt(transform.parent.gameObject.name);
		nGui_QuizEndScript.ActivateWrongAwnserPopUp();
	}

	public virtual void Main()
	{
	}

	public nGui_QuizEnd nGui_QuizEndScript;
}
