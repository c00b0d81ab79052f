/*
 * Checks that with two enemies the level completes only after both are killed and counted, storing
 * an earning of 100 and loading "Game Over".
 */
using UnityEngine;
using Xunit;

public class EnemyControllerTests : Scene {
	[Fact]
	public void TheLevelCompletesOnceEveryEnemyIsDead () {
		new GameObject ("Controller").AddComponent<EnemyController> ().enemies = 2;
		EnemyShooting first = Enemy (), second = Enemy ();
		Engine.Step (0.1f);

		Kill (first);
		Assert.Null (Application.loadedLevelName);
		Kill (second);
		Assert.Equal (100, PlayerPrefs.GetInt ("Earning"));
		Assert.Equal ("LevelComplete", PlayerPrefs.GetString ("GameOver"));
		Assert.Equal ("Game Over", Application.loadedLevelName);
	}
}
