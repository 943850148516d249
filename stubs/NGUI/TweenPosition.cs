// Stand-in for NGUI's TweenPosition: moves localPosition from -> to over the duration.
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
	public float duration = 1f;
	public Vector3 from;
	public Vector3 to;
	float mFactor;

	void Update()
	{
		mFactor = Mathf.Clamp01(mFactor + Time.deltaTime / duration);
		transform.localPosition = from + (to - from) * mFactor;
		if (mFactor >= 1f) enabled = false;
	}

	/// <summary>Tweens go's localPosition from where it is to pos over duration seconds.</summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = go.GetComponent<TweenPosition>();
		if (comp == null) comp = go.AddComponent<TweenPosition>();
		comp.duration = duration;
		comp.from = go.transform.localPosition;
		comp.to = pos;
		comp.mFactor = 0f;
		comp.enabled = true;
		return comp;
	}
}
