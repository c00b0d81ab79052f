using UnityEngine;
using Xunit;

// The tests share the stand-in's static state, so they run one at a time, each on a new scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Scene {
	public Scene () { Engine.Reset (); }

	// A collider with this tag, as a scene's physics would hand it to OnTriggerEnter.
	protected static Collider Hit (string tag) {
		GameObject o = new GameObject (tag);
		o.tag = tag;
		return o.AddComponent<Collider> ();
	}
}
