/*
 * Checks that a player worth four bullets loses a quarter of its life bar and plays "killanim" on
 * each "Bullet" hit, and that the fourth hit records a crash and loads "Game Over".
 */
using UnityEngine;
using Xunit;

public class BulletHitTests : Scene {
	[Fact]
	public void EachBulletShrinksTheLifeBarAndTheOneThatEmptiesItCrashes () {
		BulletHit hits = Wire (Make ("Player").AddComponent<BulletHit> ());
		hits.bulletsCount = 4;
		Animation blood = hits.blood.GetComponent<Animation> ();
		Engine.Step (0.1f);

		foreach (float x in new[] { 0.75f, 0.5f, 0.25f, 0f }) {
			Assert.Null (Application.loadedLevelName);
			blood.lastPlayed = null;
			hits.gameObject.SendMessage ("OnTriggerEnter", Hit ("Bullet"));
			Assert.Equal (x, hits.lifeBar.transform.localScale.x);
			Assert.Equal ("killanim", blood.lastPlayed);
		}
		Assert.Equal ("Crash", PlayerPrefs.GetString ("GameOver"));
		Assert.Equal ("Game Over", Application.loadedLevelName);
	}
}
