/*
 * Shows an average frame rate in a Text object. It sums each frame's rate over the update
 * interval, writes the mean, then resets the counters.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FPS : MonoBehaviour
{
	public float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;
	public GameObject TheGUIText;

	public FPS()
	{
		updateInterval = 0.5f;
	}

	public virtual void Start()
	{
		timeleft = updateInterval;
		TheGUIText.GetComponent<Text>().text = "hello";
	}

	public virtual void Update()
	{
		timeleft -= Time.deltaTime;
		// timeScale divided by deltaTime gives this frame's rate, scaled by time scale. At 60
		// frames per second and normal speed, this adds about 60.
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		if (!(timeleft > 0))
		{
			TheGUIText.GetComponent<Text>().text = (accum / frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
}
