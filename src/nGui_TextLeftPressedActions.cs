/*
 * Declares a number and a chart popup reference, with an empty Main.
 */
using UnityEngine;

[System.Serializable]
public class nGui_TextLeftPressedActions : MonoBehaviour {
	int number;

	nGui_popUpImageChart01 nGui_popUpImageChart01Script;

	public virtual void Main (){
	}
}
