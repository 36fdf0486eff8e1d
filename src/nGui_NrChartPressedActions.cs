/*
 * On click, reads this object's UILabel text as an integer and passes it to the scene's
 * nGui_popUpImageChart01 by setting pressedNumber and then calling pressedNumberOnChart. Text that
 * is not a number does nothing.
 */
using UnityEngine;

[System.Serializable]
public class nGui_NrChartPressedActions : MonoBehaviour {
	
	private nGui_popUpImageChart01 nGui_popUpImageChart01Script;
	
	private int nrText;

	public virtual  void  OnClick (){
		
		nGui_popUpImageChart01Script = (nGui_popUpImageChart01) FindObjectOfType (typeof(nGui_popUpImageChart01));
		if (int.TryParse ((GetComponent(typeof(UILabel)) as UILabel).text, out nrText)) {
			nGui_popUpImageChart01Script.pressedNumber = nrText;
			nGui_popUpImageChart01Script.pressedNumberOnChart ();
		}
	}

	public virtual void Main (){
	}
}
