/*
 * Turns this object each frame to face the object tagged Player and logs the distance to it. The
 * transform is cached in Awake and the target is found in Start. Start throws if no Player-tagged
 * object exists, because the find then returns null.
 */
using UnityEngine;

[System.Serializable]
public class Enemy : MonoBehaviour
{
    public GameObject lazer_Pref;

    public float fireRate = 0.5f;
    public float nextShot = 0.01f;
    public Transform target;
    public int moveSpeed;
    public int rotationSpeed;
    public int maxDistance;
    public Transform ME;
    public float distance;
    public float range = 100;
    public object getIntial;

    public virtual void Awake()
    {
        ME = transform;
    }

    public virtual void Start()
    {
        GameObject go = GameObject.FindGameObjectWithTag("Player");
        target = go.transform;
        // Keeps the starting rotation boxed as an object.
        getIntial = ME.rotation;
    }

    public virtual void Update()
    {
        Attack();
    }

    public virtual void Attack()
    {
        distance = Vector3.Distance(ME.position, target.transform.position);
        print(distance);
        Vector3 relativePos = (target.position - transform.position).normalized;
        float dot = Vector3.Dot(relativePos, transform.forward);
        // Slerp uses rotationSpeed times deltaTime as its blend factor; for example, with 2 and
        // 0.02 s it covers 4 percent of the remaining turn per frame.
        ME.rotation = Quaternion.Slerp(ME.rotation, Quaternion.LookRotation(target.position - ME.position), rotationSpeed * Time.deltaTime);
        Debug.Log("TARGETFOUND");
    }

    public virtual void attacker()
    {
        // This schedules Attack every 0.1 s on top of the call Update already makes every frame.
        InvokeRepeating("Attack", 0.1F, 0.1F);
    }
}
