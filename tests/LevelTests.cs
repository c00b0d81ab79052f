/*
 * Tests the level scripts one at a time, each on a new scene. Each test builds the objects a level
 * would hold with Make and Wire, drives them with Engine.Step frames or by sending OnTriggerEnter
 * and OnCollisionEnter by hand, then checks positions, angles, life bars, stored PlayerPrefs and
 * the scene loaded. Firing is timed by counting fired copies after frames of set length. The
 * screenshot test works in a temporary folder and restores the current directory afterwards.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Scene {
	/// <summary>
	/// Wire names the prefab after its "shot" field, and Instantiate adds "(Clone)". The activeSelf
	/// filter drops copies that have been switched off.
	/// </summary>
	static GameObject[] Shots () { return Engine.objects.Where (o => o.name == "shot(Clone)" && o.activeSelf).ToArray (); }

	// With fireRate 1: a shot at 0.5 s, none at 1 s, the next at 1.75 s, each at the spawn point with its sound.
	static void AssertFiresOncePerFireRate (Transform spawn, AudioSource audio, AudioClip sound) {
		// Each fired copy must end up at this point, (1, 2, 3).
		spawn.position = new Vector3 (1, 2, 3);
		Engine.Step (0.5f);
		Engine.Step (0.5f);
		Assert.Single (Shots ());
		// Time reaches 1.75 seconds, when the second shot is due.
		Engine.Step (0.75f);
		Assert.Equal (2, Shots ().Length);
		Assert.All (Shots (), s => Assert.Equal (spawn.position, s.transform.position));
		// Two plays, one for each shot fired.
		Assert.Equal (2, audio.plays);
		Assert.Equal (sound, audio.lastPlayed);
	}

	[Fact]
	public void CarExitPlacesThePlayerAndWakesTheEnemyOnlyForTheCar () {
		// Wire gives the exit new objects for its Player and Enemy fields.
		CarExit exit = Wire (Make ("Exit").AddComponent<CarExit> ());
		exit.Enemy.SetActive (false);
		// A collider named "Wall" changes nothing; only "CarCollider" triggers the exit.
		exit.gameObject.SendMessage ("OnTriggerEnter", Hit ("Wall"));
		Assert.False (exit.Enemy.activeSelf);
		Assert.True (exit.gameObject.activeSelf);

		exit.gameObject.SendMessage ("OnTriggerEnter", Hit ("CarCollider"));
		Assert.Equal (new Vector3 (-0.02f, 5.1f, -2.31f), exit.Player.transform.localPosition);
		Assert.True (exit.Enemy.activeSelf);
		Assert.False (exit.gameObject.activeSelf);
	}

	[Fact]
	public void EnemyShootingFiresAndDiesOnTheThirdHit () {
		EnemyShooting enemy = Enemy ();
		AssertFiresOncePerFireRate (enemy.shotSpawn, enemy.audio, enemy.shootAudio);

		// Each of the first two hits halves the full bar's width: 1, then 0.5, then 0.
		foreach (float x in new[] { 0.5f, 0f }) {
			enemy.gameObject.SendMessage ("OnTriggerEnter", Hit ("myBullet"));
			Assert.Equal (x, enemy.lifeBar.transform.localScale.x);
		}
		enemy.gameObject.SendMessage ("OnTriggerEnter", Hit ("myBullet"));
		Assert.Equal ("Take 001", enemy.animation.lastPlayed);
		Assert.Equal (enemy.deathsound, enemy.audio.lastPlayed);
		// Dying, it neither fires nor dies again when hit.
		enemy.gameObject.SendMessage ("OnTriggerEnter", Hit ("myBullet"));
		// The enemy died at 1.75 seconds. At 3.25 seconds it has played only two shots and the
		// death sound and is not yet counted.
		Engine.Step (1.5f);
		Assert.Equal (3, enemy.audio.plays);
		Assert.Equal (0, PlayerPrefs.GetInt ("Count"));
		// At 3.75 seconds, 2 seconds after dying, it is counted and switched off.
		Engine.Step (0.5f);
		Assert.Equal (1, PlayerPrefs.GetInt ("Count"));
		Assert.False (enemy.gameObject.activeSelf);
	}

	[Fact]
	public void EnemyShooting1FiresOncePerFireRate () {
		EnemyShooting1 enemy = Wire (Make ("Enemy").AddComponent<EnemyShooting1> ());
		// The same firing check as EnemyShooting, with no death sound set up.
		enemy.shootAudio = new AudioClip ();
		enemy.shot.SetActive (false);
		enemy.shotSpawn = Make ("Spawn").transform;
		enemy.fireRate = 1;
		AssertFiresOncePerFireRate (enemy.shotSpawn, enemy.audio, enemy.shootAudio);
	}

	[Fact]
	public void EnemyBulletsFlyAlongTheirFacingUntilTwoSecondsOrAHit () {
		EnemyShooting enemy = Enemy ();
		enemy.shot.AddComponent<Rigidbody> ();
		enemy.shot.AddComponent<Enemybullet> ().speed = 10;
		enemy.shot.transform.localEulerAngles = new Vector3 (0, 90, 0);
		Engine.Step (0.5f);
		// The copy fired at 0.5 seconds gets its own Start on the following frame, at 0.75
		// seconds.
		Engine.Step (0.25f);
		GameObject first = Shots ().Single ();
		Assert.Equal (10, first.GetComponent<Rigidbody> ().velocity.x, 4);
		Assert.Equal (0, first.GetComponent<Rigidbody> ().velocity.z, 4);

		Engine.Step (1f);
		// The second shot is fired at 1.75 seconds. A collision removes it at once, leaving the
		// first.
		Engine.Step (0.25f);
		GameObject second = Shots ().Last ();
		second.SendMessage ("OnCollisionEnter", new Collision ());
		Assert.Equal (new[] { first }, Shots ());
		// At 2.75 seconds the first shot has passed two seconds and is gone as well.
		Engine.Step (0.75f);
		Assert.Empty (Shots ());
	}

	[Fact]
	public void BulletHitsOnTheCarCrashAndOnCarriersScore () {
		bullet shot = Wire (Make ("Bullet").AddComponent<bullet> ());
		shot.Explosion.SetActive (false);
		Collider carrier = Hit ("carrier");
		// A "carrier" is knocked out and counted in both Hurdle and Count, and no scene loads.
		shot.gameObject.SendMessage ("OnTriggerEnter", carrier);
		Assert.False (carrier.gameObject.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Hurdle"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Count"));
		Assert.Null (Application.loadedLevelName);

		Collider car = Hit ("Car");
		car.transform.position = new Vector3 (4, 5, 6);
		// The car is switched off, an explosion copy appears at the car's position (4, 5, 6), and
		// the round ends as a crash.
		shot.gameObject.SendMessage ("OnTriggerEnter", car);
		Assert.False (car.gameObject.activeSelf);
		Assert.Contains (Engine.objects, o => o.name == "Explosion(Clone)" && Equals (o.transform.position, car.transform.position));
		Assert.Equal ("Crash", PlayerPrefs.GetString ("GameOver"));
		Assert.Equal ("Game Over", Application.loadedLevelName);
	}

	[Fact]
	public void ThePadTurnsTheGunWithinItsLimits () {
		gunMovement gun = Wire (Make ("Gun").AddComponent<gunMovement> ());
		CNThrowableTouchpad pad = gun.touchPad.AddComponent<CNThrowableTouchpad> ();
		// pad x, pad y, seconds, then the gun's pitch and yaw: each turn overshoots, turns back smoothly
		// if pushed the other way, and is snapped back if pushed on.
		float[][] frames = {
			new float[] { 1, 0, 1, 0, 15 }, new float[] { 1, 0, 1.5f, 0, 37.5f }, new float[] { -1, 0, 0.25f, 0, 33.75f }, new float[] { 1, 0, 0.1f, 0, 30 },
			new float[] { -1, 0, 5, 0, 315 }, new float[] { 1, 0, 0.25f, 0, 318.75f }, new float[] { -1, 0, 0.1f, 0, 330 },
			new float[] { 0, 1, 2, 330, 330 }, new float[] { 0, -1, 0.25f, 333.75f, 330 }, new float[] { 0, 1, 0.1f, 340, 330 },
			new float[] { 0, -1, 3, 25, 330 }, new float[] { 0, 1, 0.25f, 21.25f, 330 }, new float[] { 0, -1, 0.1f, 15, 330 },
		};
		// From the expected angles: the pad turns the gun at 15 degrees a second, with yaw kept
		// between −30 and 30 and pitch between −20 and 15, both wrapped into 0 to 360. For
		// example, 30 − 5 s × 15 = −45 shows as 315, then one push on snaps it to 330.
		foreach (float[] f in frames) {
			pad.xMovement = f[0];
			pad.yMovement = f[1];
			Engine.Step (f[2]);
			Assert.Equal (new Vector3 (f[3], f[4], 0), gun.transform.localEulerAngles);
		}
	}

	[Fact]
	public void WheelsTurnAtSpeedDegreesASecond () {
		GameObject wheels = Make ("Wheels");
		wheels.AddComponent<WheelsRotation> ().speed = 90;
		// 90 degrees a second for 0.5 seconds gives 45 degrees about x.
		Engine.Step (0.5f);
		Assert.Equal (45, wheels.transform.localEulerAngles.x);
	}

	[Fact]
	public void ZoomSwapsTheFieldOfViewAndTheButtons () {
		ZoomController zoom = Wire (Make ("Zoom").AddComponent<ZoomController> ());
		Camera camera = zoom.camera.AddComponent<Camera> ();
		zoom.ZoomIn ();
		Assert.Equal (10, camera.fieldOfView);
		Assert.Equal (new Vector3 (0f, -0.1f, 58.69f), zoom.damage.transform.localPosition);
		Assert.True (zoom.ZoomOutBtn.activeSelf && !zoom.ZoomInBtn.activeSelf);
		zoom.ZoomOut ();
		Assert.Equal (60, camera.fieldOfView);
		Assert.Equal (new Vector3 (0.05f, -0.06f, 9.74f), zoom.damage.transform.localPosition);
		Assert.True (zoom.ZoomInBtn.activeSelf && !zoom.ZoomOutBtn.activeSelf);
	}

	[Fact]
	public void F9SavesNumberedScreenshotsSkippingTakenNumbers () {
		string before = Directory.GetCurrentDirectory ();
		Directory.SetCurrentDirectory (Directory.CreateTempSubdirectory ().FullName);
		try {
			Make ("Camera").AddComponent<TakeScreenshot> ();
			// Number 2 is taken beforehand, so the second save must skip it.
			File.WriteAllText ("screenshot2.png", "");
			Engine.Step (0.1f, "f9");
			Assert.True (File.Exists ("screenshot1.png"));
			// A frame without F9 saves nothing, so only the two F9 frames give files 1 and 3.
			Engine.Step (0.1f);
			Engine.Step (0.1f, "f9");
			Assert.True (File.Exists ("screenshot3.png"));
			Assert.False (File.Exists ("screenshot4.png"));
		} finally {
			Directory.SetCurrentDirectory (before);
		}
	}

	[Fact]
	public void UtilsScaleTheReferenceLayoutAndReadTheBackKey () {
		// Twice the 800-pixel reference width and 1.5 times the 480-pixel height, so 400 maps to
		// 800 and 240 maps to 360.
		Screen.width = 1600;
		Screen.height = 720;
		Assert.Equal (800, Utils.getX (400));
		Assert.Equal (360, Utils.getY (240));
		// KeyCode.Escape is read as the key name "escape", the name held in this frame.
		Engine.Step (0, "escape");
		Assert.True (new Utils ().isBackKeyPressed ());
		Engine.Step (0);
		Assert.False (new Utils ().isBackKeyPressed ());
	}
}
