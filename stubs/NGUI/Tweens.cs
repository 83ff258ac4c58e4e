// Stand-in for NGUI (the UI plug-in): tweens that really run over frames (Time.deltaTime), their
// AnimationCurve applied, and disable themselves at the end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public AnimationCurve animationCurve = AnimationCurve.Linear(0, 0, 1, 1);
	public float duration = 1f;
	public float tweenFactor;

	protected abstract void OnUpdate(float factor);
	public void Sample(float factor) => OnUpdate(animationCurve != null ? animationCurve.Evaluate(factor) : factor);

	void Update()
	{
		tweenFactor = duration > 0f ? Mathf.Clamp01(tweenFactor + Time.deltaTime / duration) : 1f;
		Sample(tweenFactor);
		if (tweenFactor >= 1f) enabled = false;
	}

	// The tween on go (added or reused), restarted from the start.
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T t = go.GetComponent<T>() ?? go.AddComponent<T>();
		t.tweenFactor = 0f;
		t.duration = duration;
		t.enabled = duration > 0f;
		return t;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to;
	public Vector3 value { get => transform.localScale; set => transform.localScale = value; }
	protected override void OnUpdate(float f) => value = Vector3.LerpUnclamped(from, to, f);

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale t = Begin<TweenScale>(go, duration);
		t.from = t.value;
		t.to = scale;
		if (duration <= 0f) t.Sample(1f);
		return t;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public Vector3 value { get => transform.localPosition; set => transform.localPosition = value; }
	protected override void OnUpdate(float f) => value = Vector3.LerpUnclamped(from, to, f);

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition t = Begin<TweenPosition>(go, duration);
		t.from = t.value;
		t.to = pos;
		if (duration <= 0f) t.Sample(1f);
		return t;
	}
}
