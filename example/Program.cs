// The example host's start: options, then one command a line from standard input.
using System;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string platform = "WindowsPlayer", screen = "1024x768", scene = "StartUpMainMenu";
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--platform") platform = args[i + 1];
				else if (args[i] == "--screen") screen = args[i + 1];
				else if (args[i] == "--scene") scene = args[i + 1];
				else { Console.WriteLine("unknown option " + args[i]); return 2; }
			}
			var host = new AppHost(Console.Out);
			if (!host.Start(platform, screen, scene)) return 2;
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
