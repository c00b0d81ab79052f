// Stand-in for the touch-pad control plug-in (a device): a host sets xMovement and yMovement
// as a drag on the pad would.
using UnityEngine;

public class CNThrowableTouchpad : MonoBehaviour {
	public float xMovement, yMovement;
}
