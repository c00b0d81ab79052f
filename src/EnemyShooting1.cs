using UnityEngine;

/// <summary>
/// Same timed firing as EnemyShooting, without health or death handling.
/// </summary>
public class EnemyShooting1 : MonoBehaviour {

	public AudioClip shootAudio;
	public GameObject shot;
	public Transform shotSpawn;
	public float fireRate;
	private float nextFire;

	// Use this for initialization
	void Start () {
		audio.clip = shootAudio;
	}
	
	// Update is called once per frame
	void Update () {
		// Resetting nextFire spaces shots by at least fireRate seconds.
		if (Time.time > nextFire){
			nextFire = Time.time + fireRate ;
			Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
			audio.Play ();
		}
		if( Time.time < nextFire){
			
		}
	}

}
