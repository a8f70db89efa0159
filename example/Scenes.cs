using UnityEngine;

/// <summary>
/// Builds the objects that the game's scenes hold, as the scene files would, with blank
/// placeholder art. The example and the tests both use these.
/// </summary>
public static class Scenes
{
	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	public static Collider Thing(string name) => new GameObject(name).AddComponent<BoxCollider>();

	public static Texture2D Placeholder(string name, int width, int height) => new Texture2D(width, height) { name = name };

	public static GameObject CorePrefab()
	{
		GameObject core = Engine.Prefab("Core");
		core.AddComponent<GameCore>();
		core.AddComponent<AudioSource>();
		SoundClass sound = core.AddComponent<SoundClass>();
		sound.crashSound = new AudioClip { name = "crash" };
		sound.clickSound = new AudioClip { name = "click" };
		core.AddComponent<Advertisement>();
		return core;
	}

	public static HUD_StartScreen StartScreen(GameObject corePrefab)
	{
		HUD_StartScreen screen = new GameObject("StartScreen").AddComponent<HUD_StartScreen>();
		screen.corePrefab = corePrefab;
		screen.backgroundTexture = Placeholder("background", 1920, 1080);
		screen.startTexture = Placeholder("start", 510, 154);
		return screen;
	}

	/// <summary>
	/// The side banner, pointed at the banner server's settings under folder. Its first frame runs
	/// here: the bottom banner that its Start adds is pointed at the server too, before its own Start.
	/// </summary>
	public static AdvancedSelfBanner Banners(string serverUrl, string folder = "")
	{
		AdvancedSelfBanner side = new GameObject("Banners").AddComponent<AdvancedSelfBanner>();
		side.settingsUrl = serverUrl + folder + "banner";
		side.imageUrl = serverUrl + "images/";
		Engine.Frame();
		AdvancedSelfBottomBanner bottom = side.GetComponent<AdvancedSelfBottomBanner>();
		bottom.settingsUrl = serverUrl + folder + "bottom_banner";
		bottom.imageUrl = serverUrl + "images/banner/";
		return side;
	}

	/// <summary>
	/// The player's car: a steering wheel and the "Cube" zone, in which pedestrians show, are its children.
	/// </summary>
	public static CarColider Car()
	{
		GameObject car = new GameObject("PlayerCar");
		car.AddComponent<BoxCollider>();
		car.AddComponent<Rigidbody>();
		CarColider colider = car.AddComponent<CarColider>();
		colider.sparkPrefab = Engine.Prefab("Spark");
		colider.sparkPrefab.AddComponent<ParticleSystem>().duration = 0.5f;

		GameObject wheel = Child("SteeringWheel", car, new Vector3(-0.4f, 1.2f, 0.6f));
		wheel.transform.localEulerAngles = new Vector3(20, 0, 0);
		wheel.AddComponent<CarSteeringWheel>().extraAngle = 10;

		Child("Cube", car, new Vector3(0, 0, 10)).AddComponent<BoxCollider>().isTrigger = true;
		return colider;
	}

	public static GameObject Child(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	public static System.Collections.Generic.IEnumerable<GameObject> Children(GameObject parent)
	{
		foreach (Transform child in parent.transform)
			yield return child.gameObject;
	}

	public static ParticleEngine Effects(GameObject car)
	{
		ParticleEngine effects = new GameObject("ParticleEngine").AddComponent<ParticleEngine>();
		effects.car = car;
		effects.prefab1 = Child("Smoke", effects.gameObject, Vector3.zero);
		effects.prefab2 = Child("Siren", effects.gameObject, Vector3.zero);
		effects.prefab1.SetActive(false);
		effects.prefab2.SetActive(false);
		effects.prefab3 = Engine.Prefab("Explosion");
		effects.prefab3.AddComponent<ParticleSystem>();
		return effects;
	}

	public static FakeTree Tree(GameObject car, Vector3 position)
	{
		FakeTree tree = new GameObject("FakeTree").AddComponent<FakeTree>();
		tree.transform.position = position;
		tree.car = car;
		return tree;
	}

	public static PeoplesResource People(params string[] names)
	{
		PeoplesResource resource = new GameObject("PeoplesResource").AddComponent<PeoplesResource>();
		resource.peoples = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			resource.peoples[i] = Engine.Prefab(names[i]);
			resource.peoples[i].AddComponent<Animator>();
		}
		return resource;
	}

