/*
 * Moves a spawned bullet toward the point under the main camera's centre ray and reacts to what it
 * hits. Start fixes that target point once, by raycast or at range units ahead, and caches
 * existing enemy1 and enemy2 clones in the enemy array. Update moves the bullet toward the point.
 * OnCollisionEnter destroys the bullet on enemy tags; on untagged surfaces it spawns an explosion
 * and sends callRotate to cached enemies closer than safeRange.
 */
using System;
using UnityEngine;
[System.Serializable]
public class PlayerBullet : MonoBehaviour
{
	public float speed = 3f;
	public GameObject explossion;
	public int range = 1000;
	object contact;
	[System.NonSerialized] public static float frndDistance = 0.0f;
	public float frndrange = 100;
	[System.NonSerialized] public static float distance = 0.0f;
	public float safeRange = 10;
	public GameObject[] enemy;
	public string[] Etag = new string[]{"enemy1", "enemy2", "enemy3", "enemy4", "enemy5", "enemy6"};
	public virtual void Start()
	{
		RaycastHit hit = ( new RaycastHit() );
		Vector3 bullet = this.transform.position;
		// The ray starts at the main camera, not at the bullet, so the bullet heads for whatever
		// the screen centre points at.
		if ( Physics.Raycast( Camera.main.transform.position, Camera.main.transform.forward, out hit, range ) )
		{
			contact = hit.point;
			Debug.DrawLine( bullet, ( (Vector3)( contact ) ), Color.yellow );
		}
		else
			contact = Camera.main.transform.position + Camera.main.transform.forward * range;

		// Only i = 0 and 1 are checked, so only enemy1(Clone) and enemy2(Clone) are stored in
		// enemy.
		for ( int i = 0; i <= 1; i++ )
		{
			if ( GameObject.Find( "enemy" + ( i + 1 ) + "(Clone)" ) != null )
			{
				enemy[ i ] = GameObject.Find( "enemy" + ( i + 1 ) + "(Clone)" );
				Debug.Log( ( String.Empty ) + enemy[ i ] );
			}
		}
	}

	public virtual void Update()
	{
		// Vector3.Lerp clamps t to 1, so with speed 3 the bullet is placed at contact on its first
		// Update.
		transform.position = Vector3.Lerp( transform.position, ( (Vector3)( contact ) ), speed );
	}

	public virtual void OnCollisionEnter( Collision collision )
	{
		if ( ( collision.gameObject.tag == "Enemy" ) )
			Destroy( this.gameObject );
		if ( ( collision.gameObject.tag == "Untagged" ) )
		{
			startexplosion();
			for ( int i = 0; i < enemy.Length; i++ )
			{
				if ( GameObject.Find( "enemy" + ( i + 1 ) + "(Clone)" ) != null )
				{
					distance = Vector3.Distance( this.transform.position, enemy[ i ].transform.position );
					Debug.Log( "Distance" + distance );

					// Only enemies within safeRange, 10 units by default, of the impact point
					// receive callRotate.
					if ( distance < safeRange )
					{
						Debug.Log( "SENDING" );
						GameObject.Find( "enemy" + ( i + 1 ) + "(Clone)" ).SendMessage( "callRotate" );
					}
				}
			}
		}

		GameObject hitedObject = null;
		for ( int i = 0; i < enemy.Length; i++ )
		{
			if ( ( collision.gameObject.tag == Etag[ i ] ) )
			{
				Destroy( this.gameObject );
				hitedObject = enemy[ i ];
				Debug.Log( "hitedObject" + hitedObject );
			}
		}

		// The loop below runs only when the collided object carried one of the Etag tags.
		if ( hitedObject == null )
			return;
		for ( int i = 0; i < enemy.Length; i++ )
		{
			if ( ( collision.gameObject.tag == Etag[ i ] ) )
			{
			}

			;
			Debug.Log( collision.gameObject.tag );
			frndDistance = Vector3.Distance( hitedObject.transform.position, enemy[ i ].transform.position );
			Debug.Log( "distance" + frndDistance );
			if ( frndDistance < frndrange )
			{
			}
		}
	}

	public virtual void startexplosion()
	{
		float X = transform.position.x;
		float Y = transform.position.y;
		Instantiate( explossion, transform.position, transform.rotation );
	}

	public virtual void Main()
	{
	}
}
