using System;
using UnityEngine;

// The start: builds the scenes, boots the game, then takes input lines until their end or the game quits.
Scenes.Boot();
string line = "Boot StartTitle";
while (line != null)
{
	Console.WriteLine("> " + line);
	try
	{
		Host.Run(line);
	}
	catch (Exception e)
	{
		Console.WriteLine("Error: " + e.Message);
	}
	line = EngineHost.QuitRequested ? null : Console.ReadLine();
}
