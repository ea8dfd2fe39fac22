// Replacement for NGUI's tweens: UITweener with TweenPosition, TweenAlpha and TweenVolume.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Steps from the start to the end value over duration seconds while enabled; at the end the exact
/// end value is set, the tween stops, and onFinished runs.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	bool mForward = true;

	public void ResetToBeginning()
	{
		mFactor = mForward ? 0f : 1f;
		OnUpdate(mFactor);
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void Play(bool forward = true)
	{
		mForward = forward;
		enabled = true;
	}

	void Update()
	{
		mFactor += (mForward ? 1f : -1f) * Time.deltaTime / duration;
		if (mFactor > 0f && mFactor < 1f)
		{
			OnUpdate(mFactor);
			return;
		}
		mFactor = mForward ? 1f : 0f;
		OnUpdate(mFactor);
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	/// <summary>
	/// Exact at both ends: factor 0 gives from, factor 1 gives to.
	/// </summary>
	protected static float Lerp(float from, float to, float factor)
	{
		return from * (1f - factor) + to * factor;
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = new Vector3(Lerp(from.x, to.x, factor), Lerp(from.y, to.y, factor), Lerp(from.z, to.z, factor));
	}
}

public class TweenAlpha : UITweener
{
	public float from;
	public float to;

	protected override void OnUpdate(float factor)
	{
		GetComponent<UIWidget>().alpha = Lerp(from, to, factor);
	}
}

public class TweenVolume : UITweener
{
	public float from;
	public float to;

	protected override void OnUpdate(float factor)
	{
		GetComponent<AudioSource>().volume = Lerp(from, to, factor);
	}
}
