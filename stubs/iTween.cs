// Stand-in for the iTween tweening plug-in: a tween is applied at once, then its onComplete is sent.
using System;
using System.Collections;
using UnityEngine;

public class iTween {

	public enum EaseType { linear, easeInOutBounce, easeOutBack, easeInBack }

	public enum LoopType { none, loop }

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	public static void MoveBy (GameObject target, Hashtable args) {
		target.transform.position += (Vector3) args ["amount"];
		Complete (target, args);
	}

	public static void FadeTo (GameObject target, Hashtable args) {
		// This stub leaves alpha unchanged, whereas iTween fades the target to the given alpha.
		Complete (target, args);
	}

	public static void RotateTo (GameObject target, Hashtable args) {
		target.transform.eulerAngles = (Vector3) args ["rotation"];
		Complete (target, args);
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		target.transform.localScale = (Vector3) args ["scale"];
		Complete (target, args);
	}

	static void Complete (GameObject target, Hashtable args) {
		if (args ["onComplete"] is string method) {
			((GameObject) (args ["onCompleteTarget"] ?? target)).SendMessage (method, null);
		}
	}
}
