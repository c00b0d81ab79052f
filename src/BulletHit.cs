using UnityEngine;

public class BulletHit : MonoBehaviour {

	public int bulletsCount;
	private int count;
	public GameObject blood;
	public GameObject lifeBar;
	private float x;
	private float y=1.0f ;
	
	void Start () {
		// Each hit shrinks the bar by 1/bulletsCount; e.g. 4 bullets gives steps of 0.25.
		x = 1f/bulletsCount;
		y =  y - x;
		count = 0;
	}
	
	void Update () {
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.collider.tag == "Bullet") {
			blood.transform.animation.Play("killanim");
			Debug.Log(x);
			lifeBar.transform.localScale = new Vector3(y,1.32f,1);

			if( y <= 0.0f)
			{
				y = 0.0f;
			}


			else
			{
				y= y-x;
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
