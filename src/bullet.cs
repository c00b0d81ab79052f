/*
 * Launches the projectile forward at speed, destroys it on solid collisions, and on trigger
 * contact with tagged targets hides them, spawns an explosion and writes PlayerPrefs.
 */
using UnityEngine;

public class bullet : MonoBehaviour {

	public float speed;
	public GameObject Explosion;
	public AudioClip blastSound;


	void Start () {

		rigidbody.velocity = transform.forward * speed;
	}

	void Update () {
	
	}

	void OnCollisionEnter (Collision collision) {
		Destroy (gameObject);
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.collider.tag == "Car")
		{
			PlayerPrefs.SetInt("blast",1);
			audio.PlayOneShot (blastSound);
			other.collider.gameObject.SetActive(false);
			Instantiate(Explosion,other.gameObject.transform.position,other.gameObject.transform.rotation);


			// Hitting a Car ends the round: the reason is stored before the Game Over scene loads.
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if(other.collider.tag == "carrier")
		{
			PlayerPrefs.SetInt("blast",1);
			// Hurdle and Count each grow by one per carrier hit; a missing key reads as 0.
			PlayerPrefs.SetInt("Hurdle",PlayerPrefs.GetInt("Hurdle")+1);
			audio.PlayOneShot (blastSound);
			other.collider.gameObject.SetActive(false);
			Instantiate(Explosion,other.gameObject.transform.position,other.gameObject.transform.rotation);
			PlayerPrefs.SetInt("Count",PlayerPrefs.GetInt("Count") + 1);
		}
		
	}
}
