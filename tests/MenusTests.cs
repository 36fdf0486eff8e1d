/*
 * Checks the hub menu of mainScene and the panels it opens: search, chart, display, settings,
 * information and quiz. It also checks the blend animations between them and the pause of camera
 * orbit and part selection while a panel is open. The helpers read state straight from the scene:
 * On means active in hierarchy, Shown means renderer and collider both enabled, and Paused means
 * TBDragOrbit and SelectionOfObjects both disabled.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MenusTests
	{
		static bool On(Session s, string name) { return s.Host.Find(name).activeInHierarchy; }
		/// <summary>
		/// Both must be on: a part with only its renderer or only its collider enabled does not
		/// count as shown.
		/// </summary>
		static bool Shown(Session s, string part) { return s.Host.Find(part).renderer.enabled && s.Host.Find(part).collider.enabled; }
		static bool Paused(Session s) { return !s.Get<TBDragOrbit>("Main Camera").enabled && !s.Get<SelectionOfObjects>("Hub").enabled; }

		/// <summary>
		/// Android is the default platform; the 2 s wait comes before the menu click, and 1 s more
		/// lets the hub finish opening.
		/// </summary>
		static Session OpenHub(string platform = "Android")
		{
			var s = new Session("mainScene", platform);
			s.Run("wait 2", "click menuButton", "wait 1");
			return s;
		}

		[Theory]
		[InlineData("searchButton", "searchRoot")]
		[InlineData("chartButton", "chartRoot")]
		[InlineData("displayButton", "displayRoot")]
		public void HubButtonOpensItsPanelInTheHubsPlace(string button, string root)
		{
			var s = OpenHub();
			Assert.True(On(s, "hubRoot") && Paused(s));
			s.Run("click " + button);
			// The state is checked every frame for 80 frames, so any single frame with both roots
			// active fails the test.
			for (int f = 0; f < 80; f++)
			{
				s.Run("frames 1");
				Assert.False(On(s, "hubRoot") && On(s, root));   // the panel's blend-in waits for the hub's blend-out
			}
			Assert.False(On(s, "hubRoot"));
			Assert.True(On(s, root) && Paused(s));
			// Once opened, the panel stands at its rest place and scale, with no blend left.
			Assert.Equal(Vector3.zero, s.Host.Find(root).transform.localPosition);
			Assert.Equal(Vector3.one, s.Host.Find(root).transform.localScale);
		}

		[Fact]
		public void HubExitClosesItOnceAndResumesQuitLoadsTheStartMenu()
		{
			var s = OpenHub();
			s.Run("click hubExitButton", "wait 0.7");
			Assert.False(On(s, "hubRoot"));
			Assert.False(Paused(s));
			// For 60 frames after the close the hub stays off, so the exit does not open it again.
			for (int f = 0; f < 60; f++) { s.Run("frames 1"); Assert.False(On(s, "hubRoot")); }
			s.Run("click menuButton", "wait 1", "click quitButton", "frames 1");
			Assert.Equal("StartUpMainMenu", Host.LoadedScene);
		}

		[Fact]
		public void InformationButtonOpensThePopUpInTheHubsPlace()
		{
			var s = new Session("mainScene", "Android");
			string output = s.Run("wait 2", "click menuButton", "wait 1", "click informationButton", "wait 1");
			Assert.DoesNotContain("Error", output);
			// The Hub's generalHub holds the pop-up script; it is enabled while the hub menu
			// script is switched off.
			Assert.True(s.Get<generalHub>("Hub").nGui_PopUpTextImage01Script.enabled);
			Assert.True(On(s, "infoPopUpRoot"));
			Assert.False(s.Get<nGui_HubMenu>("HubMenu").enabled);
			Assert.False(On(s, "hubRoot"));
		}

		[Fact]
		public void BlendsComeFromThePointerAndGoBack()
		{
			var s = new Session("mainScene");
			// cameraOffDuringPopups is switched on first so the camera's off state can be checked;
			// the pointer is placed before the click because the blend starts from it.
			s.Run("set Hub nGui_PanelEffects cameraOffDuringPopups true", "wait 2", "mouse 944 668", "click menuButton");
			Transform hub = s.Host.Find("hubRoot").transform;
			UIWidget bg = s.Get<UIWidget>("hubRootBackground");
			while (!On(s, "hubRoot")) s.Run("frames 1");
			// The start place is the pointer's offset from (512, 384): 944 - 512 = 432 and 668 -
			// 384 = 284. The scale starts near 0.1 and the background starts nearly see-through.
			Assert.Equal(new Vector3(432, 284, 0), hub.localPosition);
			Assert.Equal(0.1f, hub.localScale.x, 3);
			Assert.True(bg.color.a < 0.1f);
			Assert.False(s.Host.Find("Main Camera").camera.enabled);
			// After 1 s the blend in is done: rest place, full scale and full alpha, with MainGUI
			// off.
			s.Run("wait 1");
			Assert.Equal(Vector3.zero, hub.localPosition);
			Assert.Equal(Vector3.one, hub.localScale);
			Assert.Equal(1f, bg.color.a);
			Assert.False(On(s, "MainGUI"));
			s.Run("click hubExitButton", "wait 0.4");
			// At 0.4 s into the close the hub is still on its way out: moved off, shrunk and
			// fading.
			Assert.True(hub.localPosition.x > 100 && hub.localScale.x < 0.9f && bg.color.a < 0.9f);
			s.Run("wait 0.5");
			Assert.False(On(s, "hubRoot"));
			// Once the hub is hidden, place, scale and alpha are put back to rest for the next
			// opening, and MainGUI and the camera come back.
			Assert.Equal(Vector3.zero, hub.localPosition);
			Assert.Equal(Vector3.one, hub.localScale);
			Assert.Equal(1f, bg.color.a);
			Assert.True(On(s, "MainGUI") && s.Host.Find("Main Camera").camera.enabled);
			// Opened again from another point: the blend comes from there.
			s.Run("mouse 100 100", "click menuButton");
			while (!On(s, "hubRoot")) s.Run("frames 1");
			// A pointer at (100, 100) gives (100 - 512, 100 - 384) = (-412, -284).
			Assert.Equal(new Vector3(100 - 512, 100 - 384, 0), hub.localPosition);
			// Closed while the main GUI still fades out: it comes back and stays.
			s.Run("wait 1", "click hubExitButton", "wait 1", "click menuButton", "frames 10", "click hubExitButton", "wait 1.5");
			Assert.True(On(s, "MainGUI"));
		}

		[Fact]
		public void SearchListsFindsAndShowsTheClickedPart()
		{
			var s = OpenHub();
			s.Run("click searchButton", "wait 1.2");
			var search = s.Get<nGui_Search>("Search");
			// The list holds 15 names, as many as the part names in the translators' start file;
			// os femoris stands for both femurs.
			Assert.Equal(15, search.allObjectsList.Count);
			Assert.Contains("os femoris", search.allObjectsList);
			Assert.False(On(s, "nothingFoundLabel"));
			s.Run("click searchGoButton", "frames 2");
			float[] ys = search.foundSearchStrings.Select(n => s.Host.Find(n + "/Offset").transform.localPosition.y).ToArray();
			Assert.Equal(15, ys.Length);
			// Each result row sits more than 30 lower than the one before it.
			Assert.True(ys.Zip(ys.Skip(1), (a, b) => b < a - 30).All(x => x));
			// A search with no match shows nothingFoundLabel; a partial, capitalised term such as
			// Femo still finds os femoris.
			s.Run("type searchInput xyz", "click searchGoButton", "frames 2");
			Assert.True(On(s, "nothingFoundLabel"));
			s.Run("type searchInput Femo", "click searchGoButton", "frames 2");
			Assert.Equal(new[] { "os femoris" }, search.foundSearchStrings);
			Assert.False(On(s, "nothingFoundLabel"));

			Renderer femur = s.Host.Find("os femoris(sinister)").renderer;
			s.Run("click Offset/os femoris", "frames 1");
			Assert.True(Shown(s, "os femoris(sinister)") && Shown(s, "os femoris(dexter)"));
			Assert.False(Shown(s, "cranium") || Shown(s, "musculus soleus(dexter)"));
			Assert.False(search.enabled);
			int blinks = 0;
			bool was = false;
			// Counts the rising edges of the swap to knipperText over 150 frames. That count must
			// equal aantalKnippers, and the texture must end back on bonesEasy.
			for (int f = 0; f < 150; f++)
			{
				bool now = femur.material.mainTexture == search.knipperText;
				if (now && !was) blinks++;
				was = now;
				s.Run("frames 1");
			}
			Assert.Equal(search.aantalKnippers, blinks);
			Assert.Equal("bonesEasy", femur.material.mainTexture.name);
			var orbit = s.Get<TBDragOrbit>("Main Camera");
			// The camera is aimed at the part from an ideal distance of √3, compared to three
			// decimals.
			Assert.Equal(new Vector3(-2.4f, -2.4f, 0), orbit.idealPosition);
			Assert.Equal(Mathf.Sqrt(3), orbit.idealDistance, 3);
			Assert.False(On(s, "searchRoot") || Paused(s));
		}

		[Theory]
		[InlineData("muscles", false)]
		[InlineData("muscles,skeleton", true)] // the second parent's parts stay shown too
		public void SearchKeepsTheAlwaysVisiblePartsAndExitReturnsToTheHub(string alwaysVisible, bool skull)
		{
			var s = new Session("mainScene", "Android");
			// This is set before any frame runs, so the search uses these parents; Select passes
			// each name to Host.Find.
			s.Get<nGui_Search>("Search").objsAlwaysVisibleParents = alwaysVisible.Split(',').Select(s.Host.Find).ToArray();
			Assert.DoesNotContain("Error", s.Run("wait 2", "click menuButton", "wait 1", "click searchButton", "wait 1.2", "type searchInput tibia", "click searchGoButton", "frames 2", "click Offset/tibia", "frames 1"));
			Assert.True(Shown(s, "tibia(sinister)") && Shown(s, "musculus trapezius") && Shown(s, "musculus soleus(dexter)"));
			// The cranium stays shown only when skeleton is among the always-visible parents.
			Assert.Equal(skull, Shown(s, "cranium"));
			Assert.False(s.Get<nGui_Search>("Search").enabled);
			// The 3 s wait lets the focus on tibia end before the hub is opened again; exiting
			// search goes back to the hub.
			s.Run("wait 3", "click menuButton", "wait 1", "click searchButton", "wait 1.2", "click searchExitButton", "wait 1.2");
			Assert.False(On(s, "searchRoot"));
			Assert.True(On(s, "hubRoot"));
		}

		[Fact]
		public void SearchFindsNamesWithUnderscoresOrCapitals()
		{
			// A translation with an underscore: the button and the part still match.
			var s = new Session("mainScene", "Android");
			var loc = s.Get<LocalizationGeneral>("Hub");
			// The femur's translation is given an underscore before any frame runs, so the parts
			// are renamed with it.
			loc.linesGameObjTranslatedWordsRight[System.Array.IndexOf(loc.linesGameObjOriginalWordsLeft, "femur")] = "os_femoris";
			string output = s.Run("wait 2", "click menuButton", "wait 1", "click searchButton", "wait 1.2", "type searchInput femoris", "click searchGoButton", "frames 2", "click Offset/os femoris", "frames 60");
			Assert.DoesNotContain("Error", output);
			Assert.True(Shown(s, "os_femoris(sinister)") && Shown(s, "os_femoris(dexter)"));
			Assert.Equal(new Vector3(-2.4f, -2.4f, 0), s.Get<TBDragOrbit>("Main Camera").idealPosition);

			// Without linksRechts the list keeps the parts' own names, capitals and all.
			s = new Session("mainScene", "Android");
			// With both flags off the parts keep their scene names, and the lowercase term still
			// finds the capitalised ones.
			s.Run("load mainScene Search.nGui_Search.linksRechts=false Hub.LocalizationGeneral.renameGameObjsAtStart=false",
				"wait 1", "click menuButton", "wait 1", "click searchButton", "wait 1.2", "type searchInput femur", "click searchGoButton", "frames 2");
			Assert.Equal(new[] { "Femur_left", "Femur_right" }, s.Get<nGui_Search>("Search").foundSearchStrings);
		}

		[Fact]
		public void ChartNumberShowsItsEntryOtherLabelsDoNothingExitReturns()
		{
			var s = OpenHub();
			s.Run("click chartButton", "wait 1.2", "click chartNr3");
			var chart = s.Get<nGui_popUpImageChart01>("ChartPopUp");
			UILabel left = s.Get<UILabel>("chartTextLeft");
			// Entries are 0-based: chartNr3 shows textLeftPerNumber[2] and chartNr6 shows index 5.
			Assert.Equal(chart.textLeftPerNumber[2], left.text);
			s.Run("click chartSideLabel");
			Assert.Equal(chart.textLeftPerNumber[2], left.text);
			s.Run("click chartNr6");
			Assert.Equal(chart.textLeftPerNumber[5], left.text);
			s.Run("click chartExitButton", "wait 1.2");
			Assert.False(On(s, "chartRoot"));
			Assert.True(On(s, "hubRoot"));
		}

		static float RowY(Session s, string row) { return s.Host.Find(row).transform.localPosition.y; }

		[Fact]
		public void DisplayRowsRestackAndExitRestoresTheCheckboxes()
		{
			var s = OpenHub();
			Assert.False(s.Host.Find("skinFull").renderer.enabled);   // the defaults were applied at start
			// Skin starts unchecked and muscles checked, so these clicks turn skin on and muscles
			// off: the muscle sub rows hide and the skin sub rows appear.
			s.Run("click displayButton", "wait 1.2", "click skinCheckbox", "click musclesCheckbox");
			Assert.False(On(s, "muscleSuperficialCheckbox"));
			Assert.True(On(s, "skinFullCheckbox"));
			// The visible rows follow one another 40 apart, starting at 0.
			Assert.Equal(new float[] { 0, -40, -80, -120, -160, -200 },
				new[] { "skeletonCheckbox", "musclesCheckbox", "skinCheckbox", "skinFullCheckbox", "skinHalfCheckbox", "skinTransCheckbox" }.Select(r => RowY(s, r)));
			// Exit without apply puts the checkboxes back one frame later, and the skin row moves
			// back to -200.
			s.Run("click displayExitButton", "frames 1");
			Assert.False(s.Get<UICheckbox>("skinCheckbox").isChecked);
			Assert.True(s.Get<UICheckbox>("musclesCheckbox").isChecked);
			Assert.Equal(-200, RowY(s, "skinCheckbox"));
			s.Run("wait 1.2");
			Assert.False(On(s, "displayRoot"));
			Assert.True(On(s, "hubRoot"));
		}

		[Fact]
		public void DisplayApplyShowsTheCheckedLayersClearsAndCloses()
		{
			var s = new Session("mainScene");
			// These clicks untick skeleton, pick the deep muscles and turn skin on with its
			// transparent option.
			s.Run("wait 2", "mouse 468 606", "wait 0.2", "click menuButton", "wait 1", "click displayButton", "wait 1.2",
				"click skeletonCheckbox", "click muscleDeepCheckbox", "click skinCheckbox", "click skinTransCheckbox", "click displayApplyButton");
			// The loading sign shows on the click and is gone three frames later, once the layers
			// are applied.
			Assert.True(On(s, "displayLoading"));
			s.Run("frames 3");
			Assert.False(On(s, "displayLoading"));
			Assert.False(Shown(s, "cranium") || Shown(s, "musculus trapezius"));
			Assert.True(Shown(s, "musculus brachialis(sinister)"));
			Assert.True(s.Host.Find("skinFull").renderer.enabled && !s.Host.Find("skinHalf").renderer.enabled);
			Assert.Equal("skinTransparent", s.Host.Find("skinFull").renderer.sharedMaterial.name);
			// Applying clears the selected part and ends the pause.
			Assert.Null(s.Get<SelectionOfObjects>("Hub").hitObject);
			Assert.False(Paused(s));
			s.Run("wait 1");
			Assert.False(On(s, "displayRoot"));

			// Further applies switch to the second set of deep muscles with half skin, then back
			// to the skeleton alone.
			s.Run("click muscleDeep02Checkbox", "click skinHalfCheckbox", "click displayApplyButton", "frames 3");
			Assert.True(Shown(s, "diaphragma") && !Shown(s, "musculus brachialis(sinister)"));
			Assert.True(s.Host.Find("skinHalf").renderer.enabled && !s.Host.Find("skinFull").renderer.enabled);
			s.Run("wait 1", "click musclesCheckbox", "click skinCheckbox", "click skeletonCheckbox", "click displayApplyButton", "frames 3");
			Assert.False(Shown(s, "diaphragma") || s.Host.Find("skinHalf").renderer.enabled);
			Assert.True(Shown(s, "cranium"));
		}

		[Fact]
		public void SettingsApplySwapsTexturesAndShadersExitReturns()
		{
			var s = new Session("mainScene");
			s.Run("wait 2", "mouse 468 606", "wait 0.2", "click menuButton", "wait 1", "click settingsButton", "wait 1.2");
			Assert.True(On(s, "settingsRoot") && Paused(s));
			s.Run("click realisticCheckbox", "click highQualityCheckbox", "click settingsApplyButton", "frames 2");
			// The material is kept so that the later swap can be checked on the same object.
			Material skull = s.Host.Find("cranium").renderer.sharedMaterial;
			Assert.Equal("bones (Instance)", skull.name);   // the part's own copy from the selection
			Assert.Equal("bonesRealistic", skull.mainTexture.name);
			Assert.Equal("muscleRealistic", s.Host.Find("musculus trapezius").renderer.sharedMaterial.mainTexture.name);
			Assert.Equal("Bumped Specular", skull.shader.name);
			Assert.Equal("Bumped Specular", s.Host.Find("skinFull").renderer.sharedMaterial.shader.name);
			Assert.Null(s.Get<SelectionOfObjects>("Hub").hitObject);
			s.Run("wait 1");
			Assert.False(On(s, "settingsRoot") || Paused(s));

			// Easy textures and low quality give back bonesEasy on Mobile/Diffuse for that same
			// material.
			s.Run("click menuButton", "wait 1", "click settingsButton", "wait 1.2", "click easyCheckbox", "click lowQualityCheckbox", "click settingsApplyButton", "frames 2");
			Assert.Equal("bonesEasy", skull.mainTexture.name);
			Assert.Equal("Mobile/Diffuse", skull.shader.name);
			s.Run("wait 1", "click menuButton", "wait 1", "click settingsButton", "wait 1.2", "click settingsExitButton", "wait 1.2");
			Assert.False(On(s, "settingsRoot"));
			Assert.True(On(s, "hubRoot"));
		}

		[Fact]
		public void UnhideAllAppliesTheDisplayCheckboxesAgain()
		{
			var s = new Session("mainScene");
			s.Run("wait 2", "mouse 468 606", "wait 0.2", "click hideButton", "wait 1");
			Assert.False(Shown(s, "cranium"));
			// Unhide all reapplies the display checkboxes: the hidden skull returns while full
			// skin stays off.
			s.Run("click unhideAllButton", "frames 3");
			Assert.True(Shown(s, "cranium"));
			Assert.False(s.Host.Find("skinFull").renderer.enabled);
			s.Run("wait 1.2");
			// After 1.2 s the display panel and its script are off, and nothing is paused.
			Assert.False(On(s, "displayRoot") || s.Get<nGui_DisplayMenu>("DisplayMenu").enabled || Paused(s));
		}
	}
}
