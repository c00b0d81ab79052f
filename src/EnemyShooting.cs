using UnityEngine;
using System.Collections;

public class EnemyShooting : MonoBehaviour {

	public AudioClip shootAudio,deathsound;
	public GameObject shot;
	public Transform shotSpawn;
	public float fireRate;
	private float nextFire;
	public GameObject lifeBar;
	float barScale = 1.0f;
	bool dead;
	// Use this for initialization
	void Start () {
		audio.clip = shootAudio;
	}
	
	// Update is called once per frame
	void Update () {
		// Fires at most once per fireRate seconds until it dies. nextFire starts at 0, so firing
		// begins immediately.
		if (Time.time > nextFire && !dead){
			nextFire = Time.time + fireRate ;
			Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
			audio.Play ();
		}
		if( Time.time < nextFire){
			
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.collider.tag == "myBullet" && !dead)
						
				{	
			// barScale drops 0.5 per hit: 1.0, 0.5, 0.0. The third hit plays the death sequence.
			if(barScale == 0.0f)
			{
						dead = true;
						transform.animation.Play ("Take 001");
						audio.clip = deathsound;
						audio.Play ();
						StartCoroutine ("Delay");
			}
			else{
				if(barScale == 0.0f)
				{
					barScale = 0.0f;		
				}
				
				else
				{
					barScale= barScale - 0.5f;
				}
			
			
			lifeBar.transform.localScale = new Vector3 (barScale , 1, 1);					
			
			
				}
								
				}
	}
	IEnumerator Delay()
	{
		yield return new WaitForSeconds(2f);
		// Adds one to the shared Count two seconds after death, then hides the enemy.
		PlayerPrefs.SetInt ("Count",PlayerPrefs.GetInt ("Count")+1);
		gameObject.SetActive(false);
	}
	
}
