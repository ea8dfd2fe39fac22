// Replacement for NGUI's Localization: the languages named in the header row of the Localization text resource.
using System;
using UnityEngine;

public static class Localization
{
	static string[] mLanguages;
	static string mLanguage;

	/// <summary>
	/// The header row is "KEY," and then the languages; null without the resource.
	/// </summary>
	public static string[] knownLanguages
	{
		get
		{
			if (mLanguages == null)
			{
				TextAsset asset = Resources.Load("Localization") as TextAsset;
				if (asset != null)
				{
					string header = asset.text.Split('\n')[0].TrimEnd('\r');
					mLanguages = header.Substring(header.IndexOf(',') + 1).Split(',');
				}
			}
			return mLanguages;
		}
	}

	/// <summary>
	/// The first known language until another known one is set; an unknown one is not taken.
	/// </summary>
	public static string language
	{
		get
		{
			if (mLanguage == null && knownLanguages != null)
				mLanguage = knownLanguages[0];
			return mLanguage;
		}
		set
		{
			if (knownLanguages != null && Array.IndexOf(knownLanguages, value) >= 0)
				mLanguage = value;
		}
	}
}
