/*
 * Rotates the object every frame in its own local space by spinX, spinY and spinZ degrees per
 * second, scaled by frame time.
 */
using System;
using UnityEngine;

[Serializable]
public class SpinScript : MonoBehaviour
{
	public float spinX;
	public float spinY;
	public float spinZ;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.Rotate(spinX * Time.deltaTime, spinY * Time.deltaTime, spinZ * Time.deltaTime, Space.Self);
	}
}
