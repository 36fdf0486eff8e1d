// Drives the example host as a user does: typed commands in, printed lines out. The engine
// stand-in is one global state, so tests run one at a time and each starts a fresh host.
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class Session
	{
		readonly StringWriter output = new StringWriter();
		public readonly AppHost Host;

		public Session(string scene = "StartUpMainMenu", string platform = "WindowsPlayer", string screen = "1024x768")
		{
			Host = new AppHost(output);
			Assert.True(Host.Start(platform, screen, scene));
		}

		/// <summary>Runs the commands and returns what they printed.</summary>
		public string Run(params string[] commands)
		{
			output.GetStringBuilder().Clear();
			foreach (string c in commands) Host.Execute(c);
			return output.ToString();
		}

		public T Get<T>(string name) where T : Component { return (T)Host.Find(name).GetComponent(typeof(T)); }
	}
}
