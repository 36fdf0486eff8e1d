/*
 * Collects objects into a list and splits them into left and right groups, then hides or shows a
 * group by switching each member's renderer and collider together and recording the state in
 * leftSideIsHidden or rightSideIsHidden. Awake finds generalHub and LocalizationGeneral so that
 * Start can use them. Start either takes the hub's lists or builds them itself with addObjects and
 * findLeftRight. Every object in a group must have a renderer and a collider.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LeftRightFunctionality : MonoBehaviour {
	
	//¡¡----------INPUT----------!!	
	public string _________INPUT;
	public bool getChildrenFromGeneralHub = true;
	public bool getLeftRightChildrenFromGeneralHub = true;
	public GameObject[] parentObjects;
	
	//¡¡----------OUTPUT----------!!
	public string _________OUTPUT;
	public bool leftSideIsHidden;	
	public bool rightSideIsHidden;
	
	public string ________________;
	//	¡¡---REFERENCES---!!
	private generalHub generalHubScript; 	
	private LocalizationGeneral LocalizationGeneralScript; 
	
	public List<GameObject> globalObjectslist = new List<GameObject>();
	public List<GameObject> foundObjectsLeft = new List<GameObject>();
	public List<GameObject> foundObjectsRight = new List<GameObject>();	
	
	private string linksZoekNaam = "left";
	private string rechtsZoekNaam = "right";		
	
	
	public void Awake () {
		generalHubScript = FindObjectOfType(typeof(generalHub)) as generalHub;	
		LocalizationGeneralScript = FindObjectOfType(typeof(LocalizationGeneral)) as LocalizationGeneral;
	}
	
	
	public void Start () {
		// Taking the hub's list assigns a reference, so this script and generalHub share one list
		// object.
		if(!getChildrenFromGeneralHub) addObjects();
		else globalObjectslist = generalHubScript.outputListGameObjs;
		
		if(getLeftRightChildrenFromGeneralHub){
			foundObjectsLeft = generalHubScript.leftSideGameObject;
			foundObjectsRight = generalHubScript.rightSideGameObject;
		} 
		else findLeftRight();
	}


public void hideLeftSide(){
		for(int i = 0; i<foundObjectsLeft.Count; i++){
			foundObjectsLeft[i].renderer.enabled = false;
			foundObjectsLeft[i].collider.enabled = false;
		}
leftSideIsHidden = true;
}
	
public void hideRightSide(){
		for(int i = 0; i<foundObjectsRight.Count; i++){	
			foundObjectsRight[i].renderer.enabled = false;	
			foundObjectsRight[i].collider.enabled = false;
		}
rightSideIsHidden = true;
}
	

public void showLeftSide(){
		for(int i = 0; i<foundObjectsLeft.Count; i++){
			foundObjectsLeft[i].renderer.enabled = true;	
			foundObjectsLeft[i].collider.enabled = true;		
		}		
leftSideIsHidden = false;
}
	

public void showRightSide(){
		for(int i = 0; i<foundObjectsRight.Count; i++){	
			foundObjectsRight[i].renderer.enabled = true;
			foundObjectsRight[i].collider.enabled = true;			
		}
rightSideIsHidden = false;
}
	
public void addObjects(){	
	for(int i = 0; i < parentObjects.Length; i++){
		var firstItem = true;		
		// GetComponentsInChildren returns the parent's own Transform first, then descendants at
		// every depth, not only direct children.
		Transform[] children = parentObjects[i].GetComponentsInChildren<Transform>();
		for(int j = 0; j<children.Length; j++) {
			// skip the children[0] = parent					
			if(!firstItem) globalObjectslist.Add(children[j].gameObject);
			firstItem = false;
		}
	}
}	

public void findLeftRight () {
	linksZoekNaam = LocalizationGeneralScript.linksZoekNaam;
	rechtsZoekNaam = LocalizationGeneralScript.rechtsZoekNaam;
		
	// Parentheses are stripped and the terms lowercased because Contains is case-sensitive; a term
	// "(Left)" becomes "left" and matches "door_left" but not "Door_Left".
	linksZoekNaam = linksZoekNaam.Replace("(", string.Empty);
	linksZoekNaam = linksZoekNaam.Replace(")", string.Empty);			

	rechtsZoekNaam = rechtsZoekNaam.Replace("(", string.Empty);
	rechtsZoekNaam = rechtsZoekNaam.Replace(")", string.Empty);
	
	linksZoekNaam = linksZoekNaam.ToLower();
	rechtsZoekNaam = rechtsZoekNaam.ToLower();			
	
	// A name containing both terms goes to the left group only; matches are appended, so calling
	// this again adds duplicates.
	for(int i = 0; i<globalObjectslist.Count; i++) {	
		if(globalObjectslist[i].name.Contains(linksZoekNaam)) foundObjectsLeft.Add(globalObjectslist[i]);		
		else if(globalObjectslist[i].name.Contains(rechtsZoekNaam)) foundObjectsRight.Add(globalObjectslist[i]);			
			}
	}
	
	public void Main () {
		
	}
}
