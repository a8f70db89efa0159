/*
 * Runs the game's scripts without Unity: it builds each scene with Scenes, sets input through
 * Input, then steps frames by calling Engine.Frame and prints the state that results. The start
 * screen, banners, ads and start tap come first, then Level, which drives the car, people, trees
 * and ball by hand. Every Frame advances Time.time by 0.02 s, so a count of frames stands for a
 * stretch of game time.
 */
using System;
using System.Linq;
using Heyzap;
using UnityEngine;
using static Scenes;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the engine's part: builds the start screen and a level, runs their frames, gives the input
/// and the physics messages, and prints what happens.
/// </summary>
public static class Program
{
	static void Say(string line) => Console.WriteLine("> " + line);

	/// <summary>
	/// Engine.scene leaves prefabs out, so only clones, which are named with "(Clone)", are
	/// counted.
	/// </summary>
	static int Count(string name) => Engine.scene.Count(o => o.name == name);

	/// <summary>
	/// Lists only this frame's draws, because Engine.Frame clears GUI.drawn before OnGUI. A draw
	/// with no texture prints as "alert", and from skips that many of the earliest draws.
	/// </summary>
	static string Drawn(int from = 0) => string.Join(", ", GUI.drawn.Skip(from).Select(d => (d.texture ? d.texture.name : "alert") + " " + d.rect));

	public static void Main()
	{
		// Screen.height 720 makes Settings.scaleY scale sizes by 2/3.
		Console.WriteLine("== Start screen, 1280 x 720");
		HUD_StartScreen screen = StartScreen(CorePrefab());
		Frames(2);
		Say("cores: " + Count("Core(Clone)") + "; active level " + Settings.activeLevel + "; Google Play alert " + HUD_GooglePlayGames.alertVisible + "; drawn: " + Drawn());
		// The alert rect is 533.3 x 133.3 starting at x 373.3, so (640, 10) falls inside it. The
		// tap lasts one frame, and the first GUI.Button that contains it uses it up.
		Input.SetTap(640, 10);
		Engine.Frame();
		Say("tap on the alert; alert " + HUD_GooglePlayGames.alertVisible);

		Console.WriteLine("== Self-promotion banners");
		// Disposing the server stops its listener.
		using (var server = new BannerServer())
		{
			// Banners already runs one frame of its own.
			AdvancedSelfBanner banner = Banners(server.url);
			Frames(3);
			Say("banner server requests: " + string.Join(", ", server.requests));
			banner.Show(true, "start");
			Frames(24);
			// Nine samples taken 4 frames, or 0.08 s, apart.
			for (int i = 0; i < 9; i++)
			{
				Frames(4);
				Say("slide: " + Drawn(2));
			}
			// Each tap gets its own frame, since a tap is cleared at the end of every frame.
			Input.SetTap(1200, 100);
			Engine.Frame();
			Input.SetTap(100, 700);
			Engine.Frame();
			banner.Hide();
			Engine.Frame();
			Say("hidden; drawn: " + Drawn());
			Object.Destroy(banner.gameObject);
		}

		Console.WriteLine("== Ads");
		Say("AD_HEIGHT " + Advertisement.AD_HEIGHT + "; Heyzap started " + HeyzapAds.started + "; rewarded ad available " + HZIncentivizedAd.isAvailable());
		Advertisement.showAd();
		// A key up is also cleared after one frame.
		Input.SetKeyUp(KeyCode.Escape);
		Engine.Frame();
		Say("Escape with an ad showing; ad now: " + (HeyzapAds.showing ?? "none"));
		Advertisement.ShowNoSkipAd();
		Advertisement.ShowNoSkipAd();
		// Returns false when no ad is on screen. When it closes an interstitial, the display
		// listener gets "hide".
		HeyzapAds.onBackPressed();
		for (int i = 1; i <= 4; i++)
		{
			Say("showAdAfterClick " + i);
			Advertisement.showAdAfterClick();
			HeyzapAds.onBackPressed();
		}
		Say("ads shown: " + string.Join(", ", HeyzapAds.shown));

		Console.WriteLine("== Tap on start");
		Input.SetTap(640, 330);
		Engine.Frame();
		Object.Destroy(screen.gameObject);
		Level();
	}

