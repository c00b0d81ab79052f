global using static Parts;
using UnityEngine;
using Xunit;

// The tests share the stand-in's static state, so they run one at a time, each on a new scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Scene {
	public Scene () { Engine.Reset (); }

	// An armed enemy as a level holds it: its shot prefab sleeps until a copy is fired.
	protected static EnemyShooting Enemy () {
		EnemyShooting enemy = Wire (Make ("Enemy").AddComponent<EnemyShooting> ());
		enemy.shootAudio = new AudioClip ();
		enemy.deathsound = new AudioClip ();
		enemy.shot.SetActive (false);
		enemy.shotSpawn = Make ("Spawn").transform;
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
