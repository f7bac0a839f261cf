// Starts the game: builds the first scene (MenuScene, or the one named) and reads commands.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Host.Start(args.Length > 0 ? args[0] : "MenuScene");
		Host.Step();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try { if (!Commands.Run(line, Console.Out)) break; }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
	}
}
