// Plays the engine's part: builds a level as its scene would hold it, runs its frames through the
// stand-in's loop, then the results scene, printing each step.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using static Parts;

// Screenshots go to a temporary folder. The game's other scenes would have stored these two.
Directory.SetCurrentDirectory (Directory.CreateTempSubdirectory ().FullName);
// GameOver reads these two on the results scene further down. PlayerPrefs is static state, so
// these values outlast the objects that are cleared there.
PlayerPrefs.SetInt ("Level", 1);
PlayerPrefs.SetInt ("UnlockedLevel", 1);

// The level.
gunMovement gun = Wire (Make ("Gun").AddComponent<gunMovement> ());
// The touch pad goes on the object wired to the gun's touchPad field. The frames below push the
// pad by setting its two movement values.
CNThrowableTouchpad pad = gun.touchPad.AddComponent<CNThrowableTouchpad> ();
Make ("Wheels").AddComponent<WheelsRotation> ().speed = 360;
BulletHit player = Wire (Make ("Player").AddComponent<BulletHit> ());
player.bulletsCount = 4;
EnemyShooting enemy = Wire (Make ("Enemy").AddComponent<EnemyShooting> ());
// Instantiate names each copy after the prefab with "(Clone)" added, so fired shots are called
// "Bullet(Clone)". The player's hit below looks them up by that name, and the copies keep the
// "Bullet" tag.
enemy.shot.name = enemy.shot.tag = "Bullet";
enemy.shot.AddComponent<Rigidbody> ();
enemy.shot.AddComponent<Enemybullet> ().speed = 20;
// The prefab stays inactive, so no frame runs its scripts. Each fired copy is a new object, and
// new objects start active.
enemy.shot.SetActive (false);
enemy.shotSpawn = Make ("ShotSpawn").transform;
enemy.fireRate = 1;
// While asleep, the enemy gets no Awake, Start or Update until the car reaches the exit.
enemy.gameObject.SetActive (false);
CarExit exit = Make ("CarExit").AddComponent<CarExit> ();
exit.Player = player.gameObject;
exit.Enemy = enemy.gameObject;
// With one enemy, killing this one completes the level.
Make ("EnemyController").AddComponent<EnemyController> ().enemies = 1;
ZoomController zoom = Wire (Make ("Zoom").AddComponent<ZoomController> ());
zoom.camera.AddComponent<Camera> ();
Make ("Screenshots").AddComponent<TakeScreenshot> ();

// Its frames.
pad.xMovement = pad.yMovement = 1;
// Five half-second frames, 2.5 seconds in all, with the pad pushed along both axes.
for (int i = 0; i < 5; i++)
	Engine.Step (0.5f);
pad.xMovement = pad.yMovement = 0;
Console.WriteLine ("gun's angles after dragging the pad: " + gun.transform.localEulerAngles);
zoom.ZoomIn ();
Console.WriteLine ("field of view after zooming in: " + zoom.camera.GetComponent<Camera> ().fieldOfView);
exit.gameObject.SendMessage ("OnTriggerEnter", Hit ("CarCollider"));
Console.WriteLine ("the car reaches the exit; the enemy is awake: " + enemy.gameObject.activeSelf);
// This is the woken enemy's first frame, and F9 is held, so a screenshot is saved into the
// temporary folder.
Engine.Step (0.5f, "f9");
for (int i = 0; i < 4; i++)
	Engine.Step (0.5f);
Console.WriteLine ("shots fired by the enemy: " + enemy.audio.plays + "; screenshots: " + string.Join (", ", Directory.GetFiles (".").Select (Path.GetFileName)));
player.gameObject.SendMessage ("OnTriggerEnter", Engine.objects.Last (o => o.name == "Bullet(Clone)").GetComponent<Collider> ());
Console.WriteLine ("a shot hits the player; the player's life bar: " + player.lifeBar.transform.localScale.x);
// The life bar goes to 0.5, then 0, and the third hit starts the enemy's death.
for (int i = 0; i < 3; i++) {
	enemy.gameObject.SendMessage ("OnTriggerEnter", Hit ("myBullet"));
	Console.WriteLine ("the player hits the enemy; its life bar: " + enemy.lifeBar.transform.localScale.x);
}
// The enemy is counted 2 seconds after dying, and then the level ends. The cap of ten frames (5
// seconds) stops the loop if no scene is ever loaded.
for (int i = 0; i < 10 && Application.loadedLevelName == null; i++)
	Engine.Step (0.5f);
Console.WriteLine ("scene loaded: " + Application.loadedLevelName);

// The results scene, on what the level stored.
Engine.objects.Clear ();
GameOver results = Results ();
// A frame of no time runs the results' Awake and Start. The 1.5 seconds after it is when the tests
// expect the last label to show.
Engine.Step (0);
Engine.Step (1.5f);
Console.WriteLine ("labels: " + results.earningTxt.GetComponent<TextMesh> ().text + ", " + results.timeTxt.GetComponent<TextMesh> ().text);
Console.WriteLine ("unlocked level: " + PlayerPrefs.GetInt ("UnlockedLevel"));
Engine.Tap (results.nextButton.transform.position.x, results.nextButton.transform.position.y);
Console.WriteLine ("Next tapped; scene loaded: " + Application.loadedLevelName);
Console.WriteLine ("ads asked for: " + string.Join (", ", AdmobAd.Instance ().asked) + "; game-over ads: " + AddControllerScript.gameOverAds);
