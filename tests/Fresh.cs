using UnityEngine;
using Xunit;

// The game and the stand-ins keep static state: one test at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Fresh
{
	protected Fresh()
	{
		Engine.Reset();
		LevelCore.health = 100;
		GameSettings.MEDICAL_CAR = GameSettings.INJURED_GRUNTS = GameSettings.LANDMINE_EXPLODE = false;
		GameCore.firstDisplay = true;
		HUD_GooglePlayGames.alertVisible = false;
	}

	protected static void Near(Vector3 expected, Vector3 actual) =>
		Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + ", was " + actual);
}
