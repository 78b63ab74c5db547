/*
 * Empty MonoBehaviour component with no fields or methods, so attaching it adds no behaviour.
 */
using System;
using UnityEngine;
	
	[System.Serializable]
	public class BeastAI4 : MonoBehaviour
{

}
