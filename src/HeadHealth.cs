/*
 * Each hitCount message shrinks the health bar's x scale by 0.008. Once the scale goes below zero,
 * Update plays Take 001 and clamps the scale to zero.
 */
using UnityEngine;

public class HeadHealth : MonoBehaviour {
	public GUITexture healthbar;

	void Start () {
	}
	
	void Update () {
		// The test needs a strictly negative value, so after clamping it stays false until the
		// next hit.
		if (healthbar.transform.localScale.x < 0){
		animation.Play("Take 001",PlayMode.StopAll);
		int healthscale = 0;
	
		 Vector3 scale = healthbar.transform.localScale;
		 scale.x = healthscale;
		 healthbar.transform.localScale = scale;
		}
	}
	
	void hitCount(){
	
		Debug.Log("RECEIVE");
		Vector3 healthscale = healthbar.transform.localScale;
		healthscale.x = healthscale.x - 0.008f;
		healthbar.transform.localScale = healthscale;
	
	}

}
