using UnityEngine;

public class WheelsRotation : MonoBehaviour {


	public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about the local x axis at speed degrees per second, independent of frame rate.
		transform.Rotate (speed *Time.deltaTime,0,0);
	}
}
