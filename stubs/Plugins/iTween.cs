// Stand-in for the iTween animation library, not the library: MoveTo and FadeTo, each a component that
// after the delay moves its object (or fades its GUITexture) over the time, ends on the exact
// target, then sends onComplete to onCompleteTarget.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Hashtable args;
	bool fade, begun;
	float elapsed, fromAlpha;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		target.AddComponent<iTween> ().args = args;
	}

	public static void FadeTo (GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.fade = true;
	}

	float Get (string key, float otherwise) {
		return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : otherwise;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float t = (elapsed - Get ("delay", 0)) / Get ("time", 1);
		if (t < 0) return;
		if (!begun) {
			begun = true;
			from = transform.position;
			to = new Vector3 (Get ("x", from.x), Get ("y", from.y), Get ("z", from.z));
			if (fade) fromAlpha = guiTexture.color.a;
		}
		if (t > 1) t = 1;
		if (fade) {
			Color c = guiTexture.color;
			c.a = t < 1 ? fromAlpha + (Get ("alpha", 0) - fromAlpha) * t : Get ("alpha", 0);
			guiTexture.color = c;
		} else {
			transform.position = t < 1 ? from + (to - from) * t : to;
		}
		if (t == 1) {
			enabled = false;
			if (args.ContainsKey ("onComplete")) ((GameObject)(args["onCompleteTarget"] ?? gameObject)).SendMessage ((string)args["onComplete"]);
		}
	}
}
