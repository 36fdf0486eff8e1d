/*
 * Checks how the Hub's content panels are laid out in mainScene. Panels stack downward by height,
 * and inactive ones take no room. The backgrounds variant fills the labels from the Hub's input
 * lists, sizes each background and adds a gap. The UI root and the input panels are sized to the
 * screen. Each test makes its own Session, drives it with text commands through Run and reads
 * positions, scales and texts from the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class LayoutTests
	{
		/// <summary>
		/// Gives the local y of the object the host finds by name; the panels' places are compared
		/// through it.
		/// </summary>
		static float Y(Session s, string name) { return s.Host.Find(name).transform.localPosition.y; }

		[Fact]
		public void PanelsStackByHeightAndInactiveOnesTakeNoRoom()
		{
			var s = new Session("mainScene");
			s.Run("frames 2", "send Hub PlaceButtonsCorrectlyY");
			// Panel 0 is 56 high (background 40, empty Label2 at -36); panel 1 is inactive.
			Assert.Equal(0f, Y(s, "contentsPanel0"));
			Assert.Equal(0f, Y(s, "contentsPanel1"));
			// Panel 2 follows panel 0 straight away, since the inactive panel 1 adds nothing to
			// the running offset.
			Assert.Equal(-56f, Y(s, "contentsPanel2"));
		}

		[Fact]
		public void PanelsWithBackgroundsTakeTheirLabelsAGapAndEmptyTheInputs()
		{
			var s = new Session("mainScene");
			var d = s.Get<nGui_DragableContentsYlocation>("Hub");
			s.Run("frames 2");
			Assert.DoesNotContain("Error", s.Run("send Hub PlaceButtonsCorrectlyPlusBackgroundsY"));
			Assert.Equal("Bones", s.Get<UILabel>("contentsPanel0/Label").text);
			Assert.Equal("organs", s.Get<UILabel>("contentsPanel1/Label2").text);
			Assert.Equal("label", s.Get<UILabel>("contentsPanel2/Label").text); // the first list has two texts
			// Heights 62, 67, 72 with the second labels filled; the gap is a quarter of the first
			// panel's height before the call (56).
			Assert.Equal(new[] { 0f, -76f, -157f }, new[] { Y(s, "contentsPanel0"), Y(s, "contentsPanel1"), Y(s, "contentsPanel2") });
			// With a gap of 14 (56 / 4), the positions checked just above work out as follows:
			// panel 1 sits at -(62 + 14) = -76 and panel 2 at -76 - (67 + 14) = -157. The
			// background scales checked here are those same heights.
			Assert.Equal(new[] { 62f, 67f, 72f }, new[] { 0, 1, 2 }.Select(i => s.Host.Find("contentsPanel" + i + "/Background").transform.localScale.y));
			// The call drains all three input lists, which is why the second call further down
			// finds no panel.
			Assert.Empty(d.inputAllPanels);
			Assert.Empty(d.inputAllLabels);
			Assert.Empty(d.inputAllLabels2);

			// Panel 0 is moved to y 5 first, so the test can see that the failing second call
			// places nothing.
			s.Host.Find("contentsPanel0").transform.localPosition = new Vector3(0, 5, 0);
			Assert.Contains("Error: input panel was null", s.Run("send Hub PlaceButtonsCorrectlyPlusBackgroundsY"));
			Assert.Equal(5f, Y(s, "contentsPanel0"));
		}

		[Fact]
		public void PanelWithoutBackgroundLeavesTheOthersTheirOwn()
		{
			var s = new Session("mainScene");
			s.Run("frames 2");
			s.Host.Find("contentsPanel0/Background").name = "Backdrop";
			Assert.DoesNotContain("Error", s.Run("send Hub PlaceButtonsCorrectlyPlusBackgroundsY"));
			// Panel 0's background is renamed so the lookup by name misses it; it keeps its own 40
			// while the others still get 67 and 72.
			Assert.Equal(40f, s.Host.Find("contentsPanel0/Backdrop").transform.localScale.y);
			Assert.Equal(new[] { 67f, 72f }, new[] { 1, 2 }.Select(i => s.Host.Find("contentsPanel" + i + "/Background").transform.localScale.y));
		}

		/// <summary>
		/// 800x600 and 1200x900 have the same aspect yet expect different heights, so the height
		/// follows the screen's size, not only its ratio.
		/// </summary>
		[Theory]
		[InlineData("800x600", 1800)]
		[InlineData("1200x900", 768)]
		[InlineData("600x800", 2424)] // at most a third of the size, never a division by zero
		public void RootHeightFollowsNarrowScreens(string screen, int height)
		{
			var s = new Session("mainScene", screen: screen);
			s.Run("frames 1");
			Assert.Equal(height, s.Get<UIRoot>("UI Root").manualHeight);
		}

		[Theory]
		[InlineData("400x600", 0.7767f)]
		[InlineData("900x600", 1f)]
		public void InputPanelsScaleToNarrowScreensAndStayInactive(string screen, float scale)
		{
			// Nothing is run after the session is made, so the scale and the inactive state are
			// read as they stand at start.
			var s = new Session("mainScene", screen: screen);
			GameObject panel = s.Host.Find("searchRoot");
			Assert.Equal(scale, panel.transform.localScale.x, 3);
			Assert.False(panel.activeSelf);
		}

		[Fact]
		public void TestButtonPrintsTest()
		{
			var s = new Session("mainScene");
			s.Run("frames 2");
			// Trim drops whatever whitespace surrounds the printed word in the run's output.
			Assert.Equal("test", s.Run("click testButton").Trim());
		}
	}
}
