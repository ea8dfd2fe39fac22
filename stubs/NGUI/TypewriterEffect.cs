// Replacement for NGUI's TypewriterEffect: reveals a UILabel's text a few characters each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
	int charsPerSecond = 20;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	string mFullText = string.Empty;
	float mOffset;
	bool mActive;

	/// <summary>
	/// Starts typing the label's current text from its first character.
	/// </summary>
	public void ResetToBeginning()
	{
		mFullText = GetComponent<UILabel>().text;
		mOffset = 0;
		mActive = true;
		Show();
	}

	public void Finish()
	{
		if (!mActive)
			return;
		mOffset = mFullText.Length;
		Show();
	}

	void Update()
	{
		if (!mActive)
			return;
		mOffset += charsPerSecond * Time.deltaTime;
		Show();
	}

	/// <summary>
	/// onFinished runs once, when the whole text shows.
	/// </summary>
	void Show()
	{
		int shown = Math.Min((int)mOffset, mFullText.Length);
		GetComponent<UILabel>().text = mFullText.Substring(0, shown);
		if (shown < mFullText.Length)
			return;
		mActive = false;
		EventDelegate.Execute(onFinished);
	}
}
