// Stand-in for the iTween asset, which no package registry serves: ValueTo with from, to, time,
// delay, spring easing, onupdate and oncomplete. It lives on the target as a component, as iTween does.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { spring }

	float from, to, time, start;
	string onupdate, oncomplete;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = (float)args["from"];
		tween.to = (float)args["to"];
		tween.time = (float)args["time"];
		tween.start = Time.time + (args["delay"] as float? ?? 0);
		tween.onupdate = args["onupdate"] as string;
		tween.oncomplete = args["oncomplete"] as string;
	}

	// After the delay, every frame sends onupdate the eased value; the last one is `to`.
	void Update()
	{
		if (Time.time < start)
			return;
		float t = Math.Min((Time.time - start) / time, 1);
		if (onupdate != null)
			gameObject.SendMessage(onupdate, t < 1 ? Spring(t) : to);
		if (t < 1)
			return;
		if (oncomplete != null)
			gameObject.SendMessage(oncomplete);
		Destroy(this);
	}

	// A damped swing that passes `to` before it settles, and is on `to` at t = 1.
	float Spring(float t) => from + (to - from) * (1 - (float)(Math.Exp(-6 * t) * Math.Cos(2.5 * Math.PI * t)));
}
