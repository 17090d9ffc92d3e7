/*
 * Jitters this object's position by up to shakeAmount on x and y each frame for shakeDuration
 * seconds, then restores where it started; LongShake runs this as a coroutine.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class CameraShakeScript : MonoBehaviour
{
	public float shakeAmount;
	public float shakeDuration;

	public CameraShakeScript()
	{
		shakeAmount = 0.5f;
		shakeDuration = 2;
	}

	public virtual void LongShake()
	{
		StartCoroutine(Shake());
	}

	public virtual IEnumerator Shake()
	{
		Vector3 restPosition = transform.position;
		for (float endTime = Time.time + shakeDuration; Time.time < endTime; )
		{
			transform.position = restPosition + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0);
			yield return null;
		}
		transform.position = restPosition;
	}
}
