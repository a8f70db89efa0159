using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

public class WorldTests : Fresh
{
	[Fact]
	public void PedestrianShowsAndWalksWhileTheCarIsNearAndStandsBeforeIt()
	{
		CarColider car = Car();
		People("Man");
		SimplePeopleControler walker = Pedestrian(new Vector3(5, 0, 30), 90);
		Frames(9);
		Assert.True(walker.people1.name == "Placeholder");
		Frames(3);
		GameObject person = walker.people1;
		Assert.Equal("Man(Clone)", person.name);
		Assert.Equal(new[] { "Man(Clone)", "Cube" }, Children(walker.gameObject).Select(c => c.name));
		// Turned 90 degrees, the walker faces world +x. The detector sits one unit ahead and 0.5
		// up, and the hidden person sits 0.5 toward -z.
		Near(new Vector3(5, 0, 29.5f), person.transform.position);
		Assert.False(person.activeInHierarchy);
		Assert.Equal("walk", person.GetComponent<Animator>().state);
		GameObject detector = Children(walker.gameObject).Last();
		Assert.True(detector.GetComponent<BoxCollider>().isTrigger);
		Assert.Null(detector.GetComponent<Renderer>());
		Near(new Vector3(6, 0.5f, 30), detector.transform.position);

		Collider zone = Children(car.gameObject).First(c => c.name == "Cube").GetComponent<Collider>();
		// When the car's child Cube enters the walker's trigger, the person shows and the walker
		// moves one unit along +x in 50 frames.
		walker.gameObject.SendMessage("OnTriggerEnter", zone);
		Frames(50);
		Assert.True(person.activeInHierarchy);
		Near(new Vector3(6, 0, 30), walker.transform.position);
		// The car inside the detector holds the walker in place; once the car leaves, walking
		// resumes to x = 7.
		detector.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
		Frames(50);
		Near(new Vector3(6, 0, 30), walker.transform.position);
		detector.SendMessage("OnTriggerExit", car.GetComponent<Collider>());
		Frames(50);
		Near(new Vector3(7, 0, 30), walker.transform.position);
		walker.gameObject.SendMessage("OnTriggerExit", zone);
		Frames(50);
		Near(new Vector3(7, 0, 30), walker.transform.position);
		Assert.False(person.activeInHierarchy);
	}

	[Fact]
	public void WithNoPeoplePrefabsThePlaceholderGoesAndNothingComes()
	{
		People();
		SimplePeopleControler walker = Pedestrian(Vector3.zero, 0);
		Frames(12);
		// With no prefabs, people1 ends null or destroyed, and the implicit bool reports either as
		// false.
		Assert.False(walker.people1);
		Assert.Empty(Children(walker.gameObject));
	}

	[Fact]
	public void TaxiPassengerStandsBesideTheTaxiPlayingIdle()
	{
		People("Woman");
		TaxiPassenger taxi = Taxi(new Vector3(-10, 0, 0), 90);
		Frames(12);
		GameObject passenger = Children(taxi.gameObject).Single();
		// The passenger stands 4.5 along the taxi's local +x and is turned 270 degrees to face
		// back along -x toward it.
		Near(new Vector3(4.5f, 0, 0), passenger.transform.localPosition);
		Near(new Vector3(0, 270, 0), passenger.transform.localEulerAngles);
		Assert.Equal("idle", passenger.GetComponent<Animator>().state);
	}

	[Fact]
	public void StartAnimationPlaysItsStateThenTheOnesAskedFor()
	{
		StartAnimation flagman = Animated("wave");
		Engine.Frame();
		Assert.Equal("wave", flagman.GetComponent<Animator>().state);
		flagman.PlayAnimation("run");
		Assert.Equal("run", flagman.GetComponent<Animator>().state);
		flagman.CrossFadeAnimation("salute");
		Assert.Equal("salute", flagman.GetComponent<Animator>().state);
	}

	[Fact]
	public void TreePoolsMoveOntoTheTerrainsTrees()
	{
		TreeCreator trees = Trees(Car().gameObject, 2, TreeAt(0.25f, 0, 0.75f, 0), TreeAt(0.5f, 0.1f, 0.5f, 1),
			TreeAt(0.3f, 0, 0.3f, 0), TreeAt(0.9f, 0, 0.2f, 3), TreeAt(0.6f, 0, 0.6f, 7));
		Engine.Frame();
		// The expected positions fit x or z = (n - 0.5) × 1000 and y = n × 50 for a normalized
		// position n, so 0.25 gives -250 and 0.1 gives 5.
		Near(new Vector3(-250, 0, 250), trees.obj1Array[0].transform.position);
		Near(new Vector3(-200, 0, -200), trees.obj1Array[1].transform.position);
		// Prototypes 0, 1 and 3 fill the first, second and fourth pools. Prototype 7 logs the tree
		// error, and with no prototype-2 tree the third pool stays at the origin.
		Near(new Vector3(0, 5, 0), trees.obj2Array[0].transform.position);
		Near(new Vector3(400, 0, -300), trees.obj4Array[0].transform.position);
		Near(Vector3.zero, trees.obj3Array[0].transform.position);
		Assert.Contains("tree error", Debug.logged);
		Assert.Contains("m1 2 m2 1 m3 0 m4 1", Debug.logged);
	}

	[Fact]
	public void BallMovesAlongTheCameraOrTheWorldAndJumps()
	{
		Rigidbody body = Ball(true).GetComponent<Rigidbody>();
		Input.SetAxis("Vertical", 1);
		Input.SetAxis("Horizontal", 1);
		Frames(2);
		// The expected push is the forward of a camera at pitch 30 and yaw 45 with its height
		// dropped, plus that camera's right, normalized and scaled to 0.1.
		Vector3 forward = Quaternion.Euler(30, 45, 0) * Vector3.forward;
		Vector3 flat = new Vector3(forward.x, 0, forward.z).normalized;
		Near((flat + Quaternion.Euler(0, 45, 0) * Vector3.right).normalized * 0.1f, body.velocity);
		Input.SetButton("Jump", true);
		Frames(2);
		Assert.Equal(2, body.velocity.y, 3);

		Engine.Reset();
		Input.SetAxis("Vertical", 1);
		body = Ball(false).GetComponent<Rigidbody>();
		// Without a main camera, this warning is the only log entry, and forward input pushes
		// along world z.
		Assert.Contains("no main camera", Debug.logged.Single());
		Frames(2);
		Near(new Vector3(0, 0, 0.1f), body.velocity);
	}
}
