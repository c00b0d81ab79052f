using System.Linq;
using UnityEngine;
using Xunit;

public class GameOverTests : Scene {
	/// <summary>
	/// These objects start hidden, as a results scene holds them, so each test can check which ones
	/// GameOver turns on. The names are read as GameOver's public fields.
	/// </summary>
	static readonly string[] hidden = { "timeUp", "levelComplete", "nextButton", "skipLevelDialogue", "NextBtnSkip", "textObj", "loading" };

	// The results scene after a round, its dialog waiting below at y -5.
	static GameOver Results (string outcome, int level, int unlocked) {
		PlayerPrefs.SetString ("GameOver", outcome);
		PlayerPrefs.SetInt ("Level", level);
		PlayerPrefs.SetInt ("UnlockedLevel", unlocked);
		GameOver results = Parts.Results ();
		foreach (string name in hidden)
			((GameObject)typeof (GameOver).GetField (name).GetValue (results)).SetActive (false);
		// Below the view, the rating dialog can be seen to rise to y 0 or stay at -5.
		results.dialog.transform.position = new Vector3 (0, -5, 0);
		// A frame of no time runs GameOver's Awake and Start.
		Engine.Step (0);
		return results;
	}

	static void Tap (GameObject button) { Engine.Tap (button.transform.position.x, button.transform.position.y); }
	static string Label (GameObject o) { return o.GetComponent<TextMesh> ().text; }

	[Fact]
	public void TimeUpAddsTheEarningToTheTotalAndShowsItsBanner () {
		PlayerPrefs.SetInt ("TotalEarning", 250);
		PlayerPrefs.SetInt ("Earning", 100);
		PlayerPrefs.SetInt ("Timeee", 42);
		GameOver results = Results ("TimeUp", 3, 3);
		// The earning is added to the total: 250 + 100 gives 350.
		Assert.Equal (350, PlayerPrefs.GetInt ("TotalEarning"));
		Assert.Equal ("$350", Label (results.earningTxt));
		Assert.Equal ("42 Sec", Label (results.timeTxt));
		Assert.True (results.timeUp.activeSelf);
		Assert.Equal ("LoadInterstitialAd(True)", AdmobAd.Instance ().asked.Last ());
		Assert.False (results.textObj.activeSelf);
		// The last label shows only after 1.5 seconds.
		Engine.Step (1.5f);
		Assert.True (results.textObj.activeSelf);
	}

	[Fact]
	public void CrashZeroesBothLabels () {
		PlayerPrefs.SetInt ("Earning", 100);
		GameOver results = Results ("Crash", 3, 3);
		Assert.Equal ("$0", Label (results.earningTxt));
		Assert.Equal ("0 Sec", Label (results.timeTxt));
	}

	[Fact]
	public void SkippingUnlocksALevelAndOffersTheSkipDialog () {
		// Skipping adds one to the unlocked level even from an earlier level: 5 becomes 6.
		GameOver results = Results ("LevelSkipped", 2, 5);
		Assert.Equal (6, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.True (results.skipLevelDialogue.activeSelf && results.NextBtnSkip.activeSelf);
		Assert.False (results.buttons.activeSelf);
		results.NextFun ();
		Assert.False (results.skipLevelDialogue.activeSelf);
		// Nothing loads at 1.5 seconds; level 3, the one after level 2, loads at 2 seconds, after
		// an interstitial ad.
		Engine.Step (1.5f);
		Assert.Null (Application.loadedLevelName);
		Engine.Step (0.5f);
		Assert.Equal ("Level3", Application.loadedLevelName);
		Assert.Equal ("ShowInterstitialAd", AdmobAd.Instance ().asked.Last ());
		results.MainMenuFun ();
		Assert.Equal ("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void CompletingTheHighestLevelUnlocksTheNextAndAsksForARating () {
		GameOver results = Results ("LevelComplete", 3, 3);
		Assert.Equal (4, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.Equal (0, results.dialog.transform.position.y);
		Assert.True (results.levelComplete.activeSelf && results.nextButton.activeSelf);

		Tap (results.restartButton);
		Assert.Equal ("Level3", Application.loadedLevelName);
		Tap (results.mainMenuButton);
		Assert.Equal ("Main Menu", Application.loadedLevelName);
		// The cross only sends the dialog back down and opens no link.
		Tap (results.Cross);
		Assert.Equal (-5, results.dialog.transform.position.y);
		Assert.Null (Application.openedURL);
		// "No" opens a web link and leaves RateUs at 0; "Yes" opens the store link and sets RateUs
		// to 1.
		Tap (results.dialogNoButton);
		Assert.StartsWith ("https://", Application.openedURL);
		Assert.Equal (0, PlayerPrefs.GetInt ("RateUs"));
		Tap (results.dialogYesButton);
		Assert.StartsWith ("market://", Application.openedURL);
		Assert.Equal (1, PlayerPrefs.GetInt ("RateUs"));
		Tap (results.nextButton);
		Assert.Equal ("Level4", Application.loadedLevelName);
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothingAndRatedGamesAskNoMore () {
		PlayerPrefs.SetInt ("RateUs", 1);
		// Level 2 with 4 unlocked leaves 4, and a RateUs of 1 keeps the dialog down.
		GameOver results = Results ("LevelComplete", 2, 4);
		Assert.Equal (4, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.Equal (-5, results.dialog.transform.position.y);
	}

	[Fact]
	public void TheLastLevelHasNoNext () {
		GameOver results = Results ("LevelComplete", 10, 10);
		Assert.True (results.levelComplete.activeSelf);
		Assert.False (results.nextButton.activeSelf);
		// Even with the next button forced on, neither a tap nor NextFun loads a level past 10.
		results.nextButton.SetActive (true);
		Tap (results.nextButton);
		results.NextFun ();
		Engine.Step (2f);
		Assert.Null (Application.loadedLevelName);
		Assert.Equal (10, PlayerPrefs.GetInt ("Level"));
	}
}
