/*
 * Drives the start menu, the loading screen and the language choice through a Session, the same
 * way a user would. Each test opens a fresh host and checks the objects, the printed lines and the
 * PlayerPrefs that the clicks and selections leave behind. One test goes on into the main scene to
 * check that the chosen language reaches the selection label there.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class StartMenuTests
	{
		[Fact]
		public void MenuButtonsSwapHelpQuitAndOpenLinks()
		{
			var s = new Session();
			s.Run("click helpButton");
			Assert.True(s.Host.Find("helpRoot").activeSelf);
			Assert.False(s.Host.Find("mainMenuRoot").activeSelf);
			s.Run("click helpBackButton");
			Assert.False(s.Host.Find("helpRoot").activeSelf);
			Assert.True(s.Host.Find("mainMenuRoot").activeSelf);
			// The three clicks run in one call, so their printed lines are checked together.
			string printed = s.Run("click exitButton", "click supportButton", "click otherAppsButton");
			Assert.Contains("[window] quit", printed);
			Assert.Contains("[browser] open http://www.support-site.example", printed);
			Assert.Contains("[browser] open https://play.google.com/store/search?q=ralrivio&c=apps", printed);
			s.Run("click startButton", "frames 1");
			Assert.Equal("LoadingLevel", Host.LoadedScene);
		}

		[Fact]
		public void LoadingScreenFollowsTheLoadUntilMainSceneReplacesIt()
		{
			var s = new Session("LoadingLevel");
			Quaternion before = s.Host.Find("loadingIcon").transform.rotation;
			s.Run("frames 5");
			// After five frames the load shows 45 percent, both in the label and in the slider.
			Assert.Equal("45.0", s.Get<UILabel>("percentageLabel").text);
			Assert.Equal(0.45f, s.Get<UISlider>("progressBar").sliderValue, 3);
			// At 10 degrees a second and 60 frames a second, five frames turn the icon 10 × 5 / 60
			// ≈ 0.83 degrees about z.
			Quaternion turned = s.Host.Find("loadingIcon").transform.rotation, expected = before * Quaternion.Euler(0, 0, 10f * 5 / 60);
			Assert.Equal(expected.z, turned.z, 5); // 10 degrees a second
			Assert.Equal(expected.w, turned.w, 5);
			s.Run("frames 3");
			Assert.Equal("mainScene", Host.LoadedScene);
		}

		[Fact]
		public void ChosenLanguageIsCarriedIntoMainScene()
		{
			var s = new Session();
			// Clicking the latin checkbox twice leaves the stored value at "no".
			s.Run("frames 2", "select languageList Dutch", "click latinCheckbox", "click latinCheckbox", "frames 1");
			Assert.Equal("toDutch", PlayerPrefs.GetString("chosenLanguage"));
			Assert.Equal("no", PlayerPrefs.GetString("latin"));
			s.Run("click startButton", "wait 3", "mouse 645 251", "wait 0.2");
			// In the main scene the label shows the Dutch prefix and the Dutch name of the femur.
			Assert.Equal("[020202]geselecteerd[-] dijbeen(links)", s.Get<UILabel>("selectionLabel").text);
		}

		[Fact]
		public void FirstRunKeepsTheStartingLanguageAndOneWithoutFilesIsNotTaken()
		{
			var s = new Session();
			s.Run("frames 2");
			Assert.Equal("toEnglishNgui", s.Get<Localization>("Language").currentLanguage);
			s.Run("select languageList Spanish", "frames 1");
			Assert.Equal("toSpanish", PlayerPrefs.GetString("chosenLanguage"));
			// Spanish is stored as the choice, but the current language and the stored language
			// stay English.
			Assert.Equal("toEnglishNgui", s.Get<Localization>("Language").currentLanguage);
			Assert.Equal("toEnglishNgui", PlayerPrefs.GetString("language"));
		}

		[Fact]
		public void FontFollowsTheScriptOfTheChosenLanguage()
		{
			var s = new Session();
			s.Run("select languageList Simplified Chinese", "frames 1");
			Assert.Equal("fontChinese", s.Get<UIFont>("fontReference").replacement.name);
			Assert.Equal(0.8f, s.Get<UIPopupList>("languageList").textScale, 3);
			s.Run("select languageList German", "frames 1");
			Assert.Equal("fontWestern", s.Get<UIFont>("fontReference").replacement.name);
			// Western scripts switch back to the western font at half the text scale used for
			// Chinese.
			Assert.Equal(0.4f, s.Get<UIPopupList>("languageList").textScale, 3);
		}
	}
}
