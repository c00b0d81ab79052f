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

	// An armed enemy as a level holds it: its shot prefab sleeps until a copy is fired.
	protected static EnemyShooting Enemy () {
		GameObject o = new GameObject ("Enemy");
		o.AddComponent<AudioSource> ();
		o.AddComponent<Animation> ();
		EnemyShooting enemy = o.AddComponent<EnemyShooting> ();
		enemy.shootAudio = new AudioClip ();
		enemy.deathsound = new AudioClip ();
		enemy.shot = new GameObject ("Shot");
		enemy.shot.SetActive (false);
		enemy.shotSpawn = new GameObject ("Spawn").transform;
		enemy.lifeBar = new GameObject ("LifeBar");
		enemy.fireRate = 1;
		return enemy;
	}

	// Three "myBullet" hits kill an enemy; it is counted 2 seconds later.
	protected static void Kill (EnemyShooting enemy) {
		for (int i = 0; i < 3; i++)
			enemy.gameObject.SendMessage ("OnTriggerEnter", Hit ("myBullet"));
		Engine.Step (2f);
		Engine.Step (0.1f);
	}
}
