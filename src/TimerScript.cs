/*
 * Counts a level timer down from the configured minutes and seconds and shows it as mm:ss in a
 * Text. When time is nearly out, it starts the text blinking, a camera shake and a bloom
 * animation. At zero it runs the game controller's LevelFailed coroutine. Other code drives it
 * through StartTimer, PauseTimer, EndTimer and ResetTimer, and ResetTimer restores the values
 * captured in Awake.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TimerScript : MonoBehaviour
{
	public int minutes;
	public int seconds;
	public GameObject textObj;
	public bool timerActive;
	public string timeRemaining;
	private GameControllerScript gameController;
	private float miliseconds;
	private Text timerText;
	private int startMinutes;
	private int startSeconds;
	private int endStatus;
	private BlinkUI BlinkScript;
	private Animator CameraBloomAnim;
	private CameraShakeScript CameraShakeScript;

	public virtual void Awake()
	{
		// The configured time is captured before Start so ResetTimer can restore it.
		startMinutes = minutes;
		startSeconds = seconds;
	}

	public virtual void Start()
	{
		textObj = GameObject.Find("TimerText");
		timerText = textObj.GetComponent<Text>();
		timerActive = false;
		gameController = GameObject.Find("GameController").GetComponent<GameControllerScript>();
		BlinkScript = textObj.GetComponent<BlinkUI>();
		CameraBloomAnim = GameObject.Find("MainCamera").GetComponent<Animator>();
		CameraBloomAnim.enabled = false;
		CameraShakeScript = GameObject.Find("MainCamera").GetComponent<CameraShakeScript>();
	}

	public virtual void Update()
	{
		if (timerActive)
		{
			// miliseconds drains by 100 per second, so each refill marks one second. It starts at
			// 0, so the first active frame takes a second off at once.
			if (!(miliseconds > 0))
			{
				// A minute is borrowed when seconds reach 0, so 2:00 becomes 1:59.
				if (seconds <= 0)
				{
					minutes--;
					seconds = 59;
				}
				else if (seconds >= 0)
				{
					seconds--;
				}
				miliseconds = 100;
			}
			miliseconds -= Time.deltaTime * 100;
		}
		// The display updates even when the timer is inactive; minutes 3 and seconds 5 show as
		// 03:05.
		timeRemaining = string.Format("{0:00}:{1:00}", minutes, seconds);
		timerText.text = timeRemaining;
		if (minutes <= 0 && timerActive)
		{
			// endStatus makes each warning stage fire once. Stage 1 starts at 0:20 or less.
			if (seconds <= 20 && endStatus < 1)
			{
				endStatus = 1;
				Debug.Log("timer nears to end");
				BlinkScript.StartBlinking();
				CameraShakeScript.LongShake();
				CameraBloomAnim.enabled = true;
				CameraBloomAnim.Play(0);
				CameraBloomAnim.speed = 1;
			}
			if (seconds <= 10 && endStatus < 2)
			{
				endStatus = 2;
				Debug.Log("timer REALLY near to end");
			}
			// At 0:00 the timer stops, blinking ends and the failure coroutine starts. Setting
			// timerActive to false keeps this from running again.
			if (seconds <= 0)
			{
				Debug.Log("timer out, stopping");
				timerActive = false;
				BlinkScript.StopBlinking();
				StartCoroutine(gameController.LevelFailed());
			}
		}
	}

	public virtual void StartTimer()
	{
		Debug.Log("start the timer");
		timerActive = true;
	}

	public virtual void PauseTimer()
	{
		timerActive = false;
	}

	public virtual void EndTimer()
	{
		PauseTimer();
		BlinkScript.StopBlinking();
	}

	public virtual void ResetTimer()
	{
		Debug.Log("reset timer");
		minutes = startMinutes;
		seconds = startSeconds;
		endStatus = 0;
	}

	public virtual void FixedUpdate()
	{
		// Holding the T key sets the time to 0:10. If the timer is running, the stage 1 warning
		// effects then start on a following Update.
		if (Input.GetKey("t"))
		{
			minutes = 0;
			seconds = 10;
		}
	}
}
