using UnityEngine;

/// <summary>
/// Flags of the running level.
/// </summary>
public class GameSettings {

	// The medical vehicle is the one driven.
	public static bool MEDICAL_CAR = false;
	// The car has hit a soldier.
	public static bool INJURED_GRUNTS = false;
	// A landmine went off.
	public static bool LANDMINE_EXPLODE = false;
}
