// The example host's start: options, then one command a line from standard input.
using System;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string platform = "WindowsPlayer", screen = "1024x768", scene = "StartUpMainMenu";
			bool offline = false;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--offline") offline = true;
				else if (i + 1 < args.Length && args[i] == "--platform") platform = args[++i];
				else if (i + 1 < args.Length && args[i] == "--screen") screen = args[++i];
				else if (i + 1 < args.Length && args[i] == "--scene") scene = args[++i];
				else { Console.WriteLine("unknown option " + args[i]); return 2; }
			}
			var host = new AppHost(Console.Out);
			if (!host.Start(platform, screen, scene, offline)) return 2;
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.Trim() == "quit" || line.Trim() == "exit") break;
				host.Execute(line);
			}
			return 0;
		}
	}
}
