// Stand-in for the iTween tween plug-in: MoveTo moves the object to the x, y, z that the hash
// gives at once, with no tween over time.
using System;
using System.Collections;
using UnityEngine;

public class iTween {
	public enum EaseType { easeOutBack, easeInBack }
	public enum LoopType { none }

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Vector3 p = target.transform.position;
		if (args.ContainsKey ("x")) p.x = Convert.ToSingle (args["x"]);
		if (args.ContainsKey ("y")) p.y = Convert.ToSingle (args["y"]);
		if (args.ContainsKey ("z")) p.z = Convert.ToSingle (args["z"]);
		target.transform.position = p;
	}
}
