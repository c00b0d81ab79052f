using UnityEngine;

public class gunMovement : MonoBehaviour {

	public GameObject touchPad;

	[HideInInspector]
	public CNThrowableTouchpad touchPadScript;

	// Use this for initialization
	void Start () {
		touchPadScript = (CNThrowableTouchpad)touchPad.GetComponent ("CNThrowableTouchpad");
	}
	
	// Update is called once per frame
	void Update () {

		if(touchPadScript.xMovement > 0)
		{
			// Yaw is kept between 330 and 30 degrees; angles wrap, so the left limit reads as 330,
			// not -30. Past the left limit, turning right still turns back smoothly.
			if(transform.localEulerAngles.y < 30 || transform.localEulerAngles.y > 180)
			{
				transform.Rotate(0,15 * Time.deltaTime * touchPadScript.xMovement,0);
			}
			else if(transform.localEulerAngles.y >30)
			{
				// Past the right limit the yaw is snapped back to 30.
				transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,30,0);
			}
		}
		
		if(touchPadScript.xMovement < 0)
		{
			if(transform.localEulerAngles.y <180 || transform.localEulerAngles.y > 330)
			{
				// Both factors are negative, so this turns left at a rate proportional to the pad
				// deflection.
				transform.Rotate(0,-15 * Time.deltaTime * -touchPadScript.xMovement,0);
			}
			else if(transform.localEulerAngles.y <330)
			{
				transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,330,0);
			}
		}
		
		if(touchPadScript.yMovement > 0)
		{
			// Pitch is kept between 340 and 15 degrees; pushing up lowers x toward 340, which is a
			// 20-degree upward tilt.
			if(transform.localEulerAngles.x >340 || transform.localEulerAngles.x<180)
			{
				transform.Rotate(-15 * Time.deltaTime * touchPadScript.yMovement,0,0);
			}
			else if(transform.localEulerAngles.x <340)
			{
				transform.localEulerAngles = new Vector3(340,transform.localEulerAngles.y,0);
			}
		}
		
		if(touchPadScript.yMovement < 0)
		{
			if(transform.localEulerAngles.x >180 || transform.localEulerAngles.x <15 )
			{
				// Pushing down raises x toward the 15-degree lower limit.
				transform.Rotate(15 * Time.deltaTime * -touchPadScript.yMovement,0,0);
			}
			else if(transform.localEulerAngles.x >15 )
			{
				transform.localEulerAngles = new Vector3(15,transform.localEulerAngles.y,0);
			}
		}
	
	}
}