	static void Level()
	{
		Console.WriteLine("== Level 1, with the medical car");
		// Set before the car and effects are built so that their scripts see it.
		GameSettings.MEDICAL_CAR = true;
		CarColider car = Car();
		ParticleEngine effects = Effects(car.gameObject);
		FakeTree tree = Tree(car.gameObject, new Vector3(10, 0, 20));
		People("Man", "Woman");
		SimplePeopleControler walker = Pedestrian(new Vector3(5, 0, 30), 90);
		TaxiPassenger taxi = Taxi(new Vector3(-10, 0, 0), 90);
		StartAnimation flagman = Animated("wave");
		TreeCreator trees = Trees(car.gameObject, 2, TreeAt(0.25f, 0, 0.75f, 0), TreeAt(0.5f, 0.1f, 0.5f, 1),
			TreeAt(0.1f, 0, 0.1f, 2), TreeAt(0.9f, 0, 0.2f, 3), TreeAt(0.3f, 0, 0.3f, 0), TreeAt(0.6f, 0, 0.6f, 7));
		// The first frame runs Start on every object built above.
		Engine.Frame();
		Say("pool 1 at " + trees.obj1Array[0].transform.position + " and " + trees.obj1Array[1].transform.position + "; pool 4 at " + trees.obj4Array[0].transform.position);
		Say("flagman plays " + flagman.GetComponent<Animator>().state);
		flagman.CrossFadeAnimation("salute");

		Console.WriteLine("-- Collisions, health " + LevelCore.health);
		car.gameObject.SendMessage("OnTriggerEnter", Thing("Soldier"));
		car.gameObject.SendMessage("OnTriggerEnter", Thing("landmine"));
		Say("soldier and landmine: INJURED_GRUNTS " + GameSettings.INJURED_GRUNTS + ", LANDMINE_EXPLODE " + GameSettings.LANDMINE_EXPLODE + ", car velocity " + car.GetComponent<Rigidbody>().velocity + ", health " + LevelCore.health);
		foreach (var (what, speed) in new[] { ("Wall", 10f), ("Fence", 4f), ("Street", 20f) })
		{
			var hit = new Collision { gameObject = new GameObject(what), relativeVelocity = new Vector3(0, 0, speed),
				contacts = new[] { new ContactPoint { point = new Vector3(0, 1, 2), normal = Vector3.forward } } };
			car.gameObject.SendMessage("OnCollisionEnter", hit);
			car.gameObject.SendMessage("CreateSpark", hit);
			Say("hit " + what + " at " + speed + ": health " + LevelCore.health);
		}
		Engine.Frame();
		Say("sparks: " + Count("Spark(Clone)"));
		// 30 frames are 0.6 s, which is longer than the spark's 0.5 s particle duration.
		Frames(30);
		Say("sparks 0.6 s later: " + Count("Spark(Clone)"));

		Console.WriteLine("-- Steering wheel, effects, tree");
		// An axis holds until it is set again, so it is reset after a single frame.
		Input.SetAxis("Horizontal", 0.5f);
		car.transform.position = new Vector3(3, 0, 4);
		car.transform.rotation = Quaternion.Euler(0, 30, 0);
		Engine.Frame();
		Input.SetAxis("Horizontal", 0);
		Say("steering 0.5: wheel at local angles " + Children(car.gameObject).First(c => c.name == "SteeringWheel").transform.localEulerAngles);
		ParticleEngine.EnableEffect1();
		ParticleEngine.EnableEffect2();
		ParticleEngine.ExplodeCar();
		Say("effects at " + effects.transform.position + ", turned " + effects.transform.rotation + "; on " + effects.prefab1.activeInHierarchy + ", " + effects.prefab2.activeInHierarchy + "; explosions " + Count("Explosion(Clone)"));
		// Builds a second ParticleEngine for the same car.
		Effects(car.gameObject);
		Engine.Frame();
		Say("tree faces " + tree.transform.forward + "; the car is toward " + (car.transform.position - tree.transform.position).normalized);

		Console.WriteLine("-- People");
		Frames(10);
		GameObject person = walker.people1;
		GameObject detector = Children(walker.gameObject).First(c => c.GetComponent<PlayerCarDetector>());
		Say("pedestrian: " + person.name + " at " + person.transform.position + ", shown " + person.activeInHierarchy + ", plays " + person.GetComponent<Animator>().state + "; detector at " + detector.transform.position);
		Collider zone = Children(car.gameObject).First(c => c.name == "Cube").GetComponent<Collider>();
		// The zone enters, then the car enters and leaves the detector, then the zone leaves.
		// While the car is in the detector, PlayerCarDetector turns off SimplePeopleAnimator. Once
		// it is on again, 50 frames (1 s) at speed 1 move the pedestrian 1 unit forward.
		foreach (var (target, message, other) in new[] { (walker.gameObject, "OnTriggerEnter", zone), (detector, "OnTriggerEnter", car.GetComponent<Collider>()),
			(detector, "OnTriggerExit", car.GetComponent<Collider>()), (walker.gameObject, "OnTriggerExit", zone) })
		{
			target.SendMessage(message, other);
			Frames(50);
			Say(message + " " + target.name + " with " + other.name + ", a second later: pedestrian at " + walker.transform.position + ", shown " + person.activeInHierarchy);
		}
		// Single throws unless the taxi has exactly one child.
		GameObject passenger = Children(taxi.gameObject).Single();
		Say("taxi passenger: " + passenger.name + " at local " + passenger.transform.localPosition + ", turned " + passenger.transform.localEulerAngles + ", plays " + passenger.GetComponent<Animator>().state);

		Console.WriteLine("== Ball, camera turned (30, 45, 0)");
		BallUserControl ball = Ball(true);
		Input.SetAxis("Vertical", 1);
		Frames(2);
		Say("forward: ball velocity " + ball.GetComponent<Rigidbody>().velocity);
		// The button stays down in both frames, and each call to Ball.Move with jump adds an
		// upward impulse of 2.
		Input.SetButton("Jump", true);
		Frames(2);
		Say("jump: ball velocity " + ball.GetComponent<Rigidbody>().velocity);
	}
}
