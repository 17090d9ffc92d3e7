/*
 * Declares a component with no fields or behaviour, so adding it to an object changes nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class StretchToTarget : MonoBehaviour
{
}
