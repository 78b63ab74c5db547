/*
 * Shows the mission-complete screen: Start copies Sniper6's static kill count and elapsed time
 * into the labels, hides gameplay objects and stores unlock level 6. Update shows a button's
 * pressed texture when a touch begins on it, and loads the "Infinite" scene when a touch ends on
 * it.
 */
using UnityEngine;

[System.Serializable]
public class MissionCompleted6 : MonoBehaviour {
 public GUITexture home;
 public GUITexture next;
 public Texture2D[] homeSelectors;
 public Texture2D[] nextSelectors;
 public AudioClip buttonClick;
 public GameObject textures;
 public GameObject guiPlayer;
 public GameObject gun;
 public GameObject miniMap;
 public GameObject blood;
 public GUIText zombText;
 public GUIText timer;
 public void Start () {
zombText.text  =  "Zombies Killed             " + Sniper6.zombCount;
timer.text  =  "Time Elapsed                 " + Sniper6.minutes +":" + Sniper6.seconds;
textures.active  =  false;
guiPlayer.active  =  false;
gun.active  =  false;
blood.active  =  false;
miniMap.active  =  false;
// Only raises the value, so later progress is kept: a stored 8 stays 8, while a stored 3 becomes
// 6.
if (PlayerPrefs.GetInt("unlocked") <= 5) {
PlayerPrefs.SetInt("unlocked", 6 );
}
 }


 public void Update () {
if (Input.touchCount > 0) {
foreach (Touch i in Input.touches){
if (i.phase == TouchPhase.Began) {
if (home.HitTest(i.position)) {
audio.PlayOneShot(buttonClick);
home.texture = homeSelectors[1];
}
else if (next.HitTest(i.position)) {
 	audio.PlayOneShot(buttonClick);
 	next.texture = nextSelectors[1];
}
}
 else if (i.phase == TouchPhase.Ended) {
if (home.HitTest(i.position)) {
home.texture = homeSelectors[0];
gameObject.active = false;
Application.LoadLevel("Infinite");
} else if (next.HitTest(i.position)) {
next.texture = nextSelectors[0];
// Unlike home, next stores level 7 before loading the same scene.
PlayerPrefs.SetInt("levelToLoad",7);
Application.LoadLevel("Infinite");
}
}
}
}
}
 }
