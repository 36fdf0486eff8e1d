/*
 * Fits selection and quiz labels to their backgrounds: a coroutine started in Start sets the
 * selection label's wrap width, waits a frame, then stretches the background's height and places
 * the menu button below the measured text.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class nGui_adjustXYofWidgetBasedOnElement : MonoBehaviour {
	public string ____________SelectionLAbel;
	public 	GameObject		selectionCompParentObj;
	public GameObject		backGroundSelection;
	public	GameObject		textSelection;
	public 	GameObject		selectionLblParent;
	public	GameObject		menuButton;
	
	public string ____________QuizButtons;
	public GameObject background01;
	public GameObject label01;
	public GameObject label02;
	public GameObject label03;
	public GameObject label04;
	
	public void Start (){
		
		StartCoroutine(heightSelectionBasedOnText());
		
	}
	
	public virtual IEnumerator  heightSelectionBasedOnText (){
		
		
		((UILabel)(textSelection.GetComponent( typeof(UILabel) ))).lineWidth = (int) (backGroundSelection.transform.localScale.x - 74);
		// Waiting one frame lets the measured bounds follow the new lineWidth.
		yield return null;
		float yText = NGUIMath.CalculateRelativeWidgetBounds(selectionLblParent.transform).extents.y * 2;
		float xSelectedText = NGUIMath.CalculateRelativeWidgetBounds(selectionLblParent.transform).extents.x * 2;
		// Heights under 1 unit leave background and button as they are; e.g. yText 100 gives
		// background height 110 and button y -145.
		if(yText >= 1){
		Vector3 backScale = backGroundSelection.transform.localScale;
		backScale.y = yText*1.1f;
		backGroundSelection.transform.localScale = backScale;
		Vector3 buttonPosition = menuButton.transform.localPosition;
		buttonPosition.y = (-1*(yText + 45));
		menuButton.transform.localPosition = buttonPosition;
		}
		
	}
	
	public virtual void widthTextBasedOnBackground (){
		// Labels wrap 70 units inside background01's x scale: scale 400 gives lineWidth 330.
		float yWidth = background01.transform.localScale.x - 70;
		float hAdd = background01.transform.localScale.y;
		
		((UILabel)(label01.GetComponent( typeof(UILabel) ))).lineWidth = (int) yWidth;
		((UILabel)(label02.GetComponent( typeof(UILabel) ))).lineWidth = (int) yWidth;
		((UILabel)(label03.GetComponent( typeof(UILabel) ))).lineWidth = (int) yWidth;
		((UILabel)(label04.GetComponent( typeof(UILabel) ))).lineWidth = (int) yWidth;
	}
	
	public void Main (){}
}
