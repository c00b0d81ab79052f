// Stand-in for the game's ad controller (an ad service): shows nothing, and counts the calls.
public class AddControllerScript {
	public static int gameOverAds;

	public static void GameOverAds () { gameOverAds++; }
}
