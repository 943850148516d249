// Stand-in for NGUI's UITweener and TweenPosition: moves localPosition from -> to over the duration.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float delay;
	float mFactor;
	float mDelayLeft;

	public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); Sample(mFactor); } }

	/// <summary>Starts again from the beginning.</summary>
	public void ResetToBeginning() { mFactor = 0f; mDelayLeft = delay; Sample(0f); }

	void Update()
	{
		if (mDelayLeft > 0f) { mDelayLeft -= Time.deltaTime; return; }
		mFactor = duration > 0f ? Mathf.Clamp01(mFactor + Time.deltaTime / duration) : 1f;
		Sample(mFactor);
		if (mFactor >= 1f) enabled = false;
	}

	protected abstract void Sample(float factor);

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mDelayLeft = comp.delay;
		comp.enabled = true;
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

	protected override void Sample(float factor) { value = from + (to - from) * factor; }

	/// <summary>Tweens go's localPosition from where it is to pos over duration seconds (at once if duration is 0).</summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = comp.value;
		comp.to = pos;
		if (duration <= 0f) { comp.Sample(1f); comp.enabled = false; }
		return comp;
	}
}
