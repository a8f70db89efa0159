using UnityEngine;

/// <summary>
/// Keeps the car's health, 100 at the start.
/// </summary>
public class LevelCore {

	public static float health = 100;

	/// <summary>
	/// Lowers the health by the amount given.
	/// </summary>
	public static void ChangeHealt(float value){
		health -= value;
	}
}
