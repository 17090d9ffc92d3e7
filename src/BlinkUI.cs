/*
 * Makes a UI element blink by toggling its CanvasGroup alpha between 1 and 0 on a repeating
 * invoke. StartBlinking begins the toggling, and StopBlinking cancels it and leaves the element
 * fully visible.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class BlinkUI : MonoBehaviour
{
	public bool blink;
	public GameObject BlinkingObj;
	private float blinkSpeed;
	private CanvasGroup objRenderer;

	public BlinkUI()
	{
		blinkSpeed = 0.1f;
	}

	public virtual void Start()
	{
		if (!BlinkingObj)
		{
			BlinkingObj = gameObject;
		}
		objRenderer = GetComponent<CanvasGroup>();
	}

	public virtual void TimedTick()
	{
		if (!blink)
		{
			blink = true;
		}
		else
		{
			blink = false;
		}
		if (blink)
		{
			objRenderer.alpha = 1;
		}
		else
		{
			objRenderer.alpha = 0;
		}
	}

	public virtual void StartBlinking()
	{
		Debug.Log("start blinking");
		// TimedTick flips the flag every 0.1 seconds, so one full on-off cycle takes 0.2 seconds.
		InvokeRepeating("TimedTick", 0, blinkSpeed);
	}

	public virtual void StopBlinking()
	{
		objRenderer.alpha = 1;
		CancelInvoke("TimedTick");
	}
}
