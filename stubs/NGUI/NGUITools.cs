// Stand-in for NGUI's NGUITools.SetActive and TweenAlpha.Begin: showing a page, and fading an object's alpha on scaled time.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}

public class TweenAlpha : MonoBehaviour
{
	public float value = 1f;
	public float from = 1f;
	public float to = 1f;
	public float duration = 1f;
	float elapsed;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>();
		if (tween == null) tween = go.AddComponent<TweenAlpha>();
		tween.from = tween.value;
		tween.to = alpha;
		tween.duration = duration;
		tween.elapsed = 0f;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp01(elapsed / duration);
		value = from + (to - from) * t;
		if (t >= 1f) enabled = false;
	}
}
