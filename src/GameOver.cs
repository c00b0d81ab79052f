/*
 * Shows the end-of-level result screen, chosen by the "GameOver" string that gameplay scripts
 * store in PlayerPrefs ("Crash" from BulletHit, "LevelComplete" from EnemyController). Start adds
 * the stored "Earning" to the running "TotalEarning", fills the text meshes, plays the matching
 * clip and animation, and may raise "UnlockedLevel". Each frame Update raycasts from the mouse and
 * passes any hit to buttonFunctions, which matches tags or specific objects to restart, open the
 * menu, advance a level or slide the rating dialog. MainMenuFun and NextFun serve the skip-level
 * dialog.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour {
	private AudioSource mAudioSource1;
	private AudioSource mAudioSource2;
	public AudioClip gameoverclip;
	public AudioClip levelclearclip;
	public AudioClip adio;
	public GameObject crash;
	public GameObject timeUp;
	public GameObject levelComplete;
	public GameObject buttons;
	public GameObject restartButton;
	public GameObject mainMenuButton;
	public GameObject nextButton;
	public GameObject loading;
	public GameObject earningTxt;
	public GameObject totalEarningTxt;
	public GameObject coinTxt;
	public GameObject levelTxt;
	public GameObject timeTxt;
	public GameObject dialog;
	public GameObject dialogYesButton;
	public GameObject dialogNoButton;
	public AudioClip levelCompleteClip;
	public int totalEarning;
	public GameObject textObj;
	
	private RaycastHit hit;
	private Ray myRay;
	public GameObject Cross;
	public GameObject skipLevelDialogue;
	public GameObject NextBtnSkip;

	void Awake()
	{
		AdmobAd.Instance ().LoadInterstitialAd (true);
	}

	void Start () {

	
		AddControllerScript.GameOverAds ();

		// Example: a TotalEarning of 300 plus an Earning of 100 saves 400.
		totalEarning = PlayerPrefs.GetInt ("TotalEarning") + PlayerPrefs.GetInt ("Earning");
		PlayerPrefs.SetInt ("TotalEarning", totalEarning);
		earningTxt.transform.GetComponent<TextMesh> ().text = "$" + PlayerPrefs.GetInt ("TotalEarning");
		timeTxt.transform.GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("Timeee") + " Sec";
		
		if (PlayerPrefs.GetString ("GameOver") == "TimeUp") {
			mAudioSource1 = this.gameObject.AddComponent<AudioSource> ();
			mAudioSource1.clip = gameoverclip;
			mAudioSource1.Play ();
			timeUp.SetActive (true);
			timeUp.transform.animation.Play ();
		}
		// Only the labels are zeroed here; the TotalEarning saved above keeps the added earning.
		if (PlayerPrefs.GetString ("GameOver") == "Crash") {
			mAudioSource1 = this.gameObject.AddComponent<AudioSource> ();
			mAudioSource1.clip = gameoverclip;
			mAudioSource1.Play ();
			crash.transform.animation.Play ();
			earningTxt.transform.GetComponent<TextMesh> ().text = "$0";
			timeTxt.transform.GetComponent<TextMesh> ().text = "0 Sec";
		}
		if (PlayerPrefs.GetString ("GameOver") == "LevelSkipped") {
			// Below level 10 a skip always unlocks one more level; at level 10 this branch shows
			// nothing.
			if (PlayerPrefs.GetInt ("Level") < 10) {
				PlayerPrefs.SetInt ("UnlockedLevel", PlayerPrefs.GetInt ("UnlockedLevel") + 1);
				skipLevelDialogue.SetActive (true);
				NextBtnSkip.SetActive (true);
				buttons.SetActive (false);
			}
			
		}
		if (PlayerPrefs.GetString ("GameOver") == "LevelComplete") {
			
			// Unlocks only when the finished level is the highest unlocked one: Unlocked 3 and
			// Level 3 gives 4, while replaying Level 2 leaves it at 3.
			if (PlayerPrefs.GetInt ("UnlockedLevel") == PlayerPrefs.GetInt ("Level")) {
				PlayerPrefs.SetInt ("UnlockedLevel", PlayerPrefs.GetInt ("UnlockedLevel") + 1);
			}

			mAudioSource2 = this.gameObject.AddComponent<AudioSource> ();
			mAudioSource2.clip = levelCompleteClip;
			mAudioSource2.Play ();

			// The rating dialog slides in on every completed level until the yes button stores
			// RateUs as 1.
			if (PlayerPrefs.GetInt ("RateUs") == 0) {
				dialog.transform.animation.Play();
				iTween.MoveTo (dialog, iTween.Hash ("y", 0f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
			}
			if (PlayerPrefs.GetInt ("Level") < 10) {
				nextButton.SetActive (true);
				levelComplete.SetActive (true);
				levelComplete.transform.animation.Play ();
			}
			// Level 10 is treated as the last, so Next stays hidden there.
			if (PlayerPrefs.GetInt ("Level") == 10) {
				levelComplete.SetActive (true);
				nextButton.SetActive (false);
			}
		}
		StartCoroutine ("wait");
	}

	void Update () {
		myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		// A button acts only if the ray hits a collider in the frame the left button is released.
		if (Physics.Raycast (myRay, out hit))
			if (Input.GetMouseButtonUp (0)) {
				buttonFunctions (hit);
			}
	}

	void buttonFunctions(RaycastHit mhit)
	{
		if (mhit.collider.tag == "re") {
			loading.SetActive (true);
			Application.LoadLevel ("Level" + PlayerPrefs.GetInt ("Level"));
		}
		if (mhit.collider.tag == "menu") {
			loading.SetActive (true);
			Application.LoadLevel ("Main Menu");
		}

		// Level is raised before loading, so the scene name uses the new value: Level 4 loads
		// "Level5".
		if (mhit.collider.tag == "next" && PlayerPrefs.GetInt ("Level") < 10) {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
			Application.LoadLevel ("Level" + PlayerPrefs.GetInt ("Level"));
		}
		if (mhit.collider.gameObject == dialogYesButton.gameObject) {
			Application.OpenURL("market://details?id=com.melnetec.bullettrain.attack");
		PlayerPrefs.SetInt("RateUs",1);
			iTween.MoveTo (dialog, iTween.Hash ("y", -5f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
		}
		// No and Cross only slide the dialog down to y -5 without setting RateUs, so it returns
		// after the next completed level.
		if (mhit.collider.gameObject == dialogNoButton.gameObject) {
			Application.OpenURL("https://www.facebook.com/wellario");
			iTween.MoveTo (dialog, iTween.Hash ("y", -5f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
		}

		if (mhit.collider.gameObject == Cross.gameObject) {
			iTween.MoveTo (dialog, iTween.Hash ("y", -5f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
		}
		
	}


	public void MainMenuFun()
	{
		skipLevelDialogue.SetActive (false);
		loading.SetActive (true);
		Application.LoadLevel ("Main Menu");
	}
	/// <summary>
	/// Defers loading by two seconds through waitforNextLevel, so the loading object shows first.
	/// </summary>
	public void NextFun()
	{
		if (PlayerPrefs.GetInt ("Level") < 10) {
			skipLevelDialogue.SetActive (false);
			loading.SetActive (true);
			StartCoroutine (waitforNextLevel ());
		}

	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds(1.5f);
		textObj.SetActive (true);
		Debug.Log ("sssss");
		StopCoroutine("wait");
		
		
		
	}

	IEnumerator waitforNextLevel()
	{
		yield return new WaitForSeconds(2f);
		// Level is raised when the delay ends, not when the button is pressed.
		PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
		AdmobAd.Instance ().ShowInterstitialAd();
		Application.LoadLevel ("Level" + PlayerPrefs.GetInt ("Level"));
		StopCoroutine(waitforNextLevel());
	}





}
