using System;
using UnityEngine;

[Serializable]
public class Inf_Enemy4 : MonoBehaviour
{
    public Transform target;

    public float moveSpeed;

    public float rotationSpeed;

    public Transform ME;

    public object getIntial;

    private Vector3 dir;

    private float direction;

    public bool hit;

    public bool fire;

    public bool die;

    public bool once;

    public bool ready;

    public GameObject point1;

    public GameObject point2;

    [NonSerialized]
    public static bool Idone4;

    public int dieCounter;

    private float timer;

    public Inf_Enemy4()
    {
        moveSpeed = 2f;
        rotationSpeed = 1f;
    }

    public virtual void Awake()
    {
        ME = transform;
    }

    public virtual void Start()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        target = player.transform;
        Debug.Log("tag" + player.name);
        getIntial = ME.rotation;
        ready = true;
        die = false;
        dieCounter = 0;
        Idone4 = false;
    }

    public virtual void Update()
    {
        if (!hit && !die)
        {
            move();
        }
        if (once && die)
        {
            string text = Application.loadedLevelName;
            string text2 = text;
            if (text2 == "counterStrike16")
            {
                SniperInfinite.killingI++;
                Debug.Log("killings" + SniperInfinite.killingI);
                PlayerPrefs.SetInt("killed", SniperInfinite.killingI);
                Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
            }
            ((EnemyFire)GameObject.Find("Enemy4").GetComponent(typeof(EnemyFire))).enabled = false;
            CancelInvoke("Rotate");
            ((Component)this).animation.wrapMode = WrapMode.Once;
            ((Component)this).animation.Play("Take 001");
            ((Component)this).animation["Take 001"].speed = 0.6f;
            once = false;
            Idone4 = true;
        }
    }

    public virtual void move()
    {
        ((Component)this).animation.wrapMode = WrapMode.Loop;
        if (ready)
        {
            ((Component)this).animation.Play("RelaxedWalk");
            ((Component)this).animation["RelaxedWalk"].speed = 0.5f;
            ME.rotation = point1.transform.rotation;
            ((Component)this).transform.position = Vector3.MoveTowards(((Component)this).transform.position, point1.transform.position, moveSpeed * Time.deltaTime);
        }
        if (((Component)this).transform.position == point1.transform.position)
        {
            ((Component)this).animation.Play("Idle");
            timer += Time.deltaTime;
            if (!(timer < 5f))
            {
                ready = false;
                timer = 0f;
            }
        }
        if (!ready)
        {
            ((Component)this).animation.Play("RelaxedWalk");
            ((Component)this).animation["RelaxedWalk"].speed = 0.5f;
            ME.rotation = point2.transform.rotation;
            ((Component)this).transform.position = Vector3.MoveTowards(((Component)this).transform.position, point2.transform.position, moveSpeed * Time.deltaTime);
        }
        if (((Component)this).transform.position == point2.transform.position)
        {
            point1.transform.eulerAngles = new Vector3(0f, 240f, 0f);
            ((Component)this).animation.Play("Idle");
            timer += Time.deltaTime;
            if (!(timer < 5f))
            {
                ready = true;
                timer = 0f;
            }
        }
    }

    public virtual void Rotate()
    {
        if (!die)
        {
            ME.rotation = Quaternion.Slerp(ME.rotation, Quaternion.LookRotation(target.position - ME.position), rotationSpeed * Time.deltaTime);
        }
        dir = (target.position - ((Component)this).transform.position).normalized;
        direction = Vector3.Dot(dir, ((Component)this).transform.forward);
        ((Component)this).animation.Play("StandingFire");
        ((Component)this).animation["StandingFire"].speed = 0.5f;
        ((EnemyFire)((Component)this).gameObject.GetComponent(typeof(EnemyFire))).enabled = true;
    }

    public virtual void callRotate()
    {
        hit = true;
        if (!die && !once)
        {
            InvokeRepeating("Rotate", 0.01f, 0.01f);
        }
    }

    public virtual void Dest()
    {
        UnityEngine.Object.Destroy(((Component)this).gameObject);
    }

    public virtual void hitCount()
    {
        Debug.Log("RECEIVE");
        if (!Idone4)
        {
            die = true;
            once = true;
        }
    }

    public virtual void getData()
    {
    }
}
