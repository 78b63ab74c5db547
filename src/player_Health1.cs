/*
 * Keeps the player's health in the static curHealth, draws it as a bar, lets a tap on the med kit
 * refill it, and decides when the round ends. Enemy bullets lower health through OnCollisionEnter.
 * Each Update starts over(), which sets the shared EnemyFire.is_game_over flag after a delay once
 * the end conditions hold. Update then saves the bullets used, stops the gun and shows the
 * game-over object. Kits used are stored in PlayerPrefs under "kitUsed".
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class player_Health1 : MonoBehaviour
{
    public float maxHealth = 100;
    public GUIStyle bgImage;
    public GUIStyle fgImage;
    private float x;
    private float y;
    private Vector2 resolution;
    public GameObject gameOver;
    public GameObject sniperGun;
    public GUITexture blood;
    public GUITexture med_kit;
    public int total_kit = 2;
    public GUIText kit_text;
    public int kit_left;
    [NonSerialized]
    public static object kit_used;
    private object bullets;
    public AudioClip BoxOpen;
    public AudioClip[] hitSound;
    public bool isKilled;
    [NonSerialized]
    public static float curHealth = 100;
    

    public virtual void Start()
    {
        PlayerPrefs.SetInt("kitUsed", 0);
        med_kit.active = true;
        resolution = new Vector2(Screen.width, Screen.height);
        // Scale factors against a 1280x800 layout; at 1920x1200 both are 1.5, so every GUI
        // rectangle grows by half.
        x = Screen.width / 1280f;
        y = Screen.height / 800f;
        // curHealth is static, so it is reset here rather than kept from an earlier round.
        curHealth = 100;
        kit_left = total_kit;
        kit_text.text = "" + kit_left;
        EnemyFire.is_game_over = false;
        isKilled = false;
    }

    public virtual void Update()
    {
        bullets = Sniper.bulletUsed;
        StartCoroutine(over());
        if (EnemyFire.is_game_over)
        {
            curHealth = 0;
            PlayerPrefs.SetInt("bulletUsed", RuntimeServices.UnboxInt32(bullets));
            sniperGun.SendMessage("stopTimer", SendMessageOptions.DontRequireReceiver);
            gameOver.active = true;
            sniperGun.active = false;
        }
        if (curHealth >= 100) curHealth = 100;
        if (Screen.width != resolution.x || Screen.height != resolution.y)
        {
            resolution = new Vector2(Screen.width, Screen.height);
            x = resolution.x / 1280f;
            y = resolution.y / 800f;
        }
        
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                // A kit is used only on a finished touch inside the kit icon, while the round is
                // live, kits remain and health is below 100.
                if (touch.phase == TouchPhase.Ended && med_kit.HitTest(touch.position) && !EnemyFire.is_game_over && kit_left > 0 && !(curHealth >= 100))
                {
                    curHealth = 100;
                    kit_left--;
                    kit_text.text = "" + kit_left;
                    // With total_kit 2, the first tap leaves kit_left 1 and kit_used 1; the second
                    // leaves 0 and 2.
                    kit_used = total_kit - kit_left;
                    Debug.Log("kit_used" + kit_used);
                    if (RuntimeServices.EqualityOperator(kit_used, 0))
                        PlayerPrefs.SetInt("kitUsed", 0);
                    else
                        PlayerPrefs.SetInt("kitUsed", RuntimeServices.UnboxInt32(kit_used));
                    if (PlayerPrefs.GetInt("ON") == 0)
                        audio.PlayOneShot(BoxOpen);
                }
            }
        }
    }

    public virtual void OnGUI()
    {
        if (EnemyFire.is_game_over) return;
        GUI.Box(new UnityEngine.Rect(480 * x, 13 * y, 340 * x, 35 * y), "", bgImage);
        // The bar width is 340 scaled by curHealth/maxHealth: at 50 of 100 it is 170 * x, and at 0
        // the float division gives infinity, so the width becomes 0.
        GUI.Box(new UnityEngine.Rect(480 * x, 13 * y, 340 / (maxHealth / curHealth) * x, 35 * y), curHealth + "/" + maxHealth, fgImage);
    }

    public virtual void AddjustCurrentHealth(float adj)
    {
        curHealth += adj;
        if (curHealth > maxHealth) curHealth = maxHealth;
    }

    public virtual IEnumerator OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "EnemyBullet")
        {
            AddjustCurrentHealth(-10f);
            UnityEngine.Object.Destroy(collision.gameObject);
            blood.active = true;
            yield return new WaitForSeconds(0.3f);
            blood.active = false;
            // Integer Random.Range excludes the upper bound, so the index is valid for any
            // non-empty hitSound.
            AudioClip play = hitSound[UnityEngine.Random.Range(0, hitSound.Length)];
            if (PlayerPrefs.GetInt("ON") == 0)
                audio.PlayOneShot(play);
        }
    }

    public virtual bool CanGameOver() => false;

    public virtual IEnumerator over()
    {
        // Game over needs Sniper.killing1 below 1, plus either health at or below 0 (after 1
        // second) or Sniper.zeroBullet (after 1.3 seconds); otherwise the flag is cleared at once.
        if (Sniper.killing1 < 1 && curHealth <= 0)
        {
            curHealth = 0;
            med_kit.active = false;
            yield return new WaitForSeconds(1f);
            EnemyFire.is_game_over = true;
            Debug.Log(EnemyFire.is_game_over);
        }
        else if (Sniper.killing1 < 1 && Sniper.zeroBullet)
        {
            yield return new WaitForSeconds(1.3f);
            EnemyFire.is_game_over = true;
        }
        else EnemyFire.is_game_over = false;
    }

    public virtual void Main()
    {
    }
}
