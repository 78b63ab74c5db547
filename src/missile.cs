/*
 * Moves a projectile toward the point the main camera aims at, and destroys it when it hits
 * terrain or a tagged enemy. On an enemy hit, it sends "callRotate" to each enemy within frndrange
 * of the one struck. Start fills contact and the enemy slots, Update moves toward contact, and
 * OnCollisionEnter reads both.
 */
using System;
using UnityEngine;

[Serializable]
public class missile : MonoBehaviour
{
    public float speed = 1f;
    public GameObject explossion;
    public int range = 1000;
    public object contact;
    public GameObject[] enemy;
    public string[] Etag = new string[5] { "enemy1", "enemy2", "enemy3", "enemy4", "enemy5" };
    [NonSerialized]
    public static float frndDistance = 0;
    public float frndrange = 100;

    public virtual void Start()
    {
        RaycastHit raycastHit = new RaycastHit();
        // Targets the first surface along the camera's forward ray within range; with no hit, the
        // target is the point range units straight ahead.
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out raycastHit, range)) contact = raycastHit.point;
        else contact = Camera.main.transform.position + Camera.main.transform.forward * range;
        // Writes slots 0 to 4, so enemy must hold at least five entries; an enemy not found by
        // name leaves its slot unchanged.
        for (int i = 0; i <= 4; i++)
            if (GameObject.Find("enemy" + ((i + 1))) != null)
            {
                enemy[i] = GameObject.Find("enemy" + ((i + 1)));
                Debug.Log("" + enemy[i].tag);
            }
    }

    /// <summary>
    /// Speed 1 jumps straight to contact; 0.5 closes half the remaining gap each frame, so 100
    /// units becomes 50, then 25.
    /// </summary>
    public virtual void Update() => transform.position = Vector3.Lerp(transform.position, (Vector3)contact, speed);

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "terrain")
        {
            // Destroy takes effect after the current frame, so startexplosion can still read this
            // transform.
            UnityEngine.Object.Destroy(this.gameObject);
            startexplosion();
        }
        GameObject hitObject = null;
        
        for (int i = 0; i < enemy.Length; i++)
            if (collision.gameObject.tag == Etag[i])
            {
                UnityEngine.Object.Destroy(gameObject);
                hitObject = enemy[i];
                Debug.Log("hitedObject" + hitObject);
            }
        
        if (hitObject == null) return;
        // The struck enemy is included, since its distance to itself is 0.
        for (int i = 0; i < enemy.Length; i++)
        {
            frndDistance = Vector3.Distance(hitObject.transform.position, enemy[i].transform.position);
            Debug.Log("distance" + frndDistance);
            if (frndDistance < frndrange)
                GameObject.Find("enemy" + ((i + 1))).SendMessage("callRotate");
        }
    }

    public virtual void startexplosion()
    {
        UnityEngine.Object.Instantiate(explossion, transform.position, transform.rotation);
    }

    public virtual void Main()
    {
    }
}
