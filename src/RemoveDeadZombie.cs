/*
 * Removes its own object three seconds after it first starts.
 */
using System;
using UnityEngine;

[Serializable]
public class RemoveDeadZombie : MonoBehaviour
{
	public virtual void Start()
	{
		UnityEngine.Object.Destroy(gameObject, 3);
	}

	public virtual void Update()
	{
	}

}
