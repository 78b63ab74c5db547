/*
 * The soldier's gun. The enemy scripts enable it on their own object once alerted and disable it on
 * death. While enabled and the game is not over, it fires a copy of the enemy bullet at the object
 * tagged Player every fireRate seconds. The guns keep that bullet prefab tagged "EnemyBullet" while
 * the player stands and "Bullet" while he sits, and the player's health script takes its damage
 * from the "EnemyBullet" collision. is_game_over is set by the guns on a win and by the health
 * scripts.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyFire : MonoBehaviour
{
    public GameObject Ebullet;
    public float fireRate = 0.5f;
    public float nextShot;
    public float speed = 40;
    [NonSerialized]
    public static bool is_game_over;

    public virtual void Update()
    {
        if (!is_game_over && Time.time >= nextShot)
            shootFire();
    }

    public virtual void shootFire()
    {
        var target = GameObject.FindWithTag("Player");
        if (target == null)
            return;
        var dir = (target.transform.position - transform.position).normalized;
        var bullet = (GameObject)Instantiate(Ebullet, transform.position + dir, Quaternion.LookRotation(dir));
        bullet.rigidbody.velocity = dir * speed;
        nextShot = Time.time + fireRate;
    }
}
