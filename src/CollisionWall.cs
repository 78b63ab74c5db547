/*
 * Removes any object tagged EnemyBullet or Bullet that collides with this wall, while the wall
 * itself stays in place.
 */
using UnityEngine;

[System.Serializable]
public class CollisionWall : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "EnemyBullet")
            Destroy(collision.gameObject);
        if (collision.gameObject.tag == "Bullet")
            Destroy(collision.gameObject);
    }
}
