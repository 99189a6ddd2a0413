// Stand-in for iTween (MoveTo/ScaleTo with a Hashtable, Stop/Pause/Resume): a component that tweens its object linearly on scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { none }

	string type;
	Hashtable args;
	float time, delay, elapsed;
	bool running;
	Vector3 from, to;
	Vector3[] path;

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	public static void Stop(GameObject target)
	{
		foreach (iTween item in target.GetComponents<iTween>()) item.Dispose();
	}

	public static void Pause(GameObject target)
	{
		foreach (iTween item in target.GetComponents<iTween>()) item.enabled = false;
	}

	public static void Resume(GameObject target)
	{
		foreach (iTween item in target.GetComponents<iTween>()) item.enabled = true;
	}

	static void Launch(GameObject target, string type, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		tween.time = tween.args.Contains("time") ? Convert.ToSingle(tween.args["time"]) : 1f;
		tween.delay = tween.args.Contains("delay") ? Convert.ToSingle(tween.args["delay"]) : 0f;
	}

	void Update()
	{
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 0) return;
			TweenStart();
		}
		elapsed += Time.deltaTime;
		// Progress is always linear, and easetype, looptype, speed or position arguments are
		// ignored, unlike iTween, which honours them.
		float t = Mathf.Min(elapsed / time, 1f);
		if (type == "scale") transform.localScale = Vector3.Lerp(from, to, t);
		else if (path == null) transform.position = Vector3.Lerp(from, to, t);
		else
		{
			float f = t * (path.Length - 1);
			int i = Math.Min((int)f, path.Length - 2);
			transform.position = Vector3.Lerp(path[i], path[i + 1], f - i);
		}
		if (t >= 1f) TweenComplete();
	}

	void TweenStart()
	{
		foreach (iTween item in gameObject.GetComponents<iTween>())
			if (item != this && item.running && item.type == type) item.Dispose();
		running = true;
		from = type == "scale" ? transform.localScale : transform.position;
		to = new Vector3(Axis("x", from.x), Axis("y", from.y), Axis("z", from.z));
		if (args.Contains("path"))
		{
			Vector3[] nodes = (Vector3[])args["path"];
			bool moveToPath = !args.Contains("movetopath") || (bool)args["movetopath"];
			path = new Vector3[nodes.Length + (moveToPath ? 1 : 0)];
			if (moveToPath) path[0] = from;
			nodes.CopyTo(path, moveToPath ? 1 : 0);
		}
	}

	float Axis(string key, float current)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : current;
	}

	void TweenComplete()
	{
		running = false;
		if (args.Contains("oncomplete"))
		{
			GameObject target = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
		}
		Dispose();
	}

	void Dispose()
	{
		enabled = false;
		Destroy(this);
	}
}
