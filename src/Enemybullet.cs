using UnityEngine;
using System.Collections;

/// <summary>
/// Removed two seconds after spawning or on its first collision, whichever comes first.
/// </summary>
public class Enemybullet : MonoBehaviour {
	public float speed;
	
	// Use this for initialization
	void Start () {
		// Velocity is set once, along the spawn facing.
		rigidbody.velocity = transform.forward * speed;
	}
	
	// Update is called once per frame
	void Update () {
		StartCoroutine("Delay");
	}
	
	IEnumerator Delay()
	{
		yield return new WaitForSeconds (2f);
		Destroy (gameObject);
	}
	
	void OnCollisionEnter(Collision collision)
	{
		Destroy (gameObject);
	}
}
