using System;
using System.Globalization;
using UnityStandIn;

namespace Host
{
	/// <summary>
	/// The start: builds MainMenu, then plays the commands read from standard input, one a line, until
	/// its end, "quit", or the game quits.
	/// </summary>
	static class Program
	{
		static void Main()
		{
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Scenes.Register();
			Engine.LoadLevel("MainMenu");
			var player = new Player();
			string line;
			while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
				player.Run(line);
			Engine.Flush();
			if (Engine.QuitRequested) Console.WriteLine("The game quit.");
		}
	}
}
