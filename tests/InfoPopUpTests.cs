// The information pop-up of mainScene: text tab, media tab with local and downloaded images, pinch, exit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The helpers read the pop-up by object name. Picked touches Femur_left on Android, Open
	/// returns what the second after the click printed, Texture gives the shown texture's name, and
	/// Size gives the image's localScale.
	/// </summary>
	public class InfoPopUpTests
	{
		/// <summary>Serves the placeholder images of the Resources copy on 127.0.0.1; any other path is a 404.</summary>
		sealed class LocalServer : IDisposable
		{
			readonly HttpListener listener = new HttpListener();
			public readonly List<string> Requests = new List<string>();
			public readonly string Url;

			public LocalServer()
			{
				// Binding to port 0 makes the system pick a free port. It is read, released, and
				// used in the HttpListener prefix.
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				Url = "http://127.0.0.1:" + port + "/";
				listener.Prefixes.Add(Url);
				listener.Start();
				// The thread runs in the background, so it does not keep the process alive, and it
				// answers one request at a time.
				new Thread(Serve) { IsBackground = true }.Start();
			}

			void Serve()
			{
				try
				{
					while (true)
					{
						HttpListenerContext c = listener.GetContext();
						// The URL path maps onto the Resources folder under Application.dataPath,
						// so /femur01.png serves that folder's femur01.png.
						string file = Path.Combine(Application.dataPath, "Resources", c.Request.Url.AbsolutePath.TrimStart('/'));
						// Each path is recorded in arrival order, under a lock because this runs
						// on the serving thread. The tests compare the whole list.
						lock (Requests) Requests.Add(c.Request.Url.AbsolutePath);
						byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
						// A missing file gives a 404 with an empty body, which the WWW stub turns
						// into an error string.
						c.Response.StatusCode = File.Exists(file) ? 200 : 404;
						c.Response.OutputStream.Write(body, 0, body.Length);
						c.Response.Close();
					}
				}
				catch (Exception) { } // the listener was stopped
			}

			/// <summary>
			/// Stopping the listener makes the waiting GetContext throw, which ends Serve through
			/// its empty catch.
			/// </summary>
			public void Dispose() { listener.Stop(); }
		}

		static Session Picked(string platform = "Android")
		{
			var s = new Session("mainScene", platform: platform);
			s.Run("wait 1", "touch 645 251", "wait 0.2"); // Femur_left
			return s;
		}

		/// <summary>The information button; what opening printed after the click (the click itself also
		/// reaches the hub menu, which another panel builds).</summary>
		static string Open(Session s) { s.Run("click informationButton"); return s.Run("wait 1"); }

		/// <summary>
		/// "none" means no texture at all, apart from the scene's own textures such as
		/// noImageAvailable.
		/// </summary>
		static string Texture(Session s) { Texture t = s.Get<UITexture>("imageSprite").mainTexture; return t == null ? "none" : t.name; }
		static Vector3 Size(Session s) { return s.Host.Find("imageSprite").transform.localScale; }
		static nGui_PopUpTextImage01 PopUp(Session s) { return s.Get<nGui_PopUpTextImage01>("InformationPopUp"); }
		static bool Exists(Session s, string name) { return UnityEngine.Host.SceneObjects.Any(g => g.name == name); }

		[Fact]
		public void TextTabShowsThePartsSubtitleBlocksAndCustomButtonsOneUnderAnother()
		{
			var s = Picked();
			string output = Open(s) + s.Run("click textButton", "frames 3");
			Assert.DoesNotContain("Error", output);
			Assert.Equal("os femoris", s.Get<UILabel>("windowTitelLabel").text);
			Assert.Equal("location", s.Get<UILabel>("location/textTitelLabel").text);
			Assert.StartsWith("the bone of the thigh", s.Get<UILabel>("location/text").text);
			Assert.StartsWith("carries the weight", s.Get<UILabel>("function/text").text);
			float[] heights = PopUp(s).sizeTextY;
			Assert.Equal(2, heights.Length);
			// sizeTextY holds where each following block starts. The first block is at 0, the
			// second at -heights[0], and the custom button's parent at -heights[1].
			Assert.Equal(0, s.Host.Find("location").transform.localPosition.y);
			Assert.Equal(-heights[0], s.Host.Find("function").transform.localPosition.y);
			Assert.Equal(-heights[1], s.Host.Find("related: knee joint").transform.parent.localPosition.y);
			Assert.Equal("related: knee joint", s.Get<UILabel>("customBlock/buttonLabel").text);
			// The image is hidden while the text tab shows.
			Assert.False(s.Host.Find("imageSprite").activeInHierarchy);
		}

		[Fact]
		public void ExitBlendsOutDestroysTheBlocksAndResumesCameraAndPicking()
		{
			var s = new Session("mainScene", platform: "Android");
			s.Run("wait 1");
			// Opened before any part was picked: no text, a placeholder block.
			string output = Open(s) + s.Run("click textButton", "frames 3");
			Assert.DoesNotContain("Error", output);
			Assert.Equal("unknown", s.Get<UILabel>("windowTitelLabel").text);
			// With nothing picked, the title is "unknown", a single "No text found" block has
			// empty text, and the media tab shows noImageAvailable.
			Assert.Equal("", s.Get<UILabel>("No text found/text").text);
			Assert.Equal("noImageAvailable", Texture(s));
			// While the pop-up is open, the orbit camera and picking are off, so a touch on the
			// femur picks nothing.
			Assert.False(s.Get<TBDragOrbit>("Main Camera").enabled);
			Assert.False(s.Get<SelectionOfObjects>("Hub").enabled);
			s.Run("touch 645 251", "wait 0.2");
			Assert.Equal("", s.Get<SelectionOfObjects>("Hub").nameHitObject);

			output = s.Run("click exitButton", "wait 1");
			Assert.DoesNotContain("Error", output);
			// Exit hides the pop-up root, shows MainGUI again, destroys the built blocks and
			// disables the pop-up script.
			Assert.False(s.Host.Find("infoPopUpRoot").activeSelf);
			Assert.True(s.Host.Find("MainGUI").activeSelf);
			Assert.False(Exists(s, "No text found"));
			Assert.False(PopUp(s).enabled);
			Assert.True(s.Get<TBDragOrbit>("Main Camera").enabled);
			s.Run("touch 645 251", "wait 0.2");
			// After exit, picking works again, and reopening shows the picked part's title.
			Assert.Contains("os femoris(sinister)", s.Get<UILabel>("selectionLabel").text);
			Open(s);
			Assert.Equal("os femoris", s.Get<UILabel>("windowTitelLabel").text);
		}

		[Fact]
		public void MediaTabShowsThePartsImagesFittedAndItsButtonsSwitchThem()
		{
			var s = Picked();
			Assert.DoesNotContain("Error", Open(s));
			Assert.Equal("femur01", Texture(s));
			Assert.Equal(new Vector3(100, 400, 1), Size(s)); // 160x640 fitted to the 400 high clip
			// pinchX and pinchY are the fitted size divided by its larger side: 100/400 = 0.25 and
			// 400/400 = 1.
			Assert.Equal(0.25f, PopUp(s).pinchX);
			Assert.Equal(1f, PopUp(s).pinchY);
			// One checkbox per image, named by its number, and only the shown image's box is
			// checked.
			Assert.True(s.Get<UICheckbox>("1").isChecked);
			Assert.False(s.Get<UICheckbox>("2").isChecked);

			Assert.DoesNotContain("Error", s.Run("click 2", "frames 1"));
			Assert.Equal("femur02", Texture(s));
			Assert.Equal(new Vector3(600, 300, 1), Size(s)); // 800x400 fitted to the 600 wide clip
			// For 600x300 the larger side is the width, so pinchY is 300/600 = 0.5.
			Assert.Equal(0.5f, PopUp(s).pinchY);
			Assert.True(s.Get<UICheckbox>("2").isChecked);
			Assert.False(s.Get<UICheckbox>("1").isChecked);
		}

		[Fact]
		public void TextsGivenByHandAreKept()
		{
			var s = Picked();
			// With the translation lookup off, the pop-up keeps the title, texts and custom link
			// set on it in the scene.
			s.Run("set InformationPopUp nGui_PopUpTextImage01 getTextsFromTranslationScript false");
			Assert.DoesNotContain("Error", Open(s) + s.Run("click textButton", "frames 3"));
			Assert.Equal("windowTitel", s.Get<UILabel>("windowTitelLabel").text);
			Assert.Equal(PopUp(s).text[1], s.Get<UILabel>("titel02/text").text);
			Assert.Equal("custom link oid", s.Get<UILabel>("customBlock/buttonLabel").text);
		}

		[Fact]
		public void MediaTabShowsImagesGivenByHandAWideOneFittedOnBothSides()
		{
			var s = Picked();
			s.Run("set InformationPopUp nGui_PopUpTextImage01 getImagesNameFromTranslationScript false");
			PopUp(s).images = new List<Texture2D> { new Texture2D(1600, 500) { name = "wide" }, new Texture2D(100, 100) { name = "small" } };
			Assert.DoesNotContain("Error", Open(s));
			// 1600x500 scaled by 600/1600 = 0.375 gives 600x187.5, already within the 400 high
			// clip.
			Assert.Equal("wide", Texture(s));
			Assert.Equal(new Vector3(600, 187.5f, 1), Size(s)); // the height pass starts from the width-fitted size
			Assert.True(Exists(s, "1") && Exists(s, "2"));
		}

		[Theory]
		[InlineData("cranium", "skull01", 240, 300)]          // one image that fits: its own size, no buttons
		[InlineData("clavicula", "noImageAvailable", 600, 300)] // no image: the last size stays
		[InlineData("os femoris", "femur01", 100, 400)]       // the same part: from the first image again
		public void MediaTabReopenedAfterTheSecondImage(string part, string texture, float w, float h)
		{
			var s = Picked();
			Open(s);
			// The second image is shown, the pop-up closed, another part chosen through
			// selectedObjNameOut, and the pop-up opened again.
			string output = s.Run("click 2", "click exitButton", "wait 1", "set Hub SelectionOfObjects selectedObjNameOut " + part);
			output += Open(s);
			Assert.DoesNotContain("Error", output);
			Assert.Equal(texture, Texture(s));
			Assert.Equal(new Vector3(w, h, 1), Size(s));
			// Only the femur has a second image, so only then is a "2" button built.
			Assert.Equal(texture == "femur01", Exists(s, "2"));
		}

		[Fact]
		public void MediaTabDownloadsThePartsImageUrlsFromTheData()
		{
			using (var server = new LocalServer())
			{
				var s = Picked();
				var loc = s.Get<LocalizationGeneral>("Hub");
				foreach (string name in new[] { "femur01", "femur02" })
				{
					// Both data arrays are rewritten at the image name's index. The lower-case one
					// gets the URL's ToLower, so later lookups still match.
					int i = Array.IndexOf(loc.linesMainToLower, name);
					loc.linesMainWithCapitals[i] = server.Url + name + ".png";
					loc.linesMainToLower[i] = loc.linesMainWithCapitals[i].ToLower();
				}
				s.Run("set InformationPopUp nGui_PopUpTextImage01 downloadWithInternet true", "click informationButton");
				var shown = new List<string>();
				string output = "";
				// Single frames after the click let the texture of each frame be recorded.
				for (int f = 0; f < 30; f++) { output += s.Run("frames 1"); shown.Add(Texture(s)); }
				Assert.DoesNotContain("Error", output);
				// Each URL is fetched exactly once, in order.
				Assert.Equal(new[] { "/femur01.png", "/femur02.png" }, server.Requests);
				Assert.Equal("reachable", s.Get<UILabel>("connectionLabel").text);
				// The "loading" texture appears on some frame before femur01 does.
				Assert.True(shown.IndexOf("loading") >= 0 && shown.IndexOf("loading") < shown.IndexOf("femur01"));
				Assert.Equal("femur01", Texture(s));
				// The server sends the same Resources files, so the fitted sizes match the local
				// case.
				Assert.Equal(new Vector3(100, 400, 1), Size(s));
				s.Run("click 2", "frames 1");
				Assert.Equal("femur02", Texture(s));
				Assert.Equal(new Vector3(600, 300, 1), Size(s));
			}
		}

		[Theory]
		[InlineData("femur02.png,skull01.png", false, "femur02", "reachable", "/femur02.png /skull01.png")]
		[InlineData("missing.png,skull01.png", false, "errorWhileDownloading", "reachable", "/missing.png")]
		[InlineData("femur02.png", true, "noConnection", "NOT reachable", "")]
		[InlineData(null, false, "noImageFound", "", "")]
		public void DownloadAtSceneStartShowsItsOutcome(string files, bool offline, string texture, string label, string requested)
		{
			using (var server = new LocalServer())
			{
				var s = new Session("mainScene");
				// forceNotReachable is a static of the Application stub, set before the reload and
				// the frames.
				Application.forceNotReachable = offline;
				// The reload overrides downloadURL on Hub's DownloadImages with the server's URLs
				// joined by commas.
				string output = files == null ? "" : s.Run("load mainScene Hub.DownloadImages.downloadURL="
					+ string.Join(",", files.Split(',').Select(f => server.Url + f)));
				output += s.Run("frames 10");
				Assert.DoesNotContain("Error", output);
				Assert.Equal(texture, Texture(s));
				Assert.Equal(label, s.Get<UILabel>("connectionLabel").text);
				Assert.Equal(requested, string.Join(" ", server.Requests));
				// Only a complete download empties the list.
				Assert.Equal(texture == "femur02", s.Get<DownloadImages>("Hub").downloadURL.Length == 0 && files != null);
				if (texture == "femur02") Assert.Equal(new Vector3(600, 300, 1), Size(s));
			}
		}

		[Fact]
		public void DownloadRunsWithoutTheDebugLabel()
		{
			using (var server = new LocalServer())
			{
				var s = new Session("mainScene");
				// tempLabel is nulled in the same load, and the image still arrives.
				string output = s.Run("load mainScene Hub.DownloadImages.tempLabel=null Hub.DownloadImages.downloadURL=" + server.Url + "femur02.png", "frames 10");
				Assert.DoesNotContain("Error", output);
				Assert.Equal("femur02", Texture(s));
			}
		}

		[Fact]
		public void PinchScalesTheImageByItsAspectUntilExit()
		{
			var s = Picked();
			Open(s);
			s.Run("pinch 50");
			Assert.Equal(new Vector3(125, 500, 1), Size(s)); // 50 x 2 x (0.25, 1)
			s.Run("set imageSprite Transform localScale 1,1,1", "pinch -150");
			// From a scale of 1, a pinch of -150 stops both sides at 0.1, while depth stays 1.
			Assert.Equal(new Vector3(0.1f, 0.1f, 1), Size(s));
			// After exit, a pinch leaves the scale as it was set.
			s.Run("click exitButton", "wait 1", "set imageSprite Transform localScale 100,400,1", "pinch 50");
			Assert.Equal(new Vector3(100, 400, 1), Size(s));
		}
	}
}
