// Stand-in for the NGUI widgets the scripts use: a label's text, a checkbox's state and the alpha tween.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;
}

public class TweenAlpha : MonoBehaviour
{
	public float alpha = 1;
	float from, to, duration, elapsed;

	// Adds the tween to go, or reuses it, and moves its alpha to the target over the duration; at once
	// when the duration is 0.
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		var tween = go.GetComponent<TweenAlpha>();
		if (!tween) tween = go.AddComponent<TweenAlpha>();
		tween.from = tween.alpha;
		tween.to = alpha;
		tween.duration = duration;
		tween.elapsed = 0;
		if (duration <= 0) tween.alpha = alpha;
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		alpha = duration <= 0 ? to : from + (to - from) * Math.Min(1, elapsed / duration);
	}
}
