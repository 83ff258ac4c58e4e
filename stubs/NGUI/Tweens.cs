// Stand-in for NGUI (the UI plug-in): tweens that really run over frames (Time.deltaTime), their
// AnimationCurve applied, and disable themselves at the end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public AnimationCurve animationCurve = AnimationCurve.Linear(0, 0, 1, 1);
	public float duration = 1f;
	public float tweenFactor;
	public Vector3 from, to;

	// What the tween moves (TweenScale: localScale, TweenPosition: localPosition)
	public abstract Vector3 value { get; set; }
	public void Sample(float factor) => value = Vector3.LerpUnclamped(from, to, animationCurve != null ? animationCurve.Evaluate(factor) : factor);

	void Update()
	{
		tweenFactor = duration > 0f ? Mathf.Clamp01(tweenFactor + Time.deltaTime / duration) : 1f;
		Sample(tweenFactor);
		if (tweenFactor >= 1f) enabled = false;
	}

	// The tween on go (added or reused), restarted from its current value towards to.
	protected static T Begin<T>(GameObject go, float duration, Vector3 to) where T : UITweener
	{
		T t = go.GetComponent<T>() ?? go.AddComponent<T>();
		t.tweenFactor = 0f;
		t.duration = duration;
		t.enabled = duration > 0f;
		t.from = t.value;
		t.to = to;
		if (duration <= 0f) t.Sample(1f);
		return t;
	}
}

public class TweenScale : UITweener
{
	public override Vector3 value { get => transform.localScale; set => transform.localScale = value; }
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale) => Begin<TweenScale>(go, duration, scale);
}

public class TweenPosition : UITweener
{
	public override Vector3 value { get => transform.localPosition; set => transform.localPosition = value; }
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) => Begin<TweenPosition>(go, duration, pos);
}
