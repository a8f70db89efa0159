/*
 * Turns the car's triggers and collisions into health changes through LevelCore.ChangeHealt, plus
 * crash sounds. In medical car mode, touching objects named Soldier or landmine sets game flags.
 * Any collision with something not named Street costs health in proportion to impact speed. A
 * separate method spawns a spark effect at a collision's first contact.
 */
using UnityEngine;
using System.Collections;

public class CarColider : MonoBehaviour {

    public bool test2;
    public GameObject sparkPrefab;
    public float power = 1;
    public float sidePower = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "SmallSavannaA(Clone)")
        {
        }
        else if (other.gameObject.name == "SmallSavannaB(Clone)")
        {
        }
        else if (other.gameObject.name == "TreeAcaciaA(Clone)")
        {
        }
        else if (other.gameObject.name == "TreeAcaciaB(Clone)")
        {
        }
        // Only medical car mode reacts to these triggers, and the names must match exactly.
        if (GameSettings.MEDICAL_CAR)
        {
            if ((other.gameObject.name == "Soldier"))
            {
                GameSettings.INJURED_GRUNTS = true;
                LevelCore.ChangeHealt(10001);
            }else if ((other.gameObject.name == "landmine"))
            {               
                GameSettings.LANDMINE_EXPLODE = true;
                // The upward impulse needs a Rigidbody on this same object.
                gameObject.rigidbody.AddForce (new Vector3 (1, 10, 0),ForceMode.Impulse);
				LevelCore.ChangeHealt (10002);               		
            }
        }
    }

	IEnumerator DelayLandMine()
	{
		yield return new WaitForSeconds(0.5f);
		LevelCore.ChangeHealt (10002);
	}
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "SmallSavannaA(Clone)")
        {
        }
        else if (other.gameObject.name == "SmallSavannaB(Clone)")
        {
        }
        else if (other.gameObject.name == "TreeAcaciaA(Clone)")
        {
        }
        else if (other.gameObject.name == "TreeAcaciaB(Clone)")
        {
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name != "Street")
        {
            // The sound plays only above a relative speed of 9, but health changes on every such
            // hit: speed 4 passes 10, while speed 10 passes 25 and plays the crash.
            if (collision.relativeVelocity.magnitude > 9)
            {
                SoundClass.PlayCrash();
            }
            LevelCore.ChangeHealt(collision.relativeVelocity.magnitude*2.5f);
        }
    }

    public void CreateSpark(Collision collision)
    {
        ContactPoint contact = collision.contacts[0];
        // The spark's up axis is turned to the contact normal. The clone is destroyed after its
        // particle system's duration, so sparkPrefab needs a ParticleSystem on its root.
        Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
        Vector3 pos = contact.point;
        GameObject clone = Instantiate(sparkPrefab, pos, rot) as GameObject;
        ParticleSystem parSys = clone.GetComponent<ParticleSystem>();
        Destroy(clone, parSys.duration);
    }
}
