/*
 * Tracks the player's health in a static field that other scripts read and write, draws a health
 * bar scaled from a 1280x800 layout, and lets a touch on the med kit icon refill health while
 * recording kits used in PlayerPrefs. Every frame Update starts a fresh over coroutine, which sets
 * EnemyFire.is_game_over after a short delay once health reaches zero or NSniperMan5.zeroBullet is
 * set while NSniperMan5.killingN5 is below 8. Update then reacts to that flag by saving bullets
 * used, stopping the gun and showing the game-over object. Enemy bullets take 6 health and flash
 * the blood overlay for 0.3 seconds.
 */
#pragma warning disable 1634, 1691

using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Nplayer_Health5 : MonoBehaviour {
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
    public static object kit_used = null;
    private object bullets;
    public AudioClip BoxOpen;
    public AudioClip[] hitSound;
    public bool isKilled;
    [NonSerialized]
    public static float curHealth = 100;
    
    public virtual /*Mono*/ void Start() {
        PlayerPrefs.SetInt("kitUsed", 0);
        resolution = new Vector2(
            Screen.width,
            Screen.height);
        // x and y scale the 1280x800 layout to the real screen; on 640x400 both are 0.5, so the
        // bar at 480,13 is drawn at 240,6.5.
        x = Screen.width / 1280f;
        y = Screen.height / 800f;
        // curHealth is static, so it is set back to full here rather than keeping a value from an
        // earlier scene.
        Nplayer_Health5.curHealth = 100;
        kit_left = total_kit;
        kit_text.text = String.Empty + kit_left;
        PlayerPrefs.GetInt("ON");
        // Clears the shared game-over flag so the scene does not start already ended.
        EnemyFire.is_game_over = false;
        isKilled = false;
    }
    
    public virtual /*Mono*/ void Update() {
        // The bullet count is kept as object and unboxed to int only when the game ends.
        bullets = NSniperMan5.bulletUsed;
        med_kit.active = true;
        // The kit icon plays its "Medic" animation as a prompt while health is 30 or less and kits
        // remain.
        if (!(Nplayer_Health5.curHealth > 30) && kit_left > 0) med_kit.animation.Play("Medic");
        StartCoroutine_Auto(over());
        // Once the game is over, health is pinned to 0, bullets used are stored, the gun gets
        // stopTimer if it has a receiver, and the game-over object replaces the gun.
        if (EnemyFire.is_game_over) {
            Nplayer_Health5.curHealth = 0;
            Debug.Log("EnemyFire" + EnemyFire.is_game_over);
            PlayerPrefs.SetInt("bulletUsed", RuntimeServices.UnboxInt32(bullets));
            sniperGun.SendMessage("stopTimer", SendMessageOptions.DontRequireReceiver);
            gameOver.active = true;
            sniperGun.active = false;
        }
        // Caps health at 100 on every frame, independent of maxHealth.
        if (!(Nplayer_Health5.curHealth < 100)) Nplayer_Health5.curHealth = 100;
        // Scale factors are recomputed only when the screen size changes.
        if (Screen.width != resolution.x || Screen.height != resolution.y) {
            resolution = new Vector2(
                Screen.width,
                Screen.height);
            x = resolution.x / 1280f;
            y = resolution.y / 800f;
        }
        if (Input.touchCount > 0) {
            foreach (Touch touch in Input.touches) if (touch.phase == TouchPhase.Began) {
                if (med_kit.HitTest(touch.position)) {
                }
            } else if (touch.phase == TouchPhase.Ended && med_kit.HitTest(touch.position) && !EnemyFire.is_game_over && kit_left > 0 && !(Nplayer_Health5.curHealth >= 100)) {
                Nplayer_Health5.curHealth = 100;
                kit_left--;
                kit_text.text = String.Empty + kit_left;
                // kit_used counts kits spent: with total_kit 2 and one left it is 1, which is
                // written to "kitUsed".
                kit_used = (total_kit - kit_left);
                Debug.Log("kit_used" + kit_used);
                if (RuntimeServices.EqualityOperator(kit_used, 0)) PlayerPrefs.SetInt("kitUsed", 0); else PlayerPrefs.SetInt("kitUsed", RuntimeServices.UnboxInt32(kit_used));
                // Sounds play only when the "ON" pref is 0.
                if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(BoxOpen);
                med_kit.animation.Stop();
                // Stopping the animation leaves the icon at its last animated scale, so a fixed
                // scale is set back.
                med_kit.transform.localScale = new Vector3(0.098f, 0.15f, 1);
            }
        }
    }
    
    public virtual /*Mono*/ void OnGUI() {
        if (EnemyFire.is_game_over) return;
        GUI.Box(new Rect(480 * x, 13 * y, 340 * x, 35 * y), String.Empty, bgImage);
        // The filled width is 340 divided by maxHealth/curHealth, i.e. 340*cur/max: 50 of 100
        // gives 170*x, and at 0 the ratio is infinite so the width is 0.
        GUI.Box(new Rect(480 * x, 13 * y, 340 / (maxHealth / Nplayer_Health5.curHealth) * x, 35 * y), Nplayer_Health5.curHealth + "/" + maxHealth, fgImage);
    }
    
    /// <summary>
    /// adj is negative for damage; only the upper bound is clamped here, and over treats 0 or below
    /// as dead.
    /// </summary>
    public virtual /*Mono*/ void AddjustCurrentHealth(float adj) {
        Nplayer_Health5.curHealth = Nplayer_Health5.curHealth + adj;
        if (!(Nplayer_Health5.curHealth <= maxHealth)) Nplayer_Health5.curHealth = maxHealth;
    }
    
    /// <summary>
    /// Returning IEnumerator lets Unity run this handler as a coroutine so it can wait before
    /// hiding the blood overlay.
    /// </summary>
    public virtual /*Mono*/ IEnumerator OnCollisionEnter(Collision collision) {
        if (collision.gameObject.tag == "EnemyBullet") {
            AddjustCurrentHealth(-6);
            UnityEngine.Object.Destroy(collision.gameObject);
            blood.active = true;
            AudioClip play = hitSound[UnityEngine.Random.Range(0, hitSound.Length)];
            if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(play);
            yield return new WaitForSeconds(0.3f);
            blood.active = false;
        }
    }
    
    public virtual /*Mono*/ IEnumerator over() {
        // With fewer than 8 kills and no health left, the kit is hidden and the loss is flagged
        // after 1 second.
        if (NSniperMan5.killingN5 < 8 && !(Nplayer_Health5.curHealth > 0)) {
            med_kit.active = false;
            Nplayer_Health5.curHealth = 0;
            yield return new WaitForSeconds(1);
            EnemyFire.is_game_over = true;
            Debug.Log(EnemyFire.is_game_over);
        } else if (NSniperMan5.killingN5 < 8 && NSniperMan5.zeroBullet) {
            yield return new WaitForSeconds(1.2f);
            EnemyFire.is_game_over = true;
        } else EnemyFire.is_game_over = false;
    }
    
    public virtual /*Mono*/ void Main() {
    }
}
