using System;
using System.Linq;
using Heyzap;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the engine's part: builds the start screen and a level, runs their frames, gives the input
/// and the physics messages, and prints what happens.
/// </summary>
public static class Program
{
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    static void Say(string line) => Console.WriteLine("> " + line);

    static int Count(string name) => Engine.scene.Count(o => o.name == name);

    static void SayDrawn() => Say("drawn: " + string.Join(", ", GUI.drawn.Select(d => (d.texture ? d.texture.name : "null") + " " + d.rect)));

    static Rect Drawn(string texture) => GUI.drawn.First(d => d.texture && d.texture.name == texture).rect;

    public static Collider Thing(string name) => new GameObject(name).AddComponent<BoxCollider>();

    public static void Main()
    {
        GameObject core = StartScreen();
        Level();
        Object.Destroy(core);
        Ball();
    }

    static GameObject StartScreen()
    {
        Console.WriteLine("== Start screen (1280 x 720)");
        HUD_StartScreen screen = Scenes.StartScreen(Scenes.CorePrefab());
        Engine.Frame();
        Say("core objects: " + Count("Core(Clone)") + "; active level: " + Settings.activeLevel + "; Google Play alert: " + HUD_GooglePlayGames.alertVisible);
        Engine.Frame();
        SayDrawn();
        Input.SetTap(640, 10);
        Engine.Frame();
        Say("tap on the alert; alert: " + HUD_GooglePlayGames.alertVisible);

        Console.WriteLine("== Self-promotion banners");
        using (var server = new BannerServer())
        {
            AdvancedSelfBanner banner = Scenes.Banners(server.url);
            Frames(3);
            Say("banner server requests: " + string.Join(", ", server.requests));
            banner.Show(true, "start");
            for (int i = 0; i < 60; i++)
            {
                Engine.Frame();
                if (i % 4 == 0 && GUI.drawn.Count > 2)
                    Say("slide: side banner x " + Drawn("side.png").x + ", bottom banner y " + Drawn("bottom.png").y);
            }
            SayDrawn();
            Input.SetTap(1200, 100);
            Engine.Frame();
            Input.SetTap(100, 700);
            Engine.Frame();
            banner.Hide();
            Engine.Frame();
            Say("hidden; drawn: " + GUI.drawn.Count + " (the start screen's)");
            Object.Destroy(banner.gameObject);
        }

        Console.WriteLine("== Ads");
        Say("AD_HEIGHT " + Advertisement.AD_HEIGHT + " on a screen " + Screen.width + " wide; Heyzap started: " + HeyzapAds.started + "; rewarded ad available: " + HZIncentivizedAd.isAvailable());
        Advertisement.showAd();
        Input.SetKeyUp(KeyCode.Escape);
        Engine.Frame();
        Say("Escape with an ad showing; ad now: " + (HeyzapAds.showing ?? "none"));
        Advertisement.ShowNoSkipAd();
        Advertisement.ShowNoSkipAd();
        Say("two ShowNoSkipAd calls showed: " + HeyzapAds.shown.Count(s => s == "incentivized") + " rewarded ad");
        HeyzapAds.onBackPressed();
        for (int i = 1; i <= 4; i++)
        {
            Advertisement.showAdAfterClick();
            Say("showAdAfterClick call " + i + ": ad " + (HeyzapAds.showing ?? "none"));
            HeyzapAds.onBackPressed();
        }

        Console.WriteLine("== Tap on start");
        Input.SetTap(640, 330);
        Engine.Frame();
        Say("loaded level: " + Application.loadedLevel);
        Object.Destroy(screen.gameObject);
        Engine.Frame();
        return Engine.scene.First(o => o.name == "Core(Clone)");
    }

