using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Boots the game through the example's scenes, as the start does, and keeps what it logs.
/// </summary>
public abstract class GameSession : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter();

	protected GameSession()
	{
		Console.SetOut(log);
		Scenes.Boot();
		Run("Boot StartTitle");
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	/// <summary>
	/// Runs one input line and gives what it logged and printed.
	/// </summary>
	protected string Run(string line)
	{
		log.GetStringBuilder().Clear();
		Host.Run(line);
		return log.ToString();
	}

	protected static GameObject Find(string path)
	{
		return Host.Find(path);
	}

	protected static T Get<T>(string path)
	{
		return Find(path).GetComponent<T>();
	}
}
