/*
 * Switches the camera between a narrow and a wide field of view, moves the damage object to match,
 * and shows only the button for the opposite zoom.
 */
using UnityEngine;

public class ZoomController : MonoBehaviour {

	public GameObject ZoomInBtn;
	public GameObject ZoomOutBtn;

	public GameObject camera;
	public GameObject damage;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ZoomIn()
	{
		camera.GetComponent<Camera>().fieldOfView = 10;
		damage.transform.localPosition = new Vector3(0f,-0.1f,58.69f);
		// Only one button is active at a time, so the player can only undo the current zoom.
		ZoomOutBtn.SetActive (true);
		ZoomInBtn.SetActive (false);
	}
	
	public void ZoomOut()
	{
		camera.GetComponent<Camera>().fieldOfView =60;
		damage.transform.localPosition = new Vector3(0.05f,-0.06f,9.74f);
		ZoomOutBtn.SetActive (false);
		ZoomInBtn.SetActive (true);
	}



}
