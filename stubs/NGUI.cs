// Stand-in for the NGUI widgets and tweens that the scripts use. A tween moves its transform from
// `from` to `to` over its duration, in scaled time, while it is enabled.
using System;
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
	// Not clamped: the spa scripts add past 1 and take below 0.
	public float alpha = 1;
	public int width = 100, height = 100;

	public void MakePixelPerfect()
	{
		if (mainTexture == null) return;
		width = mainTexture.width;
		height = mainTexture.height;
	}
}

public class UIProgressBar : MonoBehaviour
{
	float current;

	public float value
	{
		get { return current; }
		set { current = value < 0 ? 0 : value > 1 ? 1 : value; }
	}
}

public abstract class UITweener : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1;
	public float factor;
	// The play's shape: how far from `from` towards `to` the tween stands at each point of a play,
	// both 0 to 1.
	public Func<float, float> curve = t => t;
	// Set in the scene: when a play ends, this method of `onFinished` is called with `finishedWith`.
	public MonoBehaviour onFinished;
	public string onFinishedMethod;
	public GameObject finishedWith;
	int direction = 1;

	public void PlayForward() { Play(1); }
	public void PlayReverse() { Play(-1); }

	void Play(int towards)
	{
		direction = towards;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		factor = direction > 0 ? 0 : 1;
		Apply(from + (to - from) * curve(factor));
	}

	void Update()
	{
		factor += direction * Time.deltaTime / duration;
		bool ended = factor >= 1 || factor <= 0;
		if (ended)
		{
			factor = factor >= 1 ? 1 : 0;
			enabled = false;
		}
		Apply(from + (to - from) * curve(factor));
		if (ended && onFinished != null) Engine.Call(onFinished, onFinishedMethod, finishedWith);
	}

	protected abstract void Apply(Vector3 value);
}

public class TweenPosition : UITweener
{
	public bool worldSpace;

	protected override void Apply(Vector3 value)
	{
		if (worldSpace) transform.position = value; else transform.localPosition = value;
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.worldSpace = worldSpace;
		tween.from = worldSpace ? go.transform.position : go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.factor = 0;
		tween.PlayForward();
		return tween;
	}
}

public class TweenRotation : UITweener
{
	protected override void Apply(Vector3 value) { transform.localEulerAngles = value; }
}

public class TweenScale : UITweener
{
	protected override void Apply(Vector3 value) { transform.localScale = value; }
}

// Switched on and off by the scripts; dragging and centring are the host's part.
public class UIDragObject : MonoBehaviour { }
public class UICenterOnChild : MonoBehaviour { }
