/*
 * Turns a Rigidbody2D by spinAmt degrees every half second from Start, giving a stepped rather
 * than smooth rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class SpinUI : MonoBehaviour
{
	public float spinAmt;
	private Rigidbody2D rb;

	public virtual void Start()
	{
		rb = GetComponent<Rigidbody2D>();
		InvokeRepeating("RotateABit", 0, 0.5f);
	}

	public virtual void RotateABit()
	{
		rb.rotation = rb.rotation + spinAmt;
	}
}
