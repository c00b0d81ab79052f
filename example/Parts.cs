// How a scene gives its objects their parts and wires a script's GameObject fields: the example
// and the tests build their scenes with it.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Parts {
	// An object with the parts a scene gives it, tagged with its name.
	public static GameObject Make (string name) {
		GameObject o = new GameObject (name) { tag = name };
		o.AddComponent<Collider> ();
		o.AddComponent<Animation> ();
		o.AddComponent<AudioSource> ();
		o.AddComponent<TextMesh> ();
		return o;
	}

	// A collider of that name and tag, as a scene's physics hands it to OnTriggerEnter.
	public static Collider Hit (string name) { return Make (name).GetComponent<Collider> (); }

	// A scene's wiring: one new object for each GameObject field, side by side.
	public static T Wire<T> (T script) where T : MonoBehaviour {
		foreach (FieldInfo field in typeof (T).GetFields ().Where (f => f.FieldType == typeof (GameObject))) {
			GameObject o = Make (field.Name);
			o.transform.position = new Vector3 (Engine.objects.Count * 2, 0, 0);
			field.SetValue (script, o);
		}
		return script;
	}

	// The results scene: a main camera and GameOver with its objects, the buttons tagged.
	public static GameOver Results () {
		Make ("MainCamera").AddComponent<Camera> ();
		GameOver results = Wire (Make ("Results").AddComponent<GameOver> ());
		results.restartButton.tag = "re";
		results.mainMenuButton.tag = "menu";
		results.nextButton.tag = "next";
		return results;
	}
}
