/*
 * Each test builds a Session on a scene, sometimes for a given platform, and drives it with text
 * commands through Run. It then reads the camera scripts' fields, public ones directly and others
 * through F. Run returns what the session printed, so many checks assert that no "Error" appeared.
 * The helpers set targets, tags and enabled scripts before the first frames run. The cases cover
 * locating and resetting the orbit camera of mainScene, and the manual camera, automatic camera,
 * ScrollZoom and model pinch of the navigation scene.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class CameraTests
	{
		/// <summary>
		/// Reads the named instance field, public or private, and unboxes it as a float. A missing
		/// name makes GetField give null and the call throw, and a field of another type fails the
		/// cast.
		/// </summary>
		static float F(object o, string field) { return (float)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o); }

		/// <summary>mainScene with the model renamed and started; the target set while parts still carry their scene names.</summary>
		static Session MainScene(string target, string tag = null)
		{
			var s = new Session("mainScene");
			s.Run("set Hub FG_AutoLocateObject locateZoomTarget " + target);
			if (tag != null) s.Run("set " + target + " Transform tag " + tag);
			s.Run("frames 3");
			return s;
		}

		[Fact]
		public void AutoLocateZoomsOnThePartAndResetComesBackAFrameLater()
		{
			var s = MainScene("Femur_left");
			var orbit = s.Get<TBDragOrbit>("Main Camera");
			// Sixty frames let the glide settle before the ideal values and the camera's real
			// place are compared.
			Assert.DoesNotContain("Error", s.Run("send Hub zoomLocateRotateObject", "frames 60"));
			Assert.Equal(new Vector3(2.4f, -2.4f, 0), orbit.idealPosition);
			Assert.Equal(Mathf.Sqrt(3), orbit.idealDistance, 3);
			Assert.Equal(-90f, orbit.idealYaw);
			// The camera is expected √3 ≈ 1.732 along x from the part's point, at about (4.132,
			// -2.4, 0), to three decimals.
			Assert.Equal(0f, (new Vector3(2.4f + Mathf.Sqrt(3), -2.4f, 0) - orbit.transform.position).magnitude, 3);

			s.Run("send Hub resetCam");
			// Straight after resetCam the values are unchanged. One more frame brings distance 12,
			// yaw 0 and the origin.
			Assert.Equal(Mathf.Sqrt(3), orbit.idealDistance, 3);
			s.Run("frames 1");
			Assert.Equal(12f, orbit.idealDistance);
			Assert.Equal(0f, orbit.idealYaw);
			Assert.Equal(Vector3.zero, orbit.idealPosition);
		}

		/// <summary>
		/// The Deep and SuperDeep suffixes keep the side's angles: back gives yaw 180, left -90 and
		/// right 90, while top and bottom set only the pitch, to 90 and -90.
		/// </summary>
		[Theory]
		[InlineData("backDeep", 180, 0)]
		[InlineData("leftSuperDeep", -90, 0)]
		[InlineData("right", 90, 0)]
		[InlineData("topDeep", 0, 90)]
		[InlineData("bottomSuperDeep", 0, -90)]
		public void AutoLocateTurnsToTheSideOfTheTag(string tag, float yaw, float pitch)
		{
			var s = MainScene("Sternum", tag);
			var orbit = s.Get<TBDragOrbit>("Main Camera");
			s.Run("send Hub zoomLocateRotateObject", "frames 2");
			Assert.Equal(yaw, orbit.idealYaw);
			Assert.Equal(pitch, orbit.idealPitch);
		}

		[Fact]
		public void AutoLocateKeepsTheLastValuesWithNoTargetOrAnUnknownTag()
		{
			var s = MainScene("Femur_left");
			var orbit = s.Get<TBDragOrbit>("Main Camera");
			s.Run("send Hub zoomLocateRotateObject", "frames 2");
			// An untagged part: moved to, but the angles stay.
			s.Run("set Hub FG_AutoLocateObject locateZoomTarget skinHalf", "send Hub zoomLocateRotateObject", "frames 2");
			// skinHalf carries no side tag, so its point is taken and Femur_left's yaw of -90
			// stays.
			Assert.Equal(new Vector3(0, -2, 3), orbit.idealPosition);
			Assert.Equal(-90f, orbit.idealYaw);
			// No target: the last place and size again, after the user has moved away.
			Assert.DoesNotContain("Error", s.Run("scroll 1", "set Hub FG_AutoLocateObject locateZoomTarget null", "send Hub zoomLocateObject", "frames 2"));
			Assert.Equal(new Vector3(0, -2, 3), orbit.idealPosition);
			Assert.Equal(new Vector3(12, 10, 0.1f).magnitude, orbit.idealDistance, 3);
			// locateObject moves to skinFull's point, (0, 0, 3), and leaves that distance as it
			// was.
			s.Run("set Hub FG_AutoLocateObject locateZoomTarget skinFull", "send Hub locateObject", "frames 2");
			Assert.Equal(new Vector3(0, 0, 3), orbit.idealPosition);
			Assert.Equal(new Vector3(12, 10, 0.1f).magnitude, orbit.idealDistance, 3);
		}

		/// <summary>The navigation scene, the target part set before its name is translated.</summary>
		static Session Nav(string platform = "WindowsPlayer", string tag = "leftSuperDeep")
		{
			var s = new Session("navigation", platform);
			s.Run("set NavCamera Manual3DNaviation locateZoomTarget Femur_left", "set Femur_left Transform tag " + tag, "frames 3");
			return s;
		}

		[Fact]
		public void ManualNavigationTurnsPansZoomsAndGlidesToThePart()
		{
			var s = Nav();
			var nav = s.Get<Manual3DNaviation>("NavCamera");
			Transform cam = nav.transform, target = nav.target;
			// The target's renderer starts disabled. The limits test below loads the scene with
			// hideTarget=false and finds it enabled.
			Assert.False(target.renderer.enabled);
			s.Run("frames 60", "drag 1 10 0", "frames 60");
			// A drag of 10 on x with button 1 gives rotateX 10, to one decimal; the same drag with
			// button 0 moves the target instead.
			Assert.Equal(10f, F(nav, "rotateX"), 1);
			s.Run("drag 0 10 0", "frames 60");
			Assert.True(target.position.x < -2);
			s.Run("scroll 1", "frames 60");
			// One scroll step leaves the camera 7 from the target after 60 frames.
			Assert.Equal(7f, (cam.position - target.position).magnitude, 1);
			Assert.DoesNotContain("Error", s.Run("send NavCamera zoomLocateObject", "frames 40"));
			Assert.Equal(new Vector3(2.4f, -2.4f, 0), target.position);
			s.Run("send NavCamera resetCam", "frames 40");
			Assert.Equal(Vector3.zero, target.position);
			// resetCam returns the target to the origin, rotateTargetX to 0 and targetDistance to
			// 10.
			Assert.Equal(0f, F(nav, "rotateTargetX"));
			Assert.Equal(10f, F(nav, "targetDistance"));
			// Without smoothing a pan lasts as long as the drag.
			s.Run("set NavCamera Manual3DNaviation smoothMotion false", "drag 0 10 0");
			Vector3 panned = target.position;
			s.Run("frames 30");
			Assert.True(panned.x < -1);
			// panned is read right after the drag, so an equal value 30 frames later shows that no
			// movement carried on.
			Assert.Equal(panned, target.position);
		}

		/// <summary>
		/// A side name with a deep or deeper prefix turns the camera in any letter case. leftDeep,
		/// which has the word after the side, is expected to leave rotateX and rotateY at 0.
		/// </summary>
		[Theory]
		[InlineData("DeepLeft", -90, 0)]
		[InlineData("deeperBACK", 180, 0)]
		[InlineData("right", 90, 0)]
		[InlineData("Top", 0, 90)]
		[InlineData("deeperbottom", 0, -90)]
		[InlineData("leftDeep", 0, 0)]
		public void ManualNavigationTurnsToTheSideOfTheTagInAnyCase(string tag, float x, float y)
		{
			var s = Nav(tag: tag);
			var nav = s.Get<Manual3DNaviation>("NavCamera");
			// With smoothing off and rotate on, the exact angles are compared after 40 frames.
			s.Run("set NavCamera Manual3DNaviation smoothMotion false", "set NavCamera Manual3DNaviation rotate true",
				"send NavCamera zoomLocateRotateObject", "frames 40");
			Assert.Equal(x, F(nav, "rotateX"));
			Assert.Equal(y, F(nav, "rotateY"));
			Assert.Equal(2f, (nav.transform.position - nav.target.position).magnitude, 3); // the part's diagonal, held at minDistance
		}

		[Fact]
		public void ManualNavigationLimitsZoomAndInputEndsAGlide()
		{
			var s = Nav("Android");
			var nav = s.Get<Manual3DNaviation>("NavCamera");
			// A pinch of 200 stops targetDistance at the minimum of 2. With maxDistance set to 4,
			// a pinch of -150 stops at 4.
			s.Run("pinch 200");
			Assert.Equal(2f, F(nav, "targetDistance"));
			s.Run("set NavCamera Manual3DNaviation maxDistance 4", "pinch -150");
			Assert.Equal(4f, F(nav, "targetDistance"));
			// locateObject starts a glide toward x = 2.4. A swipe four frames in ends it, so 40
			// frames later the target is still short of 2.3.
			s.Run("send NavCamera locateObject", "frames 4", "swipe 0 1", "frames 40");
			Assert.True(nav.target.position.x < 2.3f);
			// A swipe with rotate on turns instead of panning.
			s.Run("set NavCamera Manual3DNaviation rotate true", "swipe 100 0");
			Assert.True(F(nav, "rotateTargetX") > 0);
			// A second Session reloads the scene with hideTarget overridden to false, written as
			// object.component.field=value after the scene name.
			var kept = new Session("navigation");
			kept.Run("load navigation NavCamera.Manual3DNaviation.hideTarget=false", "frames 2");
			Assert.True(kept.Get<Manual3DNaviation>("NavCamera").target.renderer.enabled);
		}

		static Session Auto()
		{
			var s = new Session("navigation", "Android");
			s.Run("set NavCamera Manual3DNaviation enabled false", "set NavCamera Auto3DNavigation enabled true", "frames 2");
			return s;
		}

		[Fact]
		public void AutoNavigationOrbitsOnTheAxisMovedMoreAndZooms()
		{
			var s = Auto();
			var auto = s.Get<Auto3DNavigation>("NavCamera");
			s.Run("swipe 100 10");
			// With the axis lock, the mainly horizontal swipe (100, 10) moves only targetX,
			// leaving targetY within 0.05 of 0.
			Assert.True(F(auto, "targetX") > 4 && Mathf.Abs(F(auto, "targetY")) < 0.05f);
			s.Run("frames 1", "swipe 10 -100");
			// The next swipe is mainly vertical, so targetX barely grows and targetY passes 0.7. A
			// swipe of -100 on y gives a positive targetY.
			Assert.True(F(auto, "targetX") < 5 && F(auto, "targetY") > 0.7f);
			s.Run("pinch 50");
			Assert.True(F(auto, "targetDistance") < 9);
			s.Run("frames 60");
			// After 60 frames the camera's height equals targetY to two decimals.
			Assert.Equal(F(auto, "targetY"), auto.transform.position.y, 2);
		}

		[Fact]
		public void AutoNavigationWithoutTheAxisLockMovesOnBothAxes()
		{
			var s = Auto();
			var auto = s.Get<Auto3DNavigation>("NavCamera");
			s.Run("set NavCamera Auto3DNavigation oneDirectionAtTime false", "swipe 100 -50");
			// Without the lock both axes move. x gets 100/1280·4000/60 ≈ 5.208, and y gets
			// 50/1280·4000/60·0.2 ≈ 0.521, its sign flipped from the swipe's -50.
			Assert.Equal(100f / 1280 * 4000 / 60, F(auto, "targetX"), 3);
			Assert.Equal(50f / 1280 * 4000 / 60 * 0.2f, F(auto, "targetY"), 3);
		}

		[Fact]
		public void AutoNavigationTiltsInTheBandsAndKeepsItsLimits()
		{
			var s = Auto();
			var auto = s.Get<Auto3DNavigation>("NavCamera");
			// The centre is 10 high: bands from 5 to 7.5 and from -5 to -7.5.
			s.Run("swipe 0 -600", "frames 60");
			Assert.Equal(15f, F(auto, "Draai"), 0);
			s.Run("swipe 0 2000", "frames 60");
			// A large swipe the other way stops targetY at -7.5, the far edge of the lower band,
			// with Draai at -30.
			Assert.Equal(-7.5f, F(auto, "targetY"));
			Assert.Equal(-30f, F(auto, "Draai"), 0);
			s.Run("set NavCamera Auto3DNavigation maxDistance 11", "pinch -150");
			Assert.Equal(11f, F(auto, "targetDistance"));
		}

		[Fact]
		public void ScrollZoomFollowsSwipeAndPinchSmoothlyOrAtOnce()
		{
			var s = new Session("navigation", "Android");
			var zoom = s.Get<ScrollZoom>("NavCamera");
			s.Run("set NavCamera ScrollZoom enabled true", "frames 2", "swipe 100 50");
			Assert.True(zoom.scrollXOut > 0 && zoom.scrollXOut < F(zoom, "targetScrollX"));
			s.Run("set NavCamera ScrollZoom smoothMotion false", "swipe 100 50", "pinch 100");
			// Without smoothing the outputs match their targets at once: 100/1024·4000/60·2 ≈
			// 13.02 and 50/768·4000/60·2 ≈ 8.68. The pinch of 100 gives a zoom of
			// -100/1280·4000/60 ≈ -5.21.
			Assert.Equal(100f / 1024 * 4000 / 60 * 2, zoom.scrollXOut, 2);
			Assert.Equal(50f / 768 * 4000 / 60 * 2, zoom.scrollYOut, 2);
			Assert.Equal(-100f / 1280 * 4000 / 60, zoom.zoomOut, 2);
		}

		[Fact]
		public void PanPinchScalesItsTargetDownToATenthAndLeavesItWithItsScene()
		{
			var s = new Session("navigation", "Android");
			Transform model = s.Host.Find("Model").transform;
			s.Run("frames 2", "pinch 100");
			// A pinch of 100 scales the model to 3 on each axis, and -180 stops at the 0.1 floor.
			Assert.Equal(new Vector3(3, 3, 3), model.localScale);
			s.Run("pinch -180");
			Assert.Equal(new Vector3(0.1f, 0.1f, 0.1f), model.localScale);
			// After the reload the pinch scales the new Model to 3, while the old transform held
			// in model stays at 0.1.
			s.Run("load navigation", "frames 2", "pinch 100");
			Assert.Equal(new Vector3(0.1f, 0.1f, 0.1f), model.localScale);
			Assert.Equal(new Vector3(3, 3, 3), s.Host.Find("Model").transform.localScale);
		}
	}
}
