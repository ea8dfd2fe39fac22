// Stand-in for Unity's runtime services: Debug, Resources, Application, Screen, Input, Time and the script attributes.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	/// <summary>
	/// Loads Resources/X/Y.* beside the program: an image as Texture2D, a sound as AudioClip, any
	/// other file as TextAsset; a prefab path gives what the host registered.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			GameObject prefab;
			if (EngineHost.prefabs.TryGetValue(path, out prefab))
				return prefab;
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string name = Path.GetFileName(path);
			if (!Directory.Exists(folder))
				return null;
			foreach (string file in Directory.GetFiles(folder, name + ".*"))
			{
				Object asset;
				switch (Path.GetExtension(file))
				{
				case ".png":
					asset = new Texture2D();
					break;
				case ".wav":
					asset = new AudioClip();
					break;
				default:
					asset = new TextAsset { text = File.ReadAllText(file) };
					break;
				}
				asset.name = name;
				return asset;
			}
			return null;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset = Load(path);
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}
	}

	public static class Application
	{
		/// <summary>
		/// The scene is replaced at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			EngineHost.pendingLevel = index;
		}

		public static void Quit()
		{
			EngineHost.QuitRequested = true;
		}
	}

	public static class Screen
	{
		static int[] pending;
		static bool pendingFullScreen;

		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool fullScreen { get; private set; } = true;

		/// <summary>
		/// Applies at the end of the frame.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			pending = new int[] { width, height };
			pendingFullScreen = fullscreen;
		}

		internal static void ApplyPending()
		{
			if (pending == null)
				return;
			width = pending[0];
			height = pending[1];
			fullScreen = pendingFullScreen;
			pending = null;
		}
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return EngineHost.keysDown.Contains(key);
		}
	}

	public static class Time
	{
		public static float deltaTime
		{
			get { return EngineHost.FrameTime; }
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type requiredComponent;

		public RequireComponent(Type requiredComponent)
		{
			this.requiredComponent = requiredComponent;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public readonly string menuName;

		public AddComponentMenu(string menuName)
		{
			this.menuName = menuName;
		}
	}
}
