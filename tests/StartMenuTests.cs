using UnityEngine;
using Xunit;

namespace Tests
{
	public class StartMenuTests
	{
		[Fact]
		public void StartButtonLoadsTheLoadingScreen()
		{
			var s = new Session();
			s.Run("click startButton", "frames 1");
			Assert.Equal("LoadingLevel", Host.LoadedScene);
		}
	}
}
