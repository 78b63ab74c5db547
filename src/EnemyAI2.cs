/*
 * Drives one enemy that chases the object tagged Player. It starts chasing once that object is
 * nearer than chaseRange, turns and moves toward it, and gives up beyond giveUpRange. While
 * chasing within attackRange it attacks at most once per attackRepeatTime seconds, playing the
 * animation and sounds and sending lifeLose to Sniper_6. It reads the shared Sniper6.health to
 * stop once that reaches zero. Speed is redrawn every frame from static bounds shared by all
 * enemies.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyAI2 : MonoBehaviour
{
    public Transform target;
    public float moveSpeed;
    public int rotationSpeed;
    public float attackRange;
    public int chaseRange;
    public int giveUpRange;
    public float attackRepeatTime;
    public GameObject anim;
    public float maximumHitPoints;
    public float hitPoints;
    public AudioClip attack;
    private bool chasing;
    private float attackTime;
    public bool checkRay;
    public string idleAnim;
    public string walkAnim;
    public string attackAnim;
    public float dontComeCloserRange;
    public bool userDie;
    public AudioClip DieSound;
    public GUITexture blood;
    [NonSerialized]
    public static float moveSpeedMin;
    [NonSerialized]
    public static float moveSpeedMax;
    private Transform myTransform;

    public EnemyAI2()
    {
        moveSpeed = 3f;
        rotationSpeed = 3;
        attackRange = 3f;
        chaseRange = 10;
        giveUpRange = 20;
        attackRepeatTime = 1.5f;
        maximumHitPoints = 5f;
        hitPoints = 5f;
        idleAnim = "idle";
        walkAnim = "walk";
        attackAnim = "attack";
        dontComeCloserRange = 1f;
    }

    public virtual void Awake()
    {
        myTransform = transform;
    }

    public virtual void Start()
    {
        // Update dereferences target every frame, so a Player-tagged object must exist when Start
        // runs.
        target = GameObject.FindWithTag("Player").transform;
    }

    public virtual void Update()
    {
        float magnitude = (target.position - myTransform.position).magnitude;
        // Inside dontComeCloserRange speed is zero, so the enemy still turns but holds position:
        // with the default range 1, a distance of 0.8 stops it, while at 1.2 it moves at a random
        // 0.5 to 1 units per second.
        if (magnitude >= dontComeCloserRange )
        {
            moveSpeed = UnityEngine.Random.Range(moveSpeedMin, moveSpeedMax);
        }
        else
        {
            moveSpeed = 0f;
        }
        if (chasing)
        {
            myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
            // Keeps only the yaw, so the enemy stays upright when the player is above or below it.
            transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, 0f);
            if (magnitude > giveUpRange)
            {
                chasing = false;
            }
            // Needs the player alive, a distance under attackRange and the cooldown passed; with
            // attackRepeatTime 1.5, an attack at time 10 blocks the next one until after 11.5.
            if (!userDie && Sniper6.health > 0 && !(magnitude >= attackRange) && Time.time > attackTime)
            {
                anim.animation[attackAnim].speed = 2f;
                anim.animation.CrossFade(attackAnim);
                attackTime = Time.time + attackRepeatTime;
                audio.PlayOneShot(attack, 1f / audio.volume);
                GameObject.Find("Sniper_6").SendMessage("lifeLose");
                audio.PlayOneShot(DieSound);
                Debug.Log("live=" + Sniper6.health);
                // Setting userDie here blocks any further attack from this enemy.
                if (Sniper6.health == 0)
                {
                    userDie = true;
                    Debug.Log("die=" + Sniper6.health);
                }
            }
        }
        else if (magnitude < chaseRange)
        {
            // Chasing starts only inside chaseRange but stops only beyond giveUpRange, so between
            // 10 and 20 by default the enemy keeps its current state.
            chasing = true;
        }
    }

    public virtual void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, attackRange);
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, (float)chaseRange);
    }

    static EnemyAI2()
    {
        moveSpeedMin = 0.5f;
        moveSpeedMax = 1f;
    }
}
