using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

public class LevelTests : Fresh
{
	/// <summary>
	/// Every hit moves straight up at the given speed and has one contact at (1, 2, 3) with normal
	/// +x, which the spark test expects to find again.
	/// </summary>
	static Collision Hit(string name, float speed) => new Collision { gameObject = new GameObject(name), relativeVelocity = new Vector3(0, speed, 0),
		contacts = new[] { new ContactPoint { point = new Vector3(1, 2, 3), normal = new Vector3(1, 0, 0) } } };

	CarColider CarWithCore()
	{
		Object.Instantiate(Scenes.CorePrefab());
		return Scenes.Car();
	}

	[Fact]
	public void CarHitsCostHealthWithTheCrashSoundAboveNine()
	{
		CarColider car = CarWithCore();
		// A speed-10 wall hit costs 25 health and plays the crash sound. The next two hits, at
		// speed 9 and at speed 30 on the street, cost 22.5 between them and add no sound.
		car.gameObject.SendMessage("OnCollisionEnter", Hit("Wall", 10));
		Assert.Equal(75, LevelCore.health, 3);
		Assert.Equal("crash", AudioSource.played.Single().name);
		car.gameObject.SendMessage("OnCollisionEnter", Hit("Wall", 9));
		car.gameObject.SendMessage("OnCollisionEnter", Hit("Street", 30));
		Assert.Equal(52.5f, LevelCore.health, 3);
		Assert.Single(AudioSource.played);
	}

	[Fact]
	public void MedicalCarTriggersOnSoldiersAndLandmines()
	{
		CarColider car = CarWithCore();
		car.gameObject.SendMessage("OnTriggerEnter", Thing("Soldier"));
		Assert.False(GameSettings.INJURED_GRUNTS);
		Assert.Equal(100, LevelCore.health);

		GameSettings.MEDICAL_CAR = true;
		// With MEDICAL_CAR on, a soldier costs 10001 health and the landmine 10002 more; without
		// it, the soldier changed nothing.
		car.gameObject.SendMessage("OnTriggerEnter", Thing("Soldier"));
		Assert.True(GameSettings.INJURED_GRUNTS);
		Assert.Equal(100 - 10001, LevelCore.health);
		car.gameObject.SendMessage("OnTriggerEnter", Thing("landmine"));
		Assert.True(GameSettings.LANDMINE_EXPLODE);
		Near(new Vector3(1, 10, 0), car.GetComponent<Rigidbody>().velocity);
		Assert.Equal(100 - 10001 - 10002, LevelCore.health);
	}

	[Fact]
	public void SparkStandsAtTheContactForItsDuration()
	{
		CarColider car = CarWithCore();
		car.CreateSpark(Hit("Wall", 10));
		GameObject spark = Engine.scene.Single(o => o.name == "Spark(Clone)");
		Near(new Vector3(1, 2, 3), spark.transform.position);
		Near(new Vector3(1, 0, 0), spark.transform.rotation * Vector3.up);
		Frames(20);
		// The implicit bool turns false once the object is destroyed, so the spark lives past 20
		// frames and is gone by 30.
		Assert.True(spark);
		Frames(10);
		Assert.False(spark);
	}

	[Fact]
	public void SteeringWheelFollowsTheInput()
	{
		GameObject wheel = Scenes.Children(Scenes.Car().gameObject).First(c => c.name == "SteeringWheel");
		Input.SetAxis("Horizontal", 0.5f);
		Engine.Frame();
		Near(new Vector3(20, 100, 0), wheel.transform.localEulerAngles);
	}

	[Fact]
	public void ParticleEngineFollowsTheCarAndSwitchesEffects()
	{
		CarColider car = Scenes.Car();
		ParticleEngine effects = Scenes.Effects(car.gameObject);
		car.transform.position = new Vector3(3, 0, 4);
		car.transform.rotation = Quaternion.Euler(0, 30, 0);
		Engine.Frame();
		Near(car.transform.position, effects.transform.position);
		Near(car.transform.forward, effects.transform.forward);

		ParticleEngine.EnableEffect1();
		Assert.True(effects.prefab1.activeInHierarchy);
		Assert.False(effects.prefab2.activeInHierarchy);
		ParticleEngine.EnableEffect2();
		Assert.True(effects.prefab2.activeInHierarchy);
		ParticleEngine.ExplodeCar();
		car.transform.position = Vector3.zero;
		Engine.Frame();
		// The explosion stays at (3, 0, 4), where the car and the effects stood before the car was
		// moved back to the origin.
		Near(new Vector3(3, 0, 4), Engine.scene.Single(o => o.name == "Explosion(Clone)").transform.position);

		Scenes.Effects(car.gameObject).prefab1.name = "second";
		Engine.Frame();
		Assert.Contains("ParticleEngine Singleton Error", Debug.logged);
		ParticleEngine.EnableEffect1();
		// After the singleton error, EnableEffect1 does not activate the second instance's
		// prefab1.
		Assert.False(Engine.scene.Single(o => o.name == "second").activeInHierarchy);
	}

	[Fact]
	public void FakeTreeFacesTheCar()
	{
		CarColider car = Scenes.Car();
		FakeTree tree = Scenes.Tree(car.gameObject, new Vector3(10, 0, 20));
		Engine.Frame();
		Near((car.transform.position - tree.transform.position).normalized, tree.transform.forward);
		car.transform.position = new Vector3(30, 0, 20);
		Engine.Frame();
		// With the tree at (10, 0, 20) and the car at (30, 0, 20), the direction (20, 0, 0)
		// normalizes to Vector3.right.
		Near(Vector3.right, tree.transform.forward);
	}
}
