/*
 * Fires a laser prefab from the fire position while the Fire button is held, throttled by
 * fireRate, and spawns two enemy prefabs at fixed world positions on a repeating schedule.
 */
using System;
using UnityEngine;
[System.Serializable]
public class Player : MonoBehaviour
{
	public float fireRate = 0.5f;
	public float nextShot = 0.01f;
	public int range = 1000;
	public GameObject lazer_Pref;
	public GameObject firePos;
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	public GameObject enemy6;
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Both conditions must hold, and nextShot is the earliest time at which the next laser may
		// spawn.
		if ( ( Input.GetButton( "Fire" ) && ( Time.time >= nextShot ) ) )
		{
			Instantiate( lazer_Pref, firePos.transform.position, firePos.transform.rotation );
			// With fireRate 0.5, a shot at time 2.0 blocks further shots until 2.5.
			nextShot = Time.time + fireRate;
		}
	}

	public virtual void frontEnemy()
	{
		float e1X = 144.9756f;
		float e1Y = 357.9339f;
		float e1Z = (-428.9989f);
		Instantiate( enemy1, new Vector3( e1X, e1Y, e1Z ), Quaternion.identity );
		float e2X = 144.8559f;
		float e2Y = 357.9707f;
		float e2Z = (-431.9435f);
		Instantiate( enemy2, new Vector3( e2X, e2Y, e2Z ), Quaternion.identity );
	}

	public virtual void sidetEnemy()
	{
	}

	public virtual void backEnemy()
	{
	}

	public virtual void Main()
	{
		// Once Main runs, frontEnemy first fires after 1 second and then every 50 seconds, adding
		// another pair of enemies each time.
		InvokeRepeating( "frontEnemy", 1f, 50f );
	}
}