    static void Level()
    {
        Console.WriteLine("== Level 1");
        GameSettings.MEDICAL_CAR = true;
        CarColider car = Scenes.Car();
        ParticleEngine effects = Scenes.Effects(car.gameObject);
        FakeTree tree = Scenes.Tree(car.gameObject, new Vector3(10, 0, 20));
        Scenes.People("Man", "Woman");
        SimplePeopleControler walker = Scenes.Pedestrian(new Vector3(5, 0, 30), 90);
        TaxiPassenger taxi = Scenes.Taxi(new Vector3(-10, 0, 0), 90);
        StartAnimation flagman = Scenes.Animated("wave");
        TreeCreator trees = Scenes.Trees(car.gameObject, 2, Scenes.TreeAt(0.25f, 0, 0.75f, 0), Scenes.TreeAt(0.5f, 0.1f, 0.5f, 1),
            Scenes.TreeAt(0.1f, 0, 0.1f, 2), Scenes.TreeAt(0.9f, 0, 0.2f, 3), Scenes.TreeAt(0.3f, 0, 0.3f, 0), Scenes.TreeAt(0.6f, 0, 0.6f, 7));
        Engine.Frame();
        Say("pool 1 now at " + trees.obj1Array[0].transform.position + " and " + trees.obj1Array[1].transform.position + "; pool 4 at " + trees.obj4Array[0].transform.position);
        Say("flagman plays: " + flagman.GetComponent<Animator>().state);
        flagman.CrossFadeAnimation("salute");
        Say("flagman plays: " + flagman.GetComponent<Animator>().state);

        Console.WriteLine("-- Collisions (medical car), health " + LevelCore.health);
        car.gameObject.SendMessage("OnTriggerEnter", Thing("Soldier"));
        Say("hit a soldier: INJURED_GRUNTS " + GameSettings.INJURED_GRUNTS + ", health " + LevelCore.health);
        car.gameObject.SendMessage("OnTriggerEnter", Thing("landmine"));
        Say("landmine: LANDMINE_EXPLODE " + GameSettings.LANDMINE_EXPLODE + ", car velocity " + car.GetComponent<Rigidbody>().velocity + ", health " + LevelCore.health);
        foreach (var (what, speed) in new[] { ("Wall", 10f), ("Fence", 4f), ("Street", 20f) })
        {
            var hit = new Collision { gameObject = new GameObject(what), relativeVelocity = new Vector3(0, 0, speed),
                contacts = new[] { new ContactPoint { point = new Vector3(0, 1, 2), normal = Vector3.forward } } };
            float before = LevelCore.health;
            car.gameObject.SendMessage("OnCollisionEnter", hit);
            car.gameObject.SendMessage("CreateSpark", hit);
            Say("hit " + what + " at " + speed + ": health " + before + " -> " + LevelCore.health + ", sounds played: " + AudioSource.played.Count);
        }
        Engine.Frame();
        Say("sparks: " + Count("Spark(Clone)"));
        Frames(30);
        Say("sparks 0.6 s later: " + Count("Spark(Clone)"));

        Console.WriteLine("-- Steering wheel, effects, tree");
        Input.SetAxis("Horizontal", 0.5f);
        car.transform.position = new Vector3(3, 0, 4);
        car.transform.rotation = Quaternion.Euler(0, 30, 0);
        Engine.Frame();
        Input.SetAxis("Horizontal", 0);
        Say("steering 0.5: wheel local angles " + Scenes.Children(car.gameObject).First(c => c.name == "SteeringWheel").transform.localEulerAngles);
        Say("effects at " + effects.transform.position + ", turned " + effects.transform.rotation);
        ParticleEngine.EnableEffect1();
        ParticleEngine.EnableEffect2();
        ParticleEngine.ExplodeCar();
        Say("effects on: " + effects.prefab1.activeInHierarchy + ", " + effects.prefab2.activeInHierarchy + "; explosions: " + Count("Explosion(Clone)"));
        Scenes.Effects(car.gameObject);
        Engine.Frame();
        Say("tree at " + tree.transform.position + " faces " + tree.transform.forward + "; toward the car: " + (car.transform.position - tree.transform.position).normalized);

        Console.WriteLine("-- People");
        Frames(10);
        GameObject person = walker.people1;
        GameObject detector = Scenes.Children(walker.gameObject).First(c => c.GetComponent<PlayerCarDetector>());
        Say("pedestrian: " + person.name + " at " + person.transform.position + ", shown: " + person.activeInHierarchy + ", plays " + person.GetComponent<Animator>().state + "; detector at " + detector.transform.position);
        Collider zone = Scenes.Children(car.gameObject).First(c => c.name == "Cube").GetComponent<Collider>();
        walker.gameObject.SendMessage("OnTriggerEnter", zone);
        Frames(50);
        Say("car zone entered, one second later: shown " + person.activeInHierarchy + ", pedestrian at " + walker.transform.position);
        detector.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
        Frames(50);
        Say("car in the detector, one second later: pedestrian at " + walker.transform.position);
        detector.SendMessage("OnTriggerExit", car.GetComponent<Collider>());
        Frames(50);
        Say("car left the detector, one second later: pedestrian at " + walker.transform.position);
        walker.gameObject.SendMessage("OnTriggerExit", zone);
        Frames(50);
        Say("car zone left: shown " + person.activeInHierarchy + ", pedestrian at " + walker.transform.position);
        GameObject passenger = Scenes.Children(taxi.gameObject).Single();
        Say("taxi passenger: " + passenger.name + " at local " + passenger.transform.localPosition + ", turned " + passenger.transform.localEulerAngles + ", plays " + passenger.GetComponent<Animator>().state);
    }

    static void Ball()
    {
        Console.WriteLine("== Ball");
        BallUserControl ball = Scenes.Ball(true);
        Input.SetAxis("Vertical", 1);
        Frames(2);
        Say("forward input, camera turned (30, 45, 0): ball velocity " + ball.GetComponent<Rigidbody>().velocity);
        Input.SetAxis("Vertical", 0);
        Input.SetButton("Jump", true);
        Frames(2);
        Say("jump: ball velocity " + ball.GetComponent<Rigidbody>().velocity);
    }
}