	/// <summary>
	/// A pedestrian with a placeholder person, standing until it sees the car's zone.
	/// </summary>
	public static SimplePeopleControler Pedestrian(Vector3 position, float yaw)
	{
		GameObject pedestrian = new GameObject("Pedestrian");
		pedestrian.transform.position = position;
		pedestrian.transform.rotation = Quaternion.Euler(0, yaw, 0);
		pedestrian.AddComponent<SimplePeopleAnimator>().enabled = false;
		SimplePeopleControler controler = pedestrian.AddComponent<SimplePeopleControler>();
		controler.people1 = Child("Placeholder", pedestrian, new Vector3(0.5f, 0, 0));
		return controler;
	}

	public static TaxiPassenger Taxi(Vector3 position, float yaw)
	{
		TaxiPassenger taxi = new GameObject("Taxi").AddComponent<TaxiPassenger>();
		taxi.transform.position = position;
		taxi.transform.rotation = Quaternion.Euler(0, yaw, 0);
		return taxi;
	}

	public static StartAnimation Animated(string animationName)
	{
		GameObject figure = new GameObject("Flagman");
		figure.AddComponent<Animator>();
		StartAnimation animation = figure.AddComponent<StartAnimation>();
		animation.animationName = animationName;
		return animation;
	}

	/// <summary>
	/// A terrain 1000 x 50 x 1000 at (-500, 0, -500) with the trees given, and four pools of
	/// poolSize objects each.
	/// </summary>
	public static TreeCreator Trees(GameObject car, int poolSize, params TreeInstance[] trees)
	{
		GameObject terrain = new GameObject("Terrain");
		terrain.transform.position = new Vector3(-500, 0, -500);
		Terrain ter = terrain.AddComponent<Terrain>();
		ter.terrainData = new TerrainData { size = new Vector3(1000, 50, 1000), treeInstances = trees };

		TreeCreator pools = new GameObject("TreeCreator").AddComponent<TreeCreator>();
		pools.ter = ter;
		pools.car = car;
		pools.obj1root = Pool(pools, "Pool1", poolSize, out pools.obj1Array);
		pools.obj2root = Pool(pools, "Pool2", poolSize, out pools.obj2Array);
		pools.obj3root = Pool(pools, "Pool3", poolSize, out pools.obj3Array);
		pools.obj4root = Pool(pools, "Pool4", poolSize, out pools.obj4Array);
		return pools;
	}

	// A root with size children, and an array for TreeCreator to fill from them.
	static GameObject Pool(TreeCreator pools, string name, int size, out GameObject[] array)
	{
		array = new GameObject[size];
		GameObject root = Child(name, pools.gameObject, Vector3.zero);
		for (int i = 0; i < size; i++)
			Child(name + "_" + i, root, Vector3.zero);
		return root;
	}

	public static TreeInstance TreeAt(float x, float y, float z, int prototypeIndex) =>
		new TreeInstance { position = new Vector3(x, y, z), prototypeIndex = prototypeIndex };

	/// <summary>
	/// A ball, with a camera tagged "MainCamera" that looks down at it from the side, or with no camera.
	/// </summary>
	public static BallUserControl Ball(bool withCamera)
	{
		if (withCamera)
		{
			GameObject cam = new GameObject("Camera") { tag = "MainCamera" };
			cam.AddComponent<Camera>();
			cam.transform.rotation = Quaternion.Euler(30, 45, 0);
		}
		GameObject ball = new GameObject("Ball");
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Ball>();
		return ball.AddComponent<BallUserControl>();
	}
}
