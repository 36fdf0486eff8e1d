/*
 * Runs a search popup over scene objects and shows the chosen result in the 3D view. Start takes
 * its helper scripts from generalHub, then fills three parallel lists: allObjectsList holds the
 * names to search, completeObjectsList holds the objects, and allCompleteObjectsListOriginalName
 * holds their names. It also collects objects that must stay visible. go reads the input label and
 * runs search, which collects the matching names, and addButtons makes one NGUI button for each
 * match under Grid. A click on a result comes back through buttonFunc, which hides everything
 * under parents, shows the matches, starts locating and texture flashing, and closes the popup.
 * Enabling the component fades the panel in and pauses other scripts, and closeSearch or
 * exitSearch undo this.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class nGui_Search : MonoBehaviour
{
    public string ____________INPUT;

    /// <summary>
    /// Picks where addObjs gets its objects: true takes generalHub's output lists and its parent
    /// array, false walks the descendants of parents.
    /// </summary>
    public bool getChildrenFromGeneralInfo = true;

    public GameObject[] parents;

    /// <summary>
    /// Descendants of these parents that have a renderer end up in objectsAlwaysVisible. buttonFunc
    /// also leaves unhidden any parent whose name equals the first entry's name.
    /// </summary>
    public GameObject[] objsAlwaysVisibleParents;

    public string ____________NGUI;

    public GameObject rootGuiSearch;

    public GameObject FoundButtonsPanel;

    public GameObject Grid;

    public GameObject InputFieldLabel;

    public GameObject ButtonPrefab;

    public GameObject nothingFoundLabel;

    public GameObject searchingInProgressLabel;

    public GameObject loadingSearchObjectLabel;

    public string _____INTERFACE_BUTTONS;

    public GameObject goButton;

    public GameObject exitButton;

    public string ____________SETTINGS;

    public bool useFingerGestures = true;

    public bool knipperen = true;

    /// <summary>
    /// Seconds each flash phase lasts, so one cycle takes twice this. With 0.333 and aantalKnippers
    /// 3 there are six waits, about 2 seconds.
    /// </summary>
    public float knipSnelheid = 0.333f;

    public int aantalKnippers = 3;

    public Texture2D knipperText;

    /// <summary>
    /// When true, names are lowered and the localized left/right words and underscores are removed,
    /// so a left/right pair collapses into one search result.
    /// </summary>
    public bool linksRechts = true;

    public bool autoLocate = true;

    public bool backToMainMenuExit = true;

    public string ________________;

    private Manual3DNaviation Manual3DNaviationScript;

    private SelectionOfObjects SelectionOfObjectsScript;

    private generalHub generalHubScript;

    private nGui_PanelEffects nGui_PanelEffectsScript;

    private FG_AutoLocateObject FG_AutoLocateObjectScript;

    private LocalizationGeneral LocalizationGeneralScript;

    private ShowHideObjects ShowHideObjectsScript;

    private nGui_HubMenu nGui_HubMenuScript;

    public Texture2D[] originalText;

    /// <summary>
    /// Names that are searched and shown. After removeLeftRightMatches this list is shorter than
    /// the other two and no longer matches them by index.
    /// </summary>
    public List<string> allObjectsList;

    /// <summary>
    /// Matches completeObjectsList by index, so entry m names object m. buttonFunc rewrites these
    /// entries in place into the normalized form.
    /// </summary>
    public List<string> allCompleteObjectsListOriginalName;

    public List<GameObject> completeObjectsList;

    public string searchString = "Search...";

    public string[] foundSearchStrings;

    public List<GameObject> addedFoundButtons;

    public GameObject searchOBJ;

    /// <summary>
    /// Longest matching name seen during a search.
    /// </summary>
    private string grootsteSearchResultString;

    public List<GameObject> objectsAlwaysVisible;

    public string nameClickedButton;

    /// <summary>
    /// Running totals of button height: entry n is the combined height plus spacing of buttons 0 to
    /// n.
    /// </summary>
    private float[] sizeButtonY;

    private Bounds sizeFoundButtonObj;

    /// <summary>
    /// Objects made visible by clicks, waiting for knipper to flash them.
    /// </summary>
    public List<GameObject> ObjectsOn;

    /// <summary>
    /// True while knipper runs, so buttonFunc does not start a second one on top of it.
    /// </summary>
    private bool knippert;

    /// <summary>
    /// Defaults only; Start replaces both with the localized words.
    /// </summary>
    private string linksZoekNaam = "left";

    private string rechtsZoekNaam = "right";

    private Camera mainCam;

    /// <summary>
    /// The handlers are attached in Awake, but both use references that Start fills in.
    /// </summary>
    public virtual void Awake()
    {
        UIEventListener.Get(goButton).onClick = delegate
        {
            this.go();
        };
        UIEventListener.Get(exitButton).onClick = delegate
        {
            this.exitSearch();
        };
    }

    /// <summary>
    /// Order matters here: references and localized words must be set before addObjs fills the
    /// lists, and removeLeftRightMatches must run after, because it rewrites allObjectsList.
    /// </summary>
    public virtual IEnumerator Start()
    {
        this.mainCam = Camera.main;
        this.generalHubScript = (generalHub)FindObjectOfType(typeof(generalHub));
        this.nGui_PanelEffectsScript = this.generalHubScript.nGui_PanelEffectsScript;
        this.SelectionOfObjectsScript = this.generalHubScript.SelectionOfObjectsScript;
        this.Manual3DNaviationScript = this.generalHubScript.Manual3DNaviationScript;
        this.LocalizationGeneralScript = this.generalHubScript.LocalizationGeneralScript;
        this.ShowHideObjectsScript = this.generalHubScript.ShowHideObjectsScript;
        this.nGui_HubMenuScript = this.generalHubScript.nGui_HubMenuScript;
        this.FG_AutoLocateObjectScript = this.generalHubScript.FG_AutoLocateObjectScript;
        this.linksZoekNaam = this.LocalizationGeneralScript.linksCompNaam;
        this.rechtsZoekNaam = this.LocalizationGeneralScript.rechtsCompNaam;

        // These checks only log; Start carries on whatever they find.
        if (this.Manual3DNaviationScript==null && this.autoLocate && this.useFingerGestures==false)
        {
            Debug.LogError("smanualNavigationScript niet gevonden, wel nodig voor autolocate die aanstaat");

        }

        if (this.FG_AutoLocateObjectScript == null && this.autoLocate && this.useFingerGestures == true)
        {
            Debug.LogError("autoLocate voor finger gestures script niet gevonden, wel nodig voor autolocate die aanstaat");
        }


        yield return StartCoroutine("addObjs");

        if (this.linksRechts)
        {

            // This is not awaited, so the loading label below is hidden while this coroutine may
            // still be a frame from finishing.
            StartCoroutine(this.removeLeftRightMatches());
        }

        NGUITools.SetActive(this.loadingSearchObjectLabel, false);
    }

    /// <summary>
    /// Runs on every enable. closeSearch and exitSearch disable the component, so enabling it again
    /// shows the panel again.
    /// </summary>
    public virtual void OnEnable()
    {
        StartCoroutine(this.startUp());
    }

    public virtual IEnumerator startUp()
    {
        // On the first enable, OnEnable runs before Start, so the hub references are still unset.
        // Waiting one frame lets Start fill them first.
        yield return null;

        if (this.nothingFoundLabel!= null)
        {
            this.nothingFoundLabel.active = false;
        }

        if (this.searchingInProgressLabel != null)
        {
            this.searchingInProgressLabel.active = false;
        }

        this.nGui_PanelEffectsScript.panelInput = this.rootGuiSearch;
        this.nGui_PanelEffectsScript.StartCoroutine(this.nGui_PanelEffectsScript.blendIn());

        this.generalHubScript.disableScriptsDuringPopUps();

        yield break;
    }

    /// <summary>
    /// Each branch adds to the lists in lockstep, so one index points to the same object in every
    /// list. The lists are only added to and never cleared here.
    /// </summary>
    public virtual void addObjs()
    {
        if (!this.getChildrenFromGeneralInfo)
        {
            int parentNr = 0;
            while (parentNr < this.parents.Length)
            {
                bool isParentItself = true;
                int childNr = 0;
                // GetComponentsInChildren returns the parent's own Transform first. isParentItself skips
                // that first entry so only descendants are listed.
                Component[] componentsInChildren = this.parents[parentNr].GetComponentsInChildren(typeof(Transform));
                int length = componentsInChildren.Length;
                while (childNr < length)
                {
                    if (!isParentItself)
                    {
                        this.allObjectsList.Add(componentsInChildren[childNr].gameObject.name);
                        this.completeObjectsList.Add(componentsInChildren[childNr].gameObject);
                        this.allCompleteObjectsListOriginalName.Add(componentsInChildren[childNr].gameObject.name);
                    }
                    isParentItself = false;
                    childNr++;
                }
                parentNr++;
            }
        }
        if (this.getChildrenFromGeneralInfo)
        {
            // outputListTransforms is read with the count of outputListGameObjs, so both hub lists
            // must be the same length.
            for (int i = 0; i < this.generalHubScript.outputListGameObjs.Count; i++)
            {
                this.allCompleteObjectsListOriginalName.Add(this.generalHubScript.outputListTransforms[i].name);
                this.allObjectsList.Add(this.generalHubScript.outputListTransforms[i].name);
                this.completeObjectsList.Add(this.generalHubScript.outputListGameObjs[i]);
                // parents is replaced inside the loop, so it is taken from the hub only when the
                // hub list has entries.
                this.parents = this.generalHubScript.parentGameObjsInteraction;
            }
        }
        // isParentItself is set again for each parent, so each parent's own Transform (the first) is
        // skipped. As in generalHub, only objects with a renderer are listed.
        if (this.objsAlwaysVisibleParents.Length > 0)
        {
            int parentNr = 0;
            while (parentNr < this.objsAlwaysVisibleParents.Length)
            {
                bool isParentItself = true;
                int childNr = 0;
                Component[] componentArray = this.objsAlwaysVisibleParents[parentNr].GetComponentsInChildren(typeof(Transform));
                int length = componentArray.Length;
                while (childNr < length)
                {
                    if (!isParentItself && componentArray[childNr].renderer != null)
                    {
                        this.objectsAlwaysVisible.Add(componentArray[childNr].gameObject);
                    }
                    isParentItself = false;
                    childNr++;
                }
                parentNr++;
            }
        }
    }

    /// <summary>
    /// Destroy with a zero delay removes the buttons at the end of the frame, while the list is
    /// emptied at once.
    /// </summary>
    public virtual void removeOldSearchButtons()
    {
        for (int i = 0; i < this.addedFoundButtons.Count; i++)
        {
            Destroy(this.addedFoundButtons[i], 0f);
        }
        this.addedFoundButtons.Clear();
    }

    public virtual void go()
    {
        if (this.searchingInProgressLabel != null)
        {
            this.searchingInProgressLabel.active = true;
        }
        // The typed text replaces searchString, including the "Search..." default.
        this.searchString = ((UILabel)this.InputFieldLabel.GetComponent(typeof(UILabel))).text;
        print(this.searchString);
        StartCoroutine(this.search());
    }

    /// <summary>
    /// nameClickedButton must already be set by the result button before this call.
    /// </summary>
    public virtual void buttonFunc()
    {
        NGUITools.SetActive(this.loadingSearchObjectLabel, true);
        print("uitzetten");
        for (int i = 0; i < this.parents.Length; i++)
        {
            print(this.parents[i].name);
            // Only the first entry of objsAlwaysVisibleParents is compared, and only by name.
            bool alwaysVisibleParent = this.objsAlwaysVisibleParents.Length > 0 && this.parents[i].name == this.objsAlwaysVisibleParents[0].name;
            if (!alwaysVisibleParent)
            {
                print("zet uit");
                int j = 0;
                Component[] componentsInChildren = this.parents[i].GetComponentsInChildren(typeof(Renderer));
                int length = componentsInChildren.Length;
                while (j < length)
                {
                    if (((Renderer)componentsInChildren[j]).enabled)
                    {
                        ((Renderer)componentsInChildren[j]).enabled = false;
                    }
                    j++;
                }
                int k = 0;
                Component[] componentArray = this.parents[i].GetComponentsInChildren(typeof(Collider));
                int length1 = componentArray.Length;
                while (k < length1)
                {
                    if (((Collider)componentArray[k]).enabled)
                    {
                        ((Collider)componentArray[k]).enabled = false;
                    }
                    k++;
                }
            }
        }
        // This re-enables always-visible objects after hiding, in case they sit under one of the
        // hidden parents. Each of them has a renderer and needs a collider.
        for (int l = 0; l < this.objectsAlwaysVisible.Count; l++)
        {
            if (!this.objectsAlwaysVisible[l].renderer.enabled)
            {
                this.objectsAlwaysVisible[l].renderer.enabled = true;
            }
            if (!this.objectsAlwaysVisible[l].collider.enabled)
            {
                this.objectsAlwaysVisible[l].collider.enabled = true;
            }
        }
        // The clicked button carries a display name from allObjectsList. The stored original names
        // are normalized here the same way (lowercase, left/right stripped, underscores to spaces)
        // so both sides of a pair match it. A name that matches nothing leaves searchOBJ empty.
        this.nameClickedButton = this.nameClickedButton.ToLower();
        this.searchOBJ = null;
        for (int m = 0; m < this.allCompleteObjectsListOriginalName.Count; m++)
        {
            this.allCompleteObjectsListOriginalName[m] = this.allCompleteObjectsListOriginalName[m].ToLower();
            if (this.linksRechts)
            {
                this.allCompleteObjectsListOriginalName[m] = this.allCompleteObjectsListOriginalName[m].Replace(this.linksZoekNaam, string.Empty);
                this.allCompleteObjectsListOriginalName[m] = this.allCompleteObjectsListOriginalName[m].Replace(this.rechtsZoekNaam, string.Empty);
                this.allCompleteObjectsListOriginalName[m] = this.allCompleteObjectsListOriginalName[m].Replace("_", " ");
            }
            // Every entry that matches is shown. For example, "Arm_Left" and "Arm_Right" both
            // become "arm ", which matches the button "arm ", so both sides appear, and searchOBJ
            // ends up as the last match.
            if (this.nameClickedButton == this.allCompleteObjectsListOriginalName[m])
            {
                this.completeObjectsList[m].renderer.enabled = true;
                this.completeObjectsList[m].collider.enabled = true;
                this.searchOBJ = this.completeObjectsList[m];
                this.ObjectsOn.Add(this.completeObjectsList[m]);
            }
        }
        // autoLocating locates only searchOBJ, the last match.
        if (this.autoLocate)
        {

            StartCoroutine(this.autoLocating());
          

            
        }
        if (!this.knippert && this.knipperen)
        {
            StartCoroutine(this.knipper());
        }
        // Disabling a MonoBehaviour does not stop its coroutines, so the locating and flashing
        // started above keep running after the popup closes.
        this.closeSearch();
    }

    /// <summary>
    /// Results keep the order of allObjectsList. Each hit grows foundSearchStrings by building a
    /// new array.
    /// </summary>
    public virtual IEnumerator search()
    {
        yield return StartCoroutine("removeOldSearchButtons");
        this.searchString = this.searchString.ToLower();
        this.foundSearchStrings = new string[0];
        // Starting from a one-character string means any longer match replaces it.
        this.grootsteSearchResultString = "x";
        for (int i = 0; i < this.allObjectsList.Count; i++)
        {
            // The search is a plain substring match that ignores case; the list is only lowered
            // when linksRechts normalized it. An empty query matches every entry.
            if (this.allObjectsList[i].ToLower().Contains(this.searchString))
            {
                this.foundSearchStrings = (string[])RuntimeServices.AddArrays(typeof(string), this.foundSearchStrings, new string[] { this.allObjectsList[i] });
                if (this.allObjectsList[i].Length > this.grootsteSearchResultString.Length)
                {
                    this.grootsteSearchResultString = this.allObjectsList[i];
                }
            }
        }
        if (this.searchingInProgressLabel != null)
        {
            this.searchingInProgressLabel.active = false;
        }
        // The label is shown only when there are no results; otherwise buttons are built.
        if (this.foundSearchStrings.Length < 1 && this.nothingFoundLabel != null)
        {
            this.nothingFoundLabel.active = true;
        }
        else
        {
            if (this.nothingFoundLabel != null)
            {
                this.nothingFoundLabel.active = false;
            }
            this.addButtons();
        }
    }

    /// <summary>
    /// The first button's bounds set the label width and the spacing for all buttons. For example,
    /// extents of (100, 15) give a labelWidth of 133 and a spacing of 19.95.
    /// </summary>
    public virtual void addButtons()
    {
        
        if (this.ButtonPrefab == null)
        {
            Debug.LogError("Add nguiButton Pref to search script");
            return;
        }
        // The prefab and every child of each copy are moved to Grid's layer, so the grid's NGUI
        // camera draws them and they respond to clicks.
        this.ButtonPrefab.layer = this.Grid.layer;
        this.sizeButtonY = new float[0];
        bool firstOffset = true;
        bool firstButton = true;
        float buttonSpacing = 0.0f;
        float labelWidth = 0f;
        float totalHeight = 0f;
        Transform background = null;
        for (int buttonNr = 0; buttonNr < this.foundSearchStrings.Length; buttonNr++)
        {
            GameObject foundButton = NGUITools.AddChild(this.Grid, this.ButtonPrefab);
            if (firstButton)
            {
                labelWidth = NGUIMath.CalculateRelativeWidgetBounds(foundButton.transform).extents.x * 1.33f;
                buttonSpacing = NGUIMath.CalculateRelativeWidgetBounds(foundButton.transform).extents.y * 1.33f;
                firstButton = false;
            }
            foundButton.name = this.foundSearchStrings[buttonNr];
            this.addedFoundButtons.Add(foundButton);
            foundButton.transform.localScale = this.ButtonPrefab.transform.localScale;
            int childNr = 0;
            Component[] componentsInChildren = foundButton.GetComponentsInChildren(typeof(Transform));
            int length = componentsInChildren.Length;
            while (childNr < length)
            {
                componentsInChildren[childNr].gameObject.layer = this.Grid.layer;
                // The prefab's children are found by the names "Label", "ButtonBckgrnd",
                // "Background" and "Offset".
                if (componentsInChildren[childNr].gameObject.name == "Label")
                {
                    ((UILabel)componentsInChildren[childNr].GetComponentInChildren(typeof(UILabel))).text = foundButton.name;
                    ((UILabel)componentsInChildren[childNr].GetComponentInChildren(typeof(UILabel))).lineWidth = (int)labelWidth;

                }
                else
                {
                    if (componentsInChildren[childNr].gameObject.name == "ButtonBckgrnd")
                    {
                        // Both the button root and this child carry the result name, so the click
                        // script reports that name from either object.
                        componentsInChildren[childNr].name = this.foundSearchStrings[buttonNr];
                    }
                    else
                    {
                        if (componentsInChildren[childNr].gameObject.name == "Background")
                        {
                            background = (Transform)componentsInChildren[childNr];
                        }
                        else
                        {
                            // Each button needs exactly one "Offset" child. The first button keeps
                            // its place, and each later one reads the total height of the buttons
                            // before it.
                            if (componentsInChildren[childNr].gameObject.name == "Offset")
                            {
                                if (!firstOffset)
                                {
                                    Vector3 offsetPosition = componentsInChildren[childNr].transform.localPosition;
                                    // Button n moves down by sizeButtonY[n-1]. With 30-unit
                                    // buttons and 19.95 spacing, button 1 drops 49.95 and button 2
                                    // drops 99.9.
                                    offsetPosition.y = offsetPosition.y - this.sizeButtonY[buttonNr - 1];
                                    componentsInChildren[childNr].transform.localPosition = offsetPosition;
                                }
                                firstOffset = false;
                            }
                        }
                    }
                }
                childNr++;
            }
            this.sizeFoundButtonObj = NGUIMath.CalculateRelativeWidgetBounds(foundButton.transform);
            // Extents are half-sizes, so times 2 gives the full height, plus the spacing from the
            // first button.
            totalHeight = totalHeight + (this.sizeFoundButtonObj.extents.y * 2 + buttonSpacing);

            this.sizeButtonY = (float[])RuntimeServices.AddArrays(typeof(float), this.sizeButtonY, new float[] { totalHeight });

            // The background is scaled to 115% of the button height. This needs a child named
            // "Background" in the prefab, or background stays null.
            Vector3 backgroundScale = background.transform.localScale;
            backgroundScale.y = this.sizeFoundButtonObj.extents.y * 2 * 1.15f;
            background.transform.localScale = backgroundScale;
        }
        // Resets the draggable panel's scroll to its start, now that the list content has changed.
        if (this.FoundButtonsPanel != null)
        {
            ((UIDraggablePanel)this.FoundButtonsPanel.GetComponent(typeof(UIDraggablePanel))).ResetPosition();
        }
    }

    /// <summary>
    /// Normalizes each name, then removes duplicates. For ["a","b","a"], index 0 is replaced with
    /// the marker and removed, leaving ["b","a"], so the last copy of each name is kept.
    /// </summary>
    public virtual IEnumerator removeLeftRightMatches()
    {
        int i;


        for (i = 0; i < this.allObjectsList.Count; i++)
        {
            allObjectsList[i] = allObjectsList[i].ToLower();
            // The right word is removed before the left one, and buttonFunc does it the other way
            // round.
            allObjectsList[i] = allObjectsList[i].Replace(this.rechtsZoekNaam, string.Empty);
            allObjectsList[i] = allObjectsList[i].Replace(this.linksZoekNaam, string.Empty);
            allObjectsList[i] = allObjectsList[i].Replace("_", " ");
        }
        for (i = 0; i < this.allObjectsList.Count; i++)
        {
            for (int j = i + 1; j < this.allObjectsList.Count; j++)
            {
                if (this.allObjectsList[i] != this.allObjectsList[j])
                {
                    continue;
                }
                this.allObjectsList[i] = "eruit";
            }
        }
        yield return null;

        // Walking backwards keeps RemoveAt from shifting entries that have not been checked yet.
        for (i = this.allObjectsList.Count - 1; i > -1; i--)
        {
            if (this.allObjectsList[i] == "eruit")
            {
                this.allObjectsList.RemoveAt(i);
            }

        }
    }
   

    

    /// <summary>
    /// Saves each object's current _MainTex, then swaps between knipperText and the saved textures
    /// aantalKnippers times, waiting knipSnelheid seconds per phase.
    /// </summary>
    public virtual IEnumerator knipper()
    {
        this.knippert = true;
        int count = this.ObjectsOn.Count;
        this.originalText = new Texture2D[0];
        this.SelectionOfObjectsScript.clearSelections();
        for (int j = 0; j < count; j++)
        {
            // Saving one texture per frame means the saved entry l belongs to ObjectsOn[l] for the
            // restore loop.
            this.originalText = (Texture2D[])RuntimeServices.AddArrays(typeof(Texture2D), this.originalText, new Texture2D[] { this.ObjectsOn[j].renderer.material.GetTexture("_MainTex") as Texture2D });
            yield return null;
        }
        // With no objects, nothing is waited for or swapped.
        if (count > 0)
        {
            for (int i = 0; i < this.aantalKnippers; i++)
            {
                yield return new WaitForSeconds(this.knipSnelheid);
                for (int k = 0; k < count; k++)
                {
                    this.ObjectsOn[k].renderer.material.mainTexture = this.knipperText;
                }
                yield return new WaitForSeconds(this.knipSnelheid);
                for (int l = 0; l < count; l++)
                {
                    this.ObjectsOn[l].renderer.material.mainTexture = this.originalText[l];
                }
            }
        }
        yield return null;
        // The list is cleared only after the blink, so objects picked during a blink are shown
        // but not blinked.
        this.ObjectsOn.Clear();
        this.knippert = false;
    }

    /// <summary>
    /// Only the FG_AutoLocateObject path runs here; Manual3DNaviation is not used for locating in
    /// this method.
    /// </summary>
    public virtual IEnumerator autoLocating()
    {
    
        

            if (this.FG_AutoLocateObjectScript != null && this.searchOBJ != null)
            {
                // The flag is reset, and the code waits one frame before zooming, so the GUI click
                // is not taken as a scene touch. With no match there is nothing to zoom to.
                this.generalHubScript.touchClickIsOnGui = false;
                yield return null;
                this.FG_AutoLocateObjectScript.locateZoomTarget = this.searchOBJ.transform;
                // The zoom coroutine runs on the locate script itself, so it goes on whatever
                // happens to this component.
                this.FG_AutoLocateObjectScript.StartCoroutine(this.FG_AutoLocateObjectScript.zoomLocateRotateObject());
            }
        
    }

    /// <summary>
    /// Undoes startUp: the popup is hidden, buttons are removed, hub scripts are resumed and the
    /// panel fades out. It does not go back to the menu.
    /// </summary>
    public virtual void closeSearch()
    {
        this.enabled = false;
        this.removeOldSearchButtons();

        NGUITools.SetActive(this.loadingSearchObjectLabel, false);
        this.generalHubScript.enableScriptsDuringPopUps();
        this.nGui_PanelEffectsScript.panelInput = this.rootGuiSearch;
        this.nGui_PanelEffectsScript.StartCoroutine(this.nGui_PanelEffectsScript.blendOut());
    }

    /// <summary>
    /// Same steps as closeSearch, and when backToMainMenuExit is set it also re-enables the hub
    /// menu script.
    /// </summary>
    public virtual void exitSearch()
    {
        this.enabled = false;
        this.removeOldSearchButtons();
      
        NGUITools.SetActive(this.loadingSearchObjectLabel, false);
        
        this.generalHubScript.enableScriptsDuringPopUps();
        this.nGui_PanelEffectsScript.panelInput = this.rootGuiSearch;
        this.nGui_PanelEffectsScript.StartCoroutine(this.nGui_PanelEffectsScript.blendOut());
        if (this.backToMainMenuExit)
        {
            this.nGui_HubMenuScript.enabled = true;
        }
    }

}
