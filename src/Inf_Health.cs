/*
 * Holds the player's health in a static value shared with other scripts, draws it as a scaled bar,
 * and manages med kits whose use carries across Infinite runs through PlayerPrefs. Enemy bullet
 * collisions subtract health. Update clamps it, flags game over through EnemyFire.is_game_over
 * when health hits zero or SniperInfinite reports no bullets, and handles taps on the kit icon.
 * OnGUI hides the bar once that flag is set.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Inf_Health : MonoBehaviour
{
    public float maxHealth;

    [NonSerialized]
    public static float curHealth = 100f;

    public GUIStyle bgImage;

    public GUIStyle fgImage;

    private float x;

    private float y;

    private Vector2 resolution;

    public GameObject gameOver;

    public GameObject sniperGun;

    public GUITexture blood;

    public GUITexture med_kit;

    public int total_kit;

    public GUIText kit_text;

    public int kit_left;

    [NonSerialized]
    public static object kit_used;

    private object bullets;

    public AudioClip BoxOpen;

    public AudioClip[] hitSound;

    public Inf_Health()
    {
        maxHealth = 100f;
        total_kit = 2;
    }

    public virtual void Start()
    {
        resolution = new Vector2((float)Screen.width, (float)Screen.height);
        // Scale factors against a 1280×800 layout: at 1920×1200 both are 1.5, so the bar sits at
        // (720, 19.5) and is 510 wide at full health.
        x = (float)Screen.width / 1280f;
        y = (float)Screen.height / 800f;
        curHealth = 100f;
        kit_left = total_kit;
        kit_text.text = string.Empty + kit_left;
        // In an Infinite run, kits already spent carry over: with total_kit 2 and "kitUsed" 1, one
        // kit is left.
        if (PlayerPrefs.GetInt("Infinite") == 1)
        {
            int usedKits = PlayerPrefs.GetInt("kitUsed");
            kit_left = total_kit - usedKits;
            kit_text.text = string.Empty + kit_left;
        }
        PlayerPrefs.GetInt("ON");
        EnemyFire.is_game_over = false;
    }

    public virtual void Update()
    {
        bullets = SniperInfinite.bulletUsed;
        if (!(curHealth > 30f) && kit_left > 0)
        {
            med_kit.animation.Play("Medic");
        }
        // This block repeats every frame while its condition holds, rewriting the saved values and
        // keeping the game-over object shown.
        if (curHealth <= 0f || SniperInfinite.zeroBullet)
        {
            curHealth = 0f;
            EnemyFire.is_game_over = true;
            Debug.Log("EnemyFire" + EnemyFire.is_game_over);
            PlayerPrefs.SetInt("kitUsed", 0);
            PlayerPrefs.SetInt("Infinite", 0);
            PlayerPrefs.SetInt("bulletUsed", RuntimeServices.UnboxInt32(bullets));
            sniperGun.SendMessage("stopTimer", SendMessageOptions.DontRequireReceiver);
            gameOver.active = true;
            sniperGun.active = false;
        }
        if (!(curHealth < 100f))
        {
            curHealth = 100f;
        }
        if (Screen.width != resolution.x || Screen.height != resolution.y)
        {
            resolution = new Vector2((float)Screen.width, (float)Screen.height);
            x = resolution.x / 1280f;
            y = resolution.y / 800f;
        }
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                // A kit is used only for a touch that ends over the kit icon, before game over,
                // with kits left and health below 100; it restores health to exactly 100.
                if (touch.phase == TouchPhase.Ended && med_kit.HitTest((Vector3)touch.position) && !EnemyFire.is_game_over && kit_left > 0 && !(curHealth >= 100f))
                {
                    curHealth = 100f;
                    kit_left--;
                    kit_text.text = string.Empty + kit_left;
                    // Spent kits, total_kit minus kit_left, are saved under "kitUsed" so a later
                    // Infinite run starts with fewer.
                    kit_used = total_kit - kit_left;
                    Debug.Log("kit_used" + kit_used);
                    if (RuntimeServices.EqualityOperator(kit_used, 0))
                    {
                        PlayerPrefs.SetInt("kitUsed", 0);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("kitUsed", RuntimeServices.UnboxInt32(kit_used));
                    }
                    if (PlayerPrefs.GetInt("ON") == 0)
                    {
                        audio.PlayOneShot(BoxOpen);
                    }
                    med_kit.animation.Stop();
                    med_kit.transform.localScale = new Vector3(0.098f, 0.15f, 1f);
                }
            }
        }
    }

    public virtual void OnGUI()
    {
        if (!EnemyFire.is_game_over)
        {
            GUI.Box(new Rect(x * 480f, y * 13f, x * 340f, y * 35f), string.Empty, bgImage);
            // The width is 340·x·curHealth/maxHealth: at 50 of 100 the bar is half the
            // background's width.
            GUI.Box(new Rect(x * 480f, y * 13f, x * 340f / (maxHealth / curHealth), y * 35f), curHealth + "/" + maxHealth, fgImage);
        }
    }

    public virtual void AddjustCurrentHealth(float adj)
    {
        // Only the upper bound applies here; a negative result is left for Update, which sets it
        // to 0 and ends the game. Example: 6 minus 4 gives 2, and a second hit gives -2.
        curHealth += adj;
        if (!(curHealth <= maxHealth))
        {
            curHealth = maxHealth;
        }
    }

    public virtual IEnumerator OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "EnemyBullet")
        {
            AddjustCurrentHealth(-4f);
            UnityEngine.Object.Destroy(collision.gameObject);
            blood.active = true;
            // Random.Range with ints excludes the upper bound, so any index of hitSound can be
            // picked and none past the end.
            AudioClip play = hitSound[UnityEngine.Random.Range(0, hitSound.Length)];
            if (PlayerPrefs.GetInt("ON") == 0)
            {
                audio.PlayOneShot(play);
            }
            yield return new WaitForSeconds(0.3f);
            blood.active = false;
        }
    }
}
