/*
 * Makes an enemy chase and strike the object tagged Player. It starts chasing inside chaseRange,
 * stops beyond giveUpRange, and inside attackRange attacks at most once per attackRepeatTime,
 * sending lifeLose to Sniper_7 until Sniper7.health reads zero.
 */
using UnityEngine;

[System.Serializable]
public class ChaserAI : MonoBehaviour
{
    /// <summary>
    /// Static, so every chaser shares these speed bounds.
    /// </summary>
    public static float moveSpeedMin = 0.5f;

    public static float moveSpeedMax = 1;

    public Transform
        target;

    public float
        moveSpeed = 3;

    public int
        rotationSpeed = 3;

    public float
        attackRange = 3;

    public int
        chaseRange = 10;

    public int
        giveUpRange = 20;

    public float
        attackRepeatTime = 1.5F;

    public GameObject
        anim;

    public float
        maximumHitPoints = 5;

    public float
        hitPoints = 5;

    public AudioClip
        attack;

    private bool
        chasing;

    private float
        attackTime;

    private Transform
        myTransform;

    public bool
        checkRay;

    public string
        idleAnim = "idle";

    public string
        walkAnim = "walk";

    public string
        attackAnim = "attack";

    public float
        dontComeCloserRange = 1;

    public bool
        userDie = false;

    public AudioClip die;

    public GUITexture
        blood;

    void Awake()
    {
        this.myTransform = transform;
    }

    void Start()
    {
        // The target is looked up once; without a Player-tagged object this line throws.
        this.target = GameObject.FindWithTag("Player").transform;
    }

    void Update()
    {
        // Measured before this frame's move, this distance drives the speed, chase and attack
        // checks below.
        float distance = (this.target.position - this.myTransform.position).magnitude;
        if (distance < this.dontComeCloserRange)
        {
            this.moveSpeed = 0;
        }
        else
        {
            // Speed is re-rolled each frame between 0.5 and 1, overriding the inspector value;
            // within dontComeCloserRange it is 0, so the enemy stops short.
            this.moveSpeed = UnityEngine.Random.Range(moveSpeedMin, moveSpeedMax);
        }

        if (this.chasing)
        {
            this.myTransform.position +=
                (this.myTransform.forward * this.moveSpeed) * Time.deltaTime;
            this.myTransform.rotation =
                Quaternion.Slerp(
                    this.myTransform.rotation,
                    Quaternion.LookRotation(this.target.position - this.myTransform.position),
                    this.rotationSpeed * Time.deltaTime);
            // Keeps only the yaw so the enemy stays upright when the target is above or below it.
            this.transform.eulerAngles =
                new Vector3(0, this.transform.eulerAngles.y, 0);
            // Starting at 10 but giving up only past 20 stops the enemy flipping state near one
            // boundary.
            if (distance > this.giveUpRange)
            {
                this.chasing = false;
            }

            if (!this.userDie && Sniper7.health > 0 && distance < this.attackRange && Time.time > this.attackTime)
            {
                this.anim.animation[this.attackAnim].speed = 2.0F;
                this.anim.animation.CrossFade(this.attackAnim);
                this.attackTime = Time.time + this.attackRepeatTime;
                // Dividing by the source volume cancels it, so the attack clip plays at full
                // level.
                base.audio.PlayOneShot(this.attack, 1.0F / base.audio.volume);
                GameObject.Find("Sniper_7").SendMessage("lifeLose");
                base.audio.PlayOneShot(die);
                Debug.Log("live=" + Sniper7.health);
                // SendMessage runs lifeLose before returning, so this reads health after the hit.
                if (Sniper7.health == 0)
                {
                    this.userDie = true;
                    Debug.Log("die=" + Sniper7.health);
                }
            }
        }
        else
        {
            if (distance < chaseRange)
            {
                this.chasing = true;
            }
        }
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(this.transform.position, this.attackRange);
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(this.transform.position,
            this.chaseRange);
    }
}
