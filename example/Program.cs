// The host example: does the engine's part for the game's scripts on the engine stand-in. It builds the scenes,
// starts at the loading screen as the game does, and plays the commands read from standard input or from the
// file named on the command line, printing a status line after each.
using System;
using System.IO;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
			Scenes.Register();
			Host.LoadScene(Scenes.First);
			Console.WriteLine(Player.Status());
			string line;
			while (!Application.isQuitting && (line = input.ReadLine()) != null)
			{
				Console.WriteLine("> " + line.Trim());
				if (!Player.Execute(line)) break;
				Console.WriteLine(Player.Status());
			}
		}
	}
}
