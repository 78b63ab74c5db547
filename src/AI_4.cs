/*
 * Declares AI_4 as an empty component with no fields or behavior.
 */
using System;
using UnityEngine;

[Serializable]
public class AI_4 : MonoBehaviour
{
}
