using UnityEngine;
using Xunit;

public class BulletHitTests : Scene {
	[Fact]
	public void EachBulletShrinksTheLifeBarAndTheFifthCrashes () {
		GameObject player = new GameObject ("Player");
		BulletHit hits = player.AddComponent<BulletHit> ();
		hits.bulletsCount = 4;
		hits.blood = new GameObject ("Blood");
		Animation blood = hits.blood.AddComponent<Animation> ();
		hits.lifeBar = new GameObject ("LifeBar");
		Engine.Step (0.1f);

		foreach (float x in new[] { 0.75f, 0.5f, 0.25f, 0f }) {
			blood.lastPlayed = null;
			player.SendMessage ("OnTriggerEnter", Hit ("Bullet"));
			Assert.Equal (x, hits.lifeBar.transform.localScale.x);
			Assert.Equal ("killanim", blood.lastPlayed);
			Assert.Null (Application.loadedLevelName);
		}
		player.SendMessage ("OnTriggerEnter", Hit ("Bullet"));
		Assert.Equal ("Crash", PlayerPrefs.GetString ("GameOver"));
		Assert.Equal ("Game Over", Application.loadedLevelName);
	}
}
