/*
 * Moves the character each frame from the Horizontal and Vertical axes, turned into cam's facing
 * and scaled by speed in units per second.
 */
using System;
using UnityEngine;
	
	[System.Serializable]
	[RequireComponent(typeof(CharacterController))]
public class FPSWalker : MonoBehaviour
{
	public float  speed = 6.0f;
	public Transform  cam;
	private CharacterController controller;
	public virtual  void  Start (){
		this.controller = (CharacterController)GetComponent(typeof(CharacterController));
	}
	
	public virtual  void  Update (){
		Vector3 move = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		move = cam.TransformDirection(move);
		move *= speed;
		// Scaling by deltaTime keeps speed frame-rate independent: at speed 6 and 60 fps, full
		// forward input moves 0.1 units per frame.
		controller.Move(move * Time.deltaTime);
	}
}
