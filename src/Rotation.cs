/*
 * Turns the object around its own axes from the Horizontal and Vertical input axes, skipping a
 * turn toward whichever side collissionWith is tagged as blocked.
 */
#pragma warning disable 1634, 1691

using System;
using UnityEngine;

[Serializable]
public class Rotation : MonoBehaviour {
    public float Rotspeed = 1;
    public float horSpeed = 1;
    public float verSpeed = 1;
    public GameObject collissionWith;
    public float timer = 10;
    public bool timeOut;
    public float moveThreshold;
    private float movex;
    private float movey;
    private float iPx;
    private float iPy;
    public float rotateSpeed = 15f;
    public float speed = 50f;
    
    public virtual /*Mono*/ void Start() {
    }
    
    public virtual /*Mono*/ void Update() {
        // Degrees for this frame: at 15 per second and 60 frames per second that is 0.25.
        float angle = rotateSpeed * Time.deltaTime;
        if (!(Input.GetAxis("Horizontal") <= 0)) {
            // A blocked left or right turn returns from Update, so vertical input is ignored for
            // that frame too.
            if (collissionWith != null && collissionWith.tag == "left") return;
            transform.Rotate(0, -angle, 0);
        }
        if (!(Input.GetAxis("Horizontal") >= 0)) {
            if (collissionWith != null && collissionWith.tag == "right") return;
            transform.Rotate(0, angle, 0);
        }
        if (!(Input.GetAxis("Vertical") <= 0)) {
            if (collissionWith != null && collissionWith.tag == "down") {
                Debug.Log(collissionWith + String.Empty);
                return;
            }
            transform.Rotate(angle, 0, 0);
        }
        // A blocked upward turn only logs and does not return.
        if (!(Input.GetAxis("Vertical") >= 0)) if (collissionWith != null && collissionWith.tag == "up") Debug.Log(collissionWith + String.Empty); else transform.Rotate(-angle, 0, 0);
    }
    
    public virtual /*Mono*/ void Main() {
    }
}
