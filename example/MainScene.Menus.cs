// The example host's mainScene menus: the hub, search, chart pop-up, display menu and settings
// menu, as the scene file holds them. Each script sits disabled on an active object (generalHub
// and the others find it with FindObjectOfType) and its panel root starts inactive.
using UnityEngine;
using static Example.Kit;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>
		/// The five builders take no arguments and return nothing; they share UiRoot, InputPanels
		/// and the Kit helpers.
		/// </summary>
		static partial void BuildMenus()
		{
			BuildHubMenu();
			BuildSearch();
			BuildChart();
			BuildDisplayMenu();
			BuildSettingsMenu();
		}

		/// <summary>A button with its caption beside it (a caption under a scaled widget would be scaled too).</summary>
		static GameObject Captioned(string name, GameObject parent, string text, float x, float y, float w = 300, float h = 40)
		{
			// The caption is placed on parent at the button's position rather than inside the
			// button, whose localScale is its size. Its default text size is 20.
			GameObject button = Button(name, parent, x, y, w, h);
			Label(name + "Label", parent, text, x, y);
			return button;
		}

		/// <summary>A checkbox row: the checkbox object with its background (the collider) and caption under it.</summary>
		static GameObject Checkbox(string name, GameObject parent, string text, float y, bool on, GameObject radioRoot = null)
		{
			// The row carries the UICheckbox. Its child "Background" is the button with the
			// collider, and the caption sits 40 px to the right.
			GameObject row = Obj(name, parent, 0, y);
			Button("Background", row, 0, 0, 300, 40);
			Label("Label", row, text, 40, 0);
			// Checkboxes given the same radioRoot get that transform as radioButtonRoot; rows
			// without one get no root set.
			Add<UICheckbox>(row, c => { c.startsChecked = on; if (radioRoot != null) c.radioButtonRoot = radioRoot.transform; });
			return row;
		}

		static GameObject PanelRoot(string name, float w, float h)
		{
			// The root is made inactive; its background is sized by scale, w by h.
			GameObject root = Inactive(Obj(name, UiRoot));
			Sprite(name + "Background", root, 0, 0, w, h);
			return root;
		}

		static void BuildHubMenu()
		{
			// Unlike search, display and settings, the hub root is not added to InputPanels.
			GameObject root = PanelRoot("hubRoot", 400, 520);
			Label("hubTitle", root, "menu", 0, 220, 24);
			// The init runs right after AddComponent, and enabled is set false only after every
			// reference is assigned.
			Add<nGui_HubMenu>(Obj("HubMenu", UiRoot), h =>
			{
				h.rootMenuPopUp = root;
				// The hub buttons stand 60 px apart from y 160 down to -220.
				h.startSearchButton = Captioned("searchButton", root, "search", 0, 160);
				h.ChartButton = Captioned("chartButton", root, "chart", 0, 100);
				h.startQuizButton = Captioned("quizButton", root, "quiz", 0, 40);
				h.startDisplayMenu = Captioned("displayButton", root, "display", 0, -20);
				h.startSettingsMenu = Captioned("settingsButton", root, "settings", 0, -80);
				h.exitPopUpMenuButton = Captioned("hubExitButton", root, "back", 0, -160);
				h.quitButton = Captioned("quitButton", root, "quit", 0, -220);
				h.enabled = false;
			});
		}

		static void BuildSearch()
		{
			GameObject root = PanelRoot("searchRoot", 600, 620);
			InputPanels.Add(root);
			// The input label and its 400x40 background sprite share the same position.
			GameObject input = Label("searchInput", root, "", -60, 260);
			Sprite("searchInputBackground", root, -60, 260, 400, 40);
			GameObject results = Obj("searchResults", root, 0, 180);
			Add<UIDraggablePanel>(results);
			GameObject grid = Obj("searchGrid", results);

			// The result button: its Offset moves each one under the one before; ButtonBckgrnd is
			// renamed to the result, so its click says which.
			GameObject prefab = Obj("searchResultButton");
			// The prefab has no parent, so Obj leaves its layer unset. GuiLayer is set before the
			// children are made, and Obj copies a parent's layer to each child.
			prefab.layer = GuiLayer;
			GameObject offset = Obj("Offset", prefab);
			GameObject click = Button("ButtonBckgrnd", offset, 0, 0, 400, 30);
			Add<nGui_SearchButtonPrefabScript>(click);
			Sprite("Background", offset, 0, 0, 420, 30);
			Label("Label", offset, "result", 0, 0);
			Prefab(prefab);

			Add<nGui_Search>(Obj("Search", UiRoot), s =>
			{
				s.rootGuiSearch = root;
				s.FoundButtonsPanel = results;
				s.Grid = grid;
				s.InputFieldLabel = input;
				s.ButtonPrefab = prefab;
				s.nothingFoundLabel = Label("nothingFoundLabel", root, "nothing found", 0, 120);
				s.searchingInProgressLabel = Label("searchingLabel", root, "searching...", 0, 80);
				s.loadingSearchObjectLabel = Label("loadingSearchLabel", root, "loading...", 0, 40);
				// A 100 px wide go button to the right of the input, at x 220.
				s.goButton = Captioned("searchGoButton", root, "go", 220, 260, 100);
				s.exitButton = Captioned("searchExitButton", root, "back", 0, -270);
				s.knipperText = Tex("blink");
				s.enabled = false;
			});
		}

		static void BuildChart()
		{
			GameObject root = PanelRoot("chartRoot", 900, 600);
			GameObject image = Sprite("chartImage", root, 200, 0, 460, 560);
			// A chart texture of the same 460x560 size as the sprite.
			image.AddComponent<UITexture>().mainTexture = Tex("chart", 460, 560);
			string[] entries =
			{
				"1  cranium: encloses the brain",
				"2  clavicula: joins the arm to the trunk",
				"3  humerus: the bone of the upper arm",
				"4  pelvis: carries the trunk on the legs",
				"5  os femoris: the thigh bone",
				"6  tibia: the shin bone",
			};
			// One x,y pair per entry: row i places number i+1. The loop indexes this table by the
			// entries count, six.
			float[,] points = { { 200, 230 }, { 300, 200 }, { 320, 100 }, { 200, -20 }, { 300, -120 }, { 300, -220 } };
			for (int i = 0; i < entries.Length; i++)
			{
				// Each label shows its number, "1" to "6", and gets a Collider and
				// nGui_NrChartPressedActions so it can be clicked.
				GameObject nr = Label("chartNr" + (i + 1), root, (i + 1).ToString(), points[i, 0], points[i, 1]);
				Add<Collider>(nr);
				Add<nGui_NrChartPressedActions>(nr);
			}
			// The side marker on the chart: a label that is not a number.
			GameObject side = Label("chartSideLabel", root, "R", 100, 260);
			Add<Collider>(side);
			Add<nGui_NrChartPressedActions>(side);

			Add<nGui_popUpImageChart01>(Obj("ChartPopUp", UiRoot), c =>
			{
				c.rootChartPopUp = root;
				c.textLeftLabel = Label("chartTextLeft", root, "tap a number", -280, 0);
				// The left text label gets a pressed-actions component of its own.
				Add<nGui_TextLeftPressedActions>(c.textLeftLabel);
				c.textLeftPerNumber = entries;
				c.exitButton = Captioned("chartExitButton", root, "back", -280, -260);
				c.enabled = false;
			});
		}

		static void BuildDisplayMenu()
		{
			GameObject root = PanelRoot("displayRoot", 500, 560);
			InputPanels.Add(root);
			Label("displayTitle", root, "display", 0, 250, 24);
			GameObject rows = Obj("displayRows", root, -60, 200);
			// Rows stand 40 px apart; skeleton, muscles, superficial and full start checked.
			GameObject skeleton = Checkbox("skeletonCheckbox", rows, "skeleton", 0, true);
			GameObject muscles = Checkbox("musclesCheckbox", rows, "muscles", -40, true);
			// The sub-button roots sit at the rows' origin, so their children's y values line up
			// with the main rows.
			GameObject muscleSub = Obj("musclesSubButtons", rows);
			// The three muscle sub-checkboxes share musclesSubButtons as their radio root, and the
			// three skin ones share skinSubButtons. The main checkboxes get no root.
			GameObject superficial = Checkbox("muscleSuperficialCheckbox", muscleSub, "superficial", -80, true, muscleSub);
			GameObject deep = Checkbox("muscleDeepCheckbox", muscleSub, "deep", -120, false, muscleSub);
			GameObject deep02 = Checkbox("muscleDeep02Checkbox", muscleSub, "deeper", -160, false, muscleSub);
			GameObject skin = Checkbox("skinCheckbox", rows, "skin", -200, false);
			GameObject skinSub = Obj("skinSubButtons", rows);
			GameObject full = Checkbox("skinFullCheckbox", skinSub, "full", -240, true, skinSub);
			GameObject half = Checkbox("skinHalfCheckbox", skinSub, "half", -280, false, skinSub);
			GameObject trans = Checkbox("skinTransCheckbox", skinSub, "transparent", -320, false, skinSub);

			Add<nGui_DisplayMenu>(Obj("DisplayMenu", UiRoot), d =>
			{
				d.displayPopUpRoot = root;
				d.applyButton = Captioned("displayApplyButton", root, "apply", -110, -240, 200);
				d.exitButton = Captioned("displayExitButton", root, "back", 110, -240, 200);
				// The loading label and screen hang under UiRoot, not the panel root, and start
				// inactive.
				d.loadingGUI = Inactive(Label("displayLoading", UiRoot, "loading...", 0, 0, 30));
				d.loadingScrn = Inactive(Sprite("displayLoadingScreen", UiRoot, 0, 0, 1024, 768));
				d.SkeletalMainCheckbox = skeleton;
				d.musclesSubButtonsRoot = muscleSub;
				d.MuscleMainCheckbox = muscles;
				d.MuscleSuperficialCheckbox = superficial;
				d.MuscleDeepCheckbox = deep;
				d.MuscleDeep02Checkbox = deep02;
				d.SkinSubButtonsRoot = skinSub;
				d.SkinMainCheckbox = skin;
				d.SkinFullCheckbox = full;
				d.SkinHalfCheckbox = half;
				d.SkinTransCheckbox = trans;
				// All nine checkboxes, main and sub.
				d.allButtonsAndSubButtons = new[] { skeleton, muscles, superficial, deep, deep02, skin, full, half, trans };
				d.skinFull = SkinFull;
				d.skinHalf = SkinHalf;
				d.normalSkinMaterial = SkinMat;
				d.transSkinMaterial = SkinTransMat;
				d.enabled = false;
			});
		}

		static void BuildSettingsMenu()
		{
			GameObject root = PanelRoot("settingsRoot", 500, 400);
			InputPanels.Add(root);
			Label("settingsTitle", root, "settings", 0, 170, 24);
			GameObject look = Obj("settingsLook", root, -60, 110);
			// Two radio groups, each with its parent as root: easy or realistic with easy on, and
			// low or high quality with low on.
			GameObject easy = Checkbox("easyCheckbox", look, "easy", 0, true, look);
			GameObject realistic = Checkbox("realisticCheckbox", look, "realistic", -40, false, look);
			GameObject quality = Obj("settingsQuality", root, -60, -10);
			GameObject low = Checkbox("lowQualityCheckbox", quality, "low quality", 0, true, quality);
			GameObject high = Checkbox("highQualityCheckbox", quality, "high quality", -40, false, quality);

			Add<nGui_SettingsMenu>(Obj("SettingsMenu", UiRoot), s =>
			{
				s.settingsMenuRoot = root;
				s.applyButton = Captioned("settingsApplyButton", root, "apply", -110, -150, 200);
				s.exitButton = Captioned("settingsExitButton", root, "back", 110, -150, 200);
				s.checkBoxEasy = easy;
				s.checkBoxRealistic = realistic;
				s.checkBoxlowQuality = low;
				s.checkBoxHighQuality = high;
				s.loadingGUI = Inactive(Label("settingsLoading", UiRoot, "loading...", 0, -40, 30));
				// The four checkboxes of both groups.
				s.allCheckBoxes = new[] { easy, realistic, low, high };
				s.muscleMaterial = MuscleMat;
				s.bonesMaterial = BoneMat;
				s.skinMaterial = SkinMat;
				s.highQualityMaterial = HighQualityMat;
				s.lowQualityMaterial = LowQualityMat;
				s.muscleEasyTexture = MuscleEasy;
				s.muscleRealisticTexture = MuscleRealistic;
				s.bonesEasyTexture = BoneEasy;
				s.bonesRealisticTexture = BoneRealistic;
				s.enabled = false;
			});
		}
	}
}
