// Stand-in for iTween (the tweening plug-in), which is not on these machines: MoveTo moves an
// object's position (keys absent keep their value) and FadeTo its GUITexture's alpha, linearly
// over "time" seconds after "delay" seconds. Other keys (easetype, onComplete ...) are not read.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	bool move;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Tween(target, args, true);
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		Tween(target, args, false);
	}

	static void Tween(GameObject target, Hashtable args, bool move)
	{
		iTween tween = (iTween)target.AddComponent(typeof(iTween));
		tween.args = args;
		tween.move = move;
	}

	float Get(string key, float value)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : value;
	}

	void Update()
	{
		float delay = Get("delay", 0), left = delay + Get("time", 1) - elapsed;
		elapsed += Time.deltaTime;
		if (elapsed <= delay || left <= 0)
			return;
		float step = Mathf.Clamp01(Time.deltaTime / left);
		Vector3 p = transform.position;
		if (move)
			transform.position = Vector3.Lerp(p, new Vector3(Get("x", p.x), Get("y", p.y), Get("z", p.z)), step);
		else
			guiTexture.color.a += (Get("alpha", guiTexture.color.a) - guiTexture.color.a) * step;
	}
}
