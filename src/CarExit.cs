using UnityEngine;

public class CarExit : MonoBehaviour {

	public GameObject Player;
	public GameObject Enemy;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Only CarCollider triggers this. It places the player, wakes the enemy and disables this
	/// trigger so it fires once.
	/// </summary>
	void OnTriggerEnter(Collider other) {
				if (other.collider.name == "CarCollider") {
						Player.transform.localPosition = new Vector3 (-0.02f, 5.1f, -2.31f);
						Player.transform.localRotation = new Quaternion (0f, 180f, 0f, 0f);
						Enemy.SetActive (true);
						gameObject.SetActive (false);
				}
		
		}
}
