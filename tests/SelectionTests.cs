// The model sorted by generalHub, picking, hiding the picked part, the other show/hide
// calls and the sides, driven through the example host as a user (mouse or touches) would.
using System;
using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each test builds its own Session through Open, so no state passes between tests; steps that
	/// share one session depend on the state that the commands before them left behind.
	/// </summary>
	public class SelectionTests
	{
		/// <summary>
		/// Replaced by every Open call, so the helpers that read it work only after Open has run in
		/// the current test.
		/// </summary>
		Session s;
		/// <summary>
		/// Keyed by the names in ModelParts and filled before translation renames the objects, so
		/// the tests can still reach a part after its displayed name has changed.
		/// </summary>
		readonly Dictionary<string, GameObject> parts = new Dictionary<string, GameObject>();

		// The parts are looked up before LocalizationGeneral renames them; before runs ahead of Start.
		void Open(string platform = "WindowsPlayer", string load = null, Action before = null)
		{
			s = new Session("mainScene", platform);
			// The optional load runs first, so its field changes are in place before `before` runs
			// and before the parts are looked up.
			if (load != null) s.Run(load);
			before?.Invoke();
			foreach (var p in ModelParts.Parts) parts[p.Name] = s.Host.Find(p.Name);
			// The parts are captured before one second of play passes, so the startup renaming
			// happens to objects the dictionary already holds.
			s.Run("wait 1");
		}

		/// <summary>
		/// "SuperDeep" also ends with "Deep", so it has to be tested first: "xSuperDeep" gives 3,
		/// "xDeep" gives 2, and every other tag gives 1.
		/// </summary>
		static int Level(string tag) { return tag.EndsWith("SuperDeep") ? 3 : tag.EndsWith("Deep") ? 2 : 1; }
		/// <summary>
		/// The names keep their list order, so an Assert.Equal on two results also checks the order
		/// of the parts.
		/// </summary>
		static string[] Names(IEnumerable<GameObject> l) { return l.Select(g => g.name).ToArray(); }
		string[] Names(Func<(string Parent, string Name, string Tag, float X, float Y, float Z), bool> f)
		{
			// The names are read from the live objects at call time, so after renaming they match
			// the renamed objects that the hub lists hold, in ModelParts order.
			return Names(ModelParts.Parts.Where(f).Select(p => parts[p.Name]));
		}

		// Renderer and collider of every part on exactly where `on` holds.
		void AssertShown(Func<(string Parent, string Name, string Tag, float X, float Y, float Z), bool> on, string step)
		{
			foreach (var p in ModelParts.Parts)
			{
				Assert.True(on(p) == parts[p.Name].renderer.enabled, step + ": renderer of " + p.Name);
				Assert.True(on(p) == parts[p.Name].collider.enabled, step + ": collider of " + p.Name);
			}
		}

		/// <summary>
		/// Checks only for the exact text "Error:"; lines that print a lowercase "error:" do not
		/// fail it.
		/// </summary>
		static void NoErrors(string output) { Assert.DoesNotContain("Error:", output); }

		[Fact]
		public void HubSortsPartsByParentSideAndLevel()
		{
			Open("Android");
			var hub = s.Get<generalHub>("Hub");
			// The expected lists follow ModelParts order, so the hub has to sort the parts in that
			// same order.
			Assert.Equal(Names(p => p.Parent == "skeleton"), Names(hub.parent00GameObjs));
			Assert.Equal(Names(p => p.Parent == "muscles"), Names(hub.parent01GameObjs));
			// No part has a third parent, so that slot stays empty.
			Assert.Empty(hub.parent02GameObjs);
			Assert.Equal(Names(p => p.Name.EndsWith("_left")), Names(hub.leftSideGameObject));
			Assert.Equal(Names(p => p.Name.EndsWith("_right")), Names(hub.rightSideGameObject));
			// A centre part is one whose name has no underscore, which means it has no side
			// suffix.
			Assert.Equal(Names(p => !p.Name.Contains('_')), Names(hub.centreGameObject));
			// The side survives the renaming: cleanUpGameObjectNames strips the word, the translation adds it back.
			Assert.All(hub.leftSideGameObject, g => Assert.EndsWith("(sinister)", g.name));
			Assert.All(hub.rightSideGameObject, g => Assert.EndsWith("(dexter)", g.name));
			Assert.All(hub.centreGameObject, g => Assert.DoesNotContain("(", g.name));
			var levels = new[] { hub.outputLVL01ObjectTags, hub.outputLVL02ObjectTags, hub.outputLVL03ObjectTags };
			var spec = new[] { hub.specParentLVL01ObjectTags, hub.specParentLVL02ObjectTags, hub.specParentLVL03ObjectTags };
			for (int l = 1; l <= 3; l++)
			{
				// levels[l - 1] holds level l; for example a "...Deep" tag lands in
				// outputLVL02ObjectTags.
				Assert.Equal(Names(p => Level(p.Tag) == l), Names(levels[l - 1]));
				// The specific-parent lists take only the muscles parts of each level, never the
				// skeleton parts.
				Assert.Equal(Names(p => Level(p.Tag) == l && p.Parent == "muscles"), Names(spec[l - 1]));
			}
		}

		[Theory]
		[InlineData("WindowsPlayer", "mouse")]
		[InlineData("Android", "touch")]
		public void ClickOrTapOnTheGuiDoesNotPickThePartUnderIt(string platform, string press)
		{
			Open(platform);
			var hub = s.Get<generalHub>("Hub");
			var sel = s.Get<SelectionOfObjects>("Hub");
			// The test button moved over the skull (468 606).
			s.Run("set testButton Transform localPosition -44,222,0");
			NoErrors(s.Run(press + " 468 606", "wait 0.1"));
			// A press on the button sets the GUI flag and leaves nameHitObject as the empty
			// string, so the skull beneath the button is not picked.
			Assert.True(hub.touchClickIsOnGui);
			Assert.Equal("", sel.nameHitObject);
			// The point 645 251 hits the left femur in the starting camera view; the later tests
			// use this same point to pick it.
			NoErrors(s.Run(press + " 645 251", "wait 0.1"));
			Assert.False(hub.touchClickIsOnGui);
			Assert.Equal(parts["Femur_left"].name, sel.nameHitObject);
		}

		[Fact]
		public void ClickPicksPartAndDoubleClickOnEmptySpaceClears()
		{
			Open();
			var sel = s.Get<SelectionOfObjects>("Hub");
			var orbit = s.Get<TBDragOrbit>("Main Camera");
			// A red selection colour means that color.g tells the white flash (g near 1) apart
			// from the settled red (g near 0).
			sel.selectieMat.color = new Color(1, 0, 0, 1);
			GameObject femur = parts["Femur_left"], tibia = parts["Tibia_left"];
			// The shared material is saved so the test can later check that it was swapped out and
			// then put back.
			Material bones = femur.renderer.sharedMaterial;
			GameObject label = s.Host.Find("selectionLabel"), hide = s.Host.Find("hideButton");
			Assert.False(hide.activeSelf);

			s.Run("mouse 645 251");
			Assert.Same(bones, femur.renderer.sharedMaterial); // not before 0.05 s
			string output = s.Run("frames 3");
			NoErrors(output);
			// Picking prints a select sound line on the host output.
			Assert.Contains("[sound] select", output);
			Assert.StartsWith("selection", femur.renderer.sharedMaterial.name);
			Assert.True(femur.renderer.sharedMaterial.color.g > 0.8f); // the flash starts white
			s.Run("wait 0.6");
			Assert.True(femur.renderer.sharedMaterial.color.g < 0.05f); // back to its colour (the loop stops one step short)
			// The label shows a colour-coded prefix and then the picked part's current, translated
			// name.
			Assert.Equal("[020202]selected[-] " + femur.name, ((UILabel)label.GetComponent(typeof(UILabel))).text);
			float textHeight = NGUIMath.CalculateRelativeWidgetBounds(s.Host.Find("selectionLabels").transform).size.y;
			Assert.True(textHeight >= 20);
			// The background is 1.1 times the text height and the button sits 45 below it; for a
			// text height of 20 that gives a scale of 22 and a y of -65.
			Assert.Equal(textHeight * 1.1f, s.Host.Find("selectionBackground").transform.localScale.y, 3);
			Assert.Equal(-(textHeight + 45), s.Host.Find("selectionMenuButton").transform.localPosition.y, 3);
			Assert.True(hide.activeSelf);
			Assert.False(s.Get<UICheckbox>("hideButton").isChecked);
			// Picking also moves the orbit camera's ideal position onto the picked part.
			Assert.Equal(femur.transform.position, orbit.idealPosition);

			// The camera now looks at the femur: the tibia is 89 pixels below the centre.
			NoErrors(s.Run("mouse 512 295", "wait 0.1"));
			Assert.Equal(tibia.name, sel.nameHitObject);
			// The part that lost the pick gets its own material back; the instance suffix is
			// removed before the names are compared.
			Assert.Equal("bones", femur.renderer.sharedMaterial.name.Replace(" (Instance)", ""));

			// Two empty clicks 0.5 s apart only arm the window; the next one within 0.4 s clears.
			s.Run("mouse 100 700", "wait 0.5", "mouse 100 700");
			// The two empty clicks did not clear the pick.
			Assert.Equal(tibia.name, sel.nameHitObject);
			NoErrors(s.Run("wait 0.2", "mouse 100 700", "frames 1"));
			Assert.Equal("", sel.nameHitObject);
			// Clearing also gives the last picked part its material back and leaves only the label
			// prefix.
			Assert.Equal("bones", tibia.renderer.sharedMaterial.name.Replace(" (Instance)", ""));
			Assert.Equal("[020202]selected[-] ", ((UILabel)label.GetComponent(typeof(UILabel))).text);
			Assert.False(hide.activeSelf);
		}

		[Fact]
		public void TapPicksPartAndDoubleTapOnEmptySpaceClears()
		{
			Open("Android");
			var sel = s.Get<SelectionOfObjects>("Hub");
			GameObject femur = parts["Femur_left"];
			NoErrors(s.Run("touch 645 251", "wait 0.1"));
			Assert.Equal(femur.name, sel.nameHitObject);
			Assert.StartsWith("selection", femur.renderer.sharedMaterial.name);
			Assert.True(s.Host.Find("hideButton").activeSelf);
			// A single tap on empty space leaves the pick in place.
			s.Run("touch 100 700", "wait 0.1");
			Assert.Equal(femur.name, sel.nameHitObject);
			// The same tap with the extra argument clears the pick, where the single tap did not.
			NoErrors(s.Run("touch 100 700 2", "frames 1"));
			Assert.Equal("", sel.nameHitObject);
			Assert.StartsWith("bones", femur.renderer.sharedMaterial.name);
			Assert.False(s.Host.Find("hideButton").activeSelf);
		}

		[Fact]
		public void HideCheckboxFadesThePickedPartOutAndIn()
		{
			Open();
			GameObject femur = parts["Femur_left"];
			s.Run("mouse 645 251", "wait 0.1");
			// Ten frames into the hide, the fade is running: the icons and labels have swapped and
			// the alpha lies partway between the two ends.
			NoErrors(s.Run("click hideButton", "frames 10"));
			Assert.True(s.Get<UICheckbox>("hideButton").isChecked);
			Assert.False(s.Host.Find("hideIcon").activeSelf);
			Assert.True(s.Host.Find("unHideIcon").activeSelf);
			Assert.False(s.Host.Find("hideLabel").activeSelf);
			Assert.True(s.Host.Find("unHideLabel").activeSelf);
			float a = femur.renderer.material.color.a;
			Assert.InRange(a, 0.1f, 0.9f);
			// While fading the part stays enabled; it is switched off only when the fade ends.
			Assert.True(femur.renderer.enabled);

			s.Run("click hideButton", "frames 1"); // during the fade: ignored
			Assert.True(femur.renderer.material.color.a < a);
			s.Run("wait 0.5");
			// At the end of the fade the renderer and the collider are both off, and alpha is set
			// back to 1 so that a later show starts from full colour.
			Assert.False(femur.renderer.enabled);
			Assert.False(femur.collider.enabled);
			Assert.Equal(1f, femur.renderer.material.color.a);

			NoErrors(s.Run("click hideButton", "frames 10"));
			// Showing turns the renderer and collider on at once and then fades the alpha up from
			// low.
			Assert.True(femur.renderer.enabled);
			Assert.True(femur.collider.enabled);
			Assert.InRange(femur.renderer.material.color.a, 0.1f, 0.9f);
			s.Run("wait 0.5");
			// Once the fade-in finishes, the part has its Diffuse shader again.
			Assert.Equal("Diffuse", femur.renderer.material.shader.name);
		}

		[Fact]
		public void FadesKeepTheirPartAndItsShader()
		{
			Open();
			GameObject femur = parts["Femur_left"], tibia = parts["Tibia_left"];
			var show = s.Get<ShowHideObjects>("Hub");
			// Hidden at once, then faded in: the part gets its own shader back.
			s.Run("mouse 645 251", "wait 0.1", "set Hub ShowHideObjects fadeInOut false", "click hideButton", "set Hub ShowHideObjects fadeInOut true", "click hideButton", "wait 1");
			Assert.True(femur.renderer.enabled);
			Assert.Equal("Diffuse", femur.renderer.material.shader.name);
			// Another part picked during a fade: the fade ends on its own part, the click is ignored.
			NoErrors(s.Run("click hideButton", "frames 10", "mouse 512 295", "wait 0.05", "click hideButton", "wait 1"));
			Assert.False(femur.renderer.enabled);
			Assert.Equal(1f, femur.renderer.material.color.a);
			Assert.Equal("Diffuse", femur.renderer.material.shader.name);
			Assert.True(tibia.renderer.enabled);
			// Hide all but the picked part during a fade: the fade ends and the next click works.
			NoErrors(s.Run("click hideButton", "frames 5", "send Hub hideAllButSelected", "wait 1"));
			// hideAllButSelected stops the running fade, so fadingOut is false and the next click
			// on the checkbox works.
			Assert.False(show.fadingOut);
			Assert.False(femur.renderer.enabled);
			s.Run("click hideButton", "wait 1");
			Assert.True(tibia.renderer.enabled);
		}

		[Fact]
		public void DoubleClickClearsWithoutASelectionLabel()
		{
			Open(load: "load mainScene Hub.SelectionOfObjects.selectObjectDisplayLabel=null");
			var sel = s.Get<SelectionOfObjects>("Hub");
			// The first empty click arms the window and the second, 0.2 s later, clears; with the
			// label set to null this must print no error.
			NoErrors(s.Run("mouse 645 251", "wait 0.2", "mouse 100 700", "wait 0.2", "mouse 100 700", "frames 1"));
			Assert.Equal("", sel.nameHitObject);
			Assert.False(s.Host.Find("hideButton").activeSelf);
		}

		[Fact]
		public void ShowHideCallsSwitchPartsByLevelParentAndSelection()
		{
			Open();
			// The steps run in order on one session, and each one starts from the state the step
			// before it left. A command string is split at '|', its parts run in order, and then
			// every part is checked against On. For example, parentNr 0 hides the skeleton so only
			// the muscles remain, parentNr 2 has no children so nothing changes, and after
			// hideAll, showing parentNr 3 shows nothing.
			var steps = new (string Commands, Func<(string Parent, string Name, string Tag, float X, float Y, float Z), bool> On)[]
			{
				("send Hub showLVL03ObjectTags", p => Level(p.Tag) == 3),
				("send Hub showLVL02ObjectTags", p => Level(p.Tag) >= 2),
				("send Hub showLVL01TagObject", p => true),
				("send Hub specificParentShowLVL03TagObject", p => p.Parent == "skeleton" || Level(p.Tag) == 3),
				("send Hub specificParentShowLVL02TagObject", p => p.Parent == "skeleton" || Level(p.Tag) >= 2),
				("send Hub specificParentShowLVL01TagObject", p => true),
				("set Hub ShowHideObjects parentNr 0|send Hub hideChildrenOfParentNr", p => p.Parent == "muscles"),
				("send Hub showChildrenOfParentNr", p => true),
				("set Hub ShowHideObjects parentNr 2|send Hub hideChildrenOfParentNr", p => true),
				("send Hub hideAll|set Hub ShowHideObjects parentNr 3|send Hub showChildrenOfParentNr", p => false),
				("send Hub unhideAll", p => true),
				("set Hub ShowHideObjects parentName skeleton|send Hub hideChildrenOfParent", p => p.Parent == "muscles"),
				("send Hub unhideAll|send Hub hideChildrenOfOtherParents", p => p.Parent == "skeleton"),
				("send Hub unhideAll|send Hub hideAllButSelected", p => true), // nothing picked: no change
			};
			foreach (var step in steps)
			{
				NoErrors(s.Run(step.Commands.Split('|')));
				AssertShown(step.On, step.Commands);
			}

			GameObject femur = parts["Femur_left"];
			// With the femur picked, hideAllButSelected keeps the femur drawn but turns its
			// collider off, and it switches off the renderer and collider of every other part.
			NoErrors(s.Run("mouse 645 251", "wait 0.1", "send Hub hideAllButSelected"));
			Assert.True(femur.renderer.enabled);
			Assert.False(femur.collider.enabled);
			Assert.All(parts.Values.Where(g => g != femur), g => Assert.False(g.renderer.enabled || g.collider.enabled));
		}

		[Fact]
		public void PartsGatheredFromTheirParentsHideAndShowAll()
		{
			// The parent objects are set in `before`, ahead of Start, because the hub lists are
			// not used here and the parts must be gathered from these parents.
			Open(load: "load mainScene Hub.ShowHideObjects.getChildrenFromGeneralHub=false",
				before: () => s.Get<ShowHideObjects>("Hub").parentObjs = new[] { s.Host.Find("skeleton"), s.Host.Find("muscles") });
			NoErrors(s.Run("send Hub hideAll"));
			AssertShown(p => false, "hideAll");
			NoErrors(s.Run("send Hub unhideAll"));
			AssertShown(p => true, "unhideAll");
		}

		// A load with a wrong change prints its error and leaves the scene it found awake.
		[Fact]
		public void WrongLoadKeepsTheSceneThatRuns()
		{
			Open();
			Assert.Contains("error: Hub has no Nope", s.Run("load mainScene Hub.Nope.x=1"));
			// The scene already running stays awake after the failed load: its translation is
			// still complete and picking still works.
			Assert.True(s.Get<LocalizationGeneral>("Hub").translationComplete);
			NoErrors(s.Run("mouse 645 251", "wait 0.1"));
			Assert.Equal(parts["Femur_left"].name, s.Get<SelectionOfObjects>("Hub").nameHitObject);
		}

		[Theory]
		[InlineData(null)]
		[InlineData("load mainScene Hub.LeftRightFunctionality.getLeftRightChildrenFromGeneralHub=false")]
		public void SidesHideAndShowTheirParts(string load)
		{
			// Runs once with the default setup and once with the sides gathered without the hub
			// lists; both must give the same results.
			Open(load: load);
			var lr = s.Get<LeftRightFunctionality>("Hub");
			Func<(string Parent, string Name, string Tag, float X, float Y, float Z), bool> left = p => p.Name.EndsWith("_left"), right = p => p.Name.EndsWith("_right");
			NoErrors(s.Run("send Hub hideLeftSide"));
			AssertShown(p => !left(p), "hideLeftSide");
			Assert.True(lr.leftSideIsHidden);
			NoErrors(s.Run("send Hub hideRightSide"));
			// Hiding the right side keeps the left side hidden; the two flags change independently
			// of each other.
			AssertShown(p => !left(p) && !right(p), "hideRightSide");
			Assert.True(lr.rightSideIsHidden);
			NoErrors(s.Run("send Hub showLeftSide"));
			AssertShown(p => !right(p), "showLeftSide");
			Assert.False(lr.leftSideIsHidden);
			NoErrors(s.Run("send Hub showRightSide"));
			AssertShown(p => true, "showRightSide");
			Assert.False(lr.rightSideIsHidden);
		}
	}
}
