/*
 * Stacks panels downward from y 0, moving each one by the full height of its NGUI widget bounds.
 * PlaceButtonsCorrectlyY places only active panels and leaves no gaps.
 * PlaceButtonsCorrectlyPlusBackgroundsY places every panel with a gap between them, fills labels
 * from parallel string lists, and stretches each panel's background to the panel's height. It then
 * replaces the input lists with empty ones, so each call needs freshly filled inputs.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class nGui_DragableContentsYlocation : MonoBehaviour {
	
	public List<GameObject> inputAllPanels;
	/// <summary>
	/// The gap is this fraction of the first panel's height. For example, a first panel 40 high
	/// with 0.25 gives a gap of 10.
	/// </summary>
	public float tussenRuimtePercEersteObj = 0.25f;
	
	public string BackgroundObjName = "Background";
	
	public List<string> inputAllLabels;
	public List<string> inputAllLabels2;
	public string LabelObjName = "Label";
	public string LabelObjName2 = "Label2";
	
	
	public virtual void PlaceButtonsCorrectlyY (){
		
		bool activePanelsOnly = true;
		float curYPos = 0;
		
		for (int i = 0; i < inputAllPanels.Count; i++){
			// Inactive panels keep their position and take up no space in the stack.
			if (inputAllPanels[i].active == activePanelsOnly) {
				Vector3 panelPosition = inputAllPanels[i].transform.localPosition;
				panelPosition.y = curYPos;
				inputAllPanels[i].transform.localPosition = panelPosition;
	
				// extents.y times 2 is the full height, so the next panel starts at this panel's
				// bottom. With heights 40 and 30, the panels land at 0 and -40, and the next one
				// at -70.
				curYPos -= (NGUIMath.CalculateRelativeWidgetBounds(inputAllPanels[i].transform).extents.y*2);

			}
		}
			
			
		
	}
	
	
	
	
	
	
	
	public virtual void PlaceButtonsCorrectlyPlusBackgroundsY (){
		float tussenRuimte = 0;
		float curYpos = 0;
		float curHeight = 0;
		Transform curChild;
		Transform outputChildBackground = null;
		
		
		if (inputAllPanels == null || inputAllPanels.Count < 1) {
			Debug.LogError("input panel was null");
			return;}
		// The gap is computed once from panel 0 and used for every panel.
		tussenRuimte = (NGUIMath.CalculateRelativeWidgetBounds(inputAllPanels[0].transform).extents.y*2)*tussenRuimtePercEersteObj;
		
		
		for (int i = 0; i < inputAllPanels.Count; i++) {
			outputChildBackground = null;
			// Labels are matched by panel index i. When a label list is shorter than the panel
			// list, the later panels keep their existing text.
			foreach (Transform l  in inputAllPanels[i].transform) {
				curChild = l;
				if (curChild.name == BackgroundObjName) {
					outputChildBackground = curChild;
					continue;
				}
				else if (curChild.name == LabelObjName && inputAllLabels != null && inputAllLabels.Count > i) {
					(curChild.GetComponent(typeof(UILabel)) as UILabel).text = inputAllLabels[i];
					continue;
				}
				else if (curChild.name == LabelObjName2 && inputAllLabels2 != null && inputAllLabels2.Count > i) {
					(curChild.GetComponent(typeof(UILabel)) as UILabel).text = inputAllLabels2[i];
					continue;
				}
			}
				
			Vector3 panelPosition = inputAllPanels[i].transform.localPosition;
			panelPosition.y = curYpos;
			inputAllPanels[i].transform.localPosition = panelPosition;
			
			curHeight = (NGUIMath.CalculateRelativeWidgetBounds(inputAllPanels[i].transform).extents.y*2);
			
			// With heights 40 and 30 and a gap of 10, the panels sit at y 0 and -50, and the next
			// one starts at -90.
			curYpos = curYpos - curHeight - tussenRuimte;
				
			// Uses this panel's last child named BackgroundObjName; a panel without one has no
			// background to size.
			if (outputChildBackground != null) {
			Vector3 backgroundScale = outputChildBackground.localScale;
			backgroundScale.y = curHeight;
			outputChildBackground.localScale = backgroundScale;
			}
				
				
			}
		// After this, a second call with no new input hits the empty-list error and returns.
		inputAllPanels = new List<GameObject>();
		inputAllLabels = new List<string>();
		inputAllLabels2 = new List<string>();
		
	}
	
	public virtual void Main (){
	}
	
}
