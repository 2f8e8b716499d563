/*
 * Spawns one element1 every BirdScript.TimeSpawn seconds while the guide is off and the score is
 * shown.
 */
using UnityEngine;

public class Spawn : MonoBehaviour {

	public GameObject element1;
	public Vector3 spawn_position;
	public float time;

	void Start () {
	}

	void Spawn_enemy()
	{
		// An integer from -2 to 2 plus a tenth from 0.1 to 0.9 gives y from -1.9 to 2.9.
		spawn_position = new Vector3 (5, Random.Range(-2,3) + Random.Range(1,10)/10.0f, -5);

		Instantiate (element1, spawn_position, Quaternion.identity);

		
	}



	
	// Update is called once per frame
	void Update () {
		time+= Time.deltaTime;
		if (time> BirdScript.instance.TimeSpawn && !BirdScript.instance.guide && BirdScript.instance.displayscore == true) {
			Spawn_enemy ();
			time = 0;
		}
	}
}
