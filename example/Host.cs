using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Carries out the start's input lines, runs the frames after each, and prints what the screen
/// shows.
/// </summary>
public static class Host
{
	/// <summary>
	/// 1.5 seconds: both halves of a transition, but less than the typing of a long entry.
	/// </summary>
	public const int FramesPerLine = 30;

	/// <summary>
	/// "&lt;path&gt; &lt;Method&gt; [arg]", "key &lt;KeyCode&gt;", "pick &lt;path&gt; &lt;item&gt;" or
	/// "wait".
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 1 && words[0] != "wait")
			throw new ArgumentException("a line is <path> <Method> [arg], key <KeyCode>, pick <path> <item> or wait");
		if (words.Length > 1 && words[0] == "key")
			EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
		else if (words.Length > 2 && words[0] == "pick")
			Pick(words[1], words[2]);
		else if (words.Length > 1)
			Send(words[0], words[1], words.Length > 2 ? Parse(words[2]) : null);
		for (int i = 0; i < FramesPerLine && !EngineHost.QuitRequested; i++)
			EngineHost.Frame();
		Print();
	}

	/// <summary>
	/// The object at "Root/Child/..." in the scene, or null.
	/// </summary>
	public static GameObject Find(string path)
	{
		string[] parts = path.Split('/', 2);
		foreach (GameObject root in EngineHost.Roots)
		{
			if (root.name != parts[0])
				continue;
			if (parts.Length == 1)
				return root;
			Transform found = root.transform.Find(parts[1]);
			return found == null ? null : found.gameObject;
		}
		return null;
	}

	/// <summary>
	/// Sends the message as a click, hover or press wired in the scene would; a pointer event
	/// (On...) does not reach an object whose collider is off, and OnHover moves the pointer.
	/// </summary>
	static void Send(string path, string method, object arg)
	{
		GameObject target = Find(path);
		if (target == null)
		{
			Console.WriteLine("No object at " + path);
			return;
		}
		Collider collider = target.GetComponent<Collider>();
		if (method.StartsWith("On") && collider != null && !collider.enabled)
		{
			Console.WriteLine(path + " takes no pointer events while its collider is off");
			return;
		}
		if (method == "OnHover")
			UICamera.hoveredObject = true.Equals(arg) ? target : null;
		target.SendMessage(method, arg);
	}

	static void Pick(string path, string item)
	{
		GameObject target = Find(path);
		UIPopupList list = target == null ? null : target.GetComponent<UIPopupList>();
		if (list == null || !list.items.Contains(item))
		{
			Console.WriteLine("No item " + item + " in a popup list at " + path);
			return;
		}
		list.value = item;
	}

	static object Parse(string arg)
	{
		bool flag;
		int number;
		if (bool.TryParse(arg, out flag))
			return flag;
		if (int.TryParse(arg, out number))
			return number;
		return arg;
	}

	static void Print()
	{
		Console.WriteLine("-- " + Screen.width + "x" + Screen.height + (Screen.fullScreen ? " full screen" : " windowed") + ", language " + Localization.language);
		foreach (GameObject root in EngineHost.Roots)
			Print(root, root.name);
	}

	static void Print(GameObject obj, string path)
	{
		if (!obj.activeSelf)
			return;
		Console.WriteLine("   " + path + Describe(obj));
		for (int i = 0; i < obj.transform.childCount; i++)
		{
			GameObject child = obj.transform.GetChild(i).gameObject;
			Print(child, path + "/" + child.name);
		}
	}

	static string Describe(GameObject obj)
	{
		string shown = string.Empty;
		UILabel label = obj.GetComponent<UILabel>();
		if (label != null)
			shown += " \"" + label.text + "\"";
		UITexture texture = obj.GetComponent<UITexture>();
		if (texture != null && texture.mainTexture != null)
			shown += " texture " + texture.mainTexture.name;
		UIWidget widget = obj.GetComponent<UIWidget>();
		if (widget != null)
			shown += " alpha " + Number(widget.alpha);
		if (obj.transform.localPosition.x != 0)
			shown += " x " + Number(obj.transform.localPosition.x);
		AudioSource sound = obj.GetComponent<AudioSource>();
		if (sound != null && sound.isPlaying)
			shown += " playing " + sound.clip.name + " volume " + Number(sound.volume);
		UIPopupList list = obj.GetComponent<UIPopupList>();
		if (list != null)
			shown += " items " + string.Join(", ", list.items) + ", value " + list.value;
		return shown;
	}

	static string Number(float value)
	{
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
