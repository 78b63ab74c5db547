/*
 * Moves this object onto a target every frame, optionally copying its facing as well.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowTransform : MonoBehaviour
{
	public Transform targetTransform;
	
	public    bool faceForward;

	private Transform thisTransform;

	public virtual void Start()
	{
		// Update uses this cached transform, so it relies on Start having run first.
		thisTransform = transform;
	}

	public virtual void Update()
	{
		thisTransform.position = targetTransform.position;
		if (faceForward)
		{
			thisTransform.forward = targetTransform.forward;
		}
	}

}
