/*
 * Eases this object toward a target on the x and y axes only, leaving z unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothFollow2D : MonoBehaviour
{
	public Transform target;

	public    float smoothTime;

	private Transform thisTransform;

	/// <summary>
	/// Holds each axis's current speed between frames; SmoothDamp reads and updates it through ref.
	/// </summary>
	private  Vector2 velocity;

	public SmoothFollow2D()
	{
		// 0.3 is only the default; a value saved in the Inspector replaces it.
		smoothTime = 0.3f;
	}

	public virtual void Start()
	{
		thisTransform = transform;
	}

	public virtual void Update()
	{
		float newX = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
		Vector3 positionX = thisTransform.position;
		positionX.x = newX;
		thisTransform.position = positionX;
		float newY = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
		Vector3 positionY = thisTransform.position;
		positionY.y = newY;
		thisTransform.position = positionY;
	}

}
