using UnityEngine;

public class EnemyController : MonoBehaviour {
	
	public int enemies;
	private int enemyCounter;
	// Use this for initialization
	void Start () {
		enemyCounter = 0;
		PlayerPrefs.SetInt ("Count", enemyCounter);
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame. Once equal, it records an earning of 100 and loads the results
		// scene.
		enemyCounter = PlayerPrefs.GetInt ("Count");
		if (enemyCounter == enemies) {
			PlayerPrefs.SetInt("Earning",100);
			PlayerPrefs.SetString("GameOver","LevelComplete");
			Application.LoadLevel("Game Over");
		}
	}


}
