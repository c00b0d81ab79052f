using UnityEngine;

public class BulletHit : MonoBehaviour {

	public int bulletsCount;
	private int count;
	public GameObject blood;
	public GameObject lifeBar;
	private float step;
	private float barScale=1.0f ;
	
	void Start () {
		// Each hit shrinks the bar by 1/bulletsCount; e.g. 4 bullets gives steps of 0.25.
		step = 1f/bulletsCount;
		barScale =  barScale - step;
		count = 0;
	}
	
	void Update () {
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.collider.tag == "Bullet") {
			blood.transform.animation.Play("killanim");
			Debug.Log(step);
			lifeBar.transform.localScale = new Vector3(barScale,1.32f,1);

			if( barScale <= 0.0f)
			{
				barScale = 0.0f;
			}


			else
			{
				barScale= barScale-step;
			}

			// Checked before count++, so the results scene loads on hit number bulletsCount, the one
			// that empties the bar.
			if(count == bulletsCount - 1){
				Debug.Log("BulletCount");
				PlayerPrefs.SetString("GameOver","Crash");
				Application.LoadLevel("Game Over");
			}
			count++;
			Debug.Log(count);
			Destroy (other.gameObject);
		}
	}
}
