/*
 * Keeps car effect objects following the car and offers static calls to switch them on or spawn an
 * explosion. The first instance to Start becomes the INSTANCE these calls use, so they fail before
 * then.
 */
using UnityEngine;

public class ParticleEngine : MonoBehaviour
{
    public GameObject prefab1;
    public GameObject prefab2;
    public GameObject prefab3;
    public GameObject activeParticle;
    private static ParticleEngine INSTANCE;
    public GameObject car;
    

    Vector3 prefab1Position = new Vector3(0, 1.017f, 1.24f);
    Vector3 prefab2Position = new Vector3(0, 1f, 1.48f);
    Vector3 prefab3Position = new Vector3(0, 0, 0);

	// Use this for initialization
	void Start () 
    {
        // A second instance logs and leaves the first as INSTANCE, though its own Update still
        // runs.
        if (INSTANCE)
        {
		    Debug.Log ("ParticleEngine Singleton Error");
            return;
	    }
        INSTANCE = this;
	}

    void Update()
    {
        gameObject.transform.position = car.transform.position;
        gameObject.transform.rotation = car.transform.rotation;

        // Resetting the local offsets every frame keeps both effects at fixed points relative to
        // their parent.
        prefab1.transform.localPosition = prefab1Position;
        prefab2.transform.localPosition = prefab2Position;
    }

    public static void EnableEffect1()
    {
        INSTANCE.prefab1.SetActive(true);
    }

    public static void EnableEffect2()
    {
        INSTANCE.prefab2.SetActive(true);
    }

    public static void ExplodeCar()
    {
        // The explosion is a new object at the car's pose and is not destroyed here.
        Instantiate(INSTANCE.prefab3, INSTANCE.car.transform.position, INSTANCE.car.transform.rotation);
    }
}
