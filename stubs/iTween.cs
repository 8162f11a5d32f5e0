// Stand-in for iTween, a tweening library that no registry serves: Hash, MoveFrom and FadeFrom as the
// game calls them. Each tween is a behaviour on its object and runs in the engine's frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutCubic }

	Hashtable args;
	bool move;
	float from, to, elapsed;

	/// <summary>Key and value pairs; keys are compared ignoring case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Puts the object at local x at once, then eases it back to where it stood.</summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		Vector3 p = target.transform.localPosition;
		tween.args = args;
		tween.move = true;
		tween.to = p.x;
		tween.from = Number(args, "x");
		target.transform.localPosition = new Vector3(tween.from, p.y, p.z);
	}

	/// <summary>Alpha is not drawn here: only the timing and the oncomplete message.</summary>
	public static void FadeFrom(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = args;
	}

	static float Number(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0; }

	void Update()
	{
		elapsed += Time.deltaTime;
		float k = Math.Clamp((elapsed - Number(args, "delay")) / Number(args, "time"), 0, 1);
		if (move)
		{
			Vector3 p = transform.localPosition;
			transform.localPosition = new Vector3(from + (to - from) * (1 - (1 - k) * (1 - k) * (1 - k)), p.y, p.z);
		}
		if (k < 1) return;
		gameObject.components.Remove(this);
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
			target.SendMessage((string)args["oncomplete"]);
		}
	}
}
