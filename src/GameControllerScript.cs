/*
 * Keeps a static pause flag and drives the timer component on the same object. The flag is cleared
 * on Awake, and the timer starts one frame after Start unless a pause came first. Pausing stops
 * the timer and unpausing restarts it. A failed level pauses, waits a second and then reloads the
 * current level.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GameControllerScript : MonoBehaviour
{
	[NonSerialized]
	public static bool isPaused;
	public GameObject StartLocationObj;
	private TimerScript TimerScript;
	private LevelsController LevelsController;

	public virtual void Awake()
	{
		isPaused = false;
		TimerScript = GetComponent<TimerScript>();
	}

	public virtual void Start()
	{
		LevelsController = GameObject.Find("LevelsController").GetComponent<LevelsController>();
		LevelsController.HideLoadingDialog();
		StartCoroutine(StartTimerOnceStarted());
	}

	public virtual IEnumerator StartTimerOnceStarted()
	{
		// Waiting a frame means a pause set during the first frame keeps the timer stopped.
		yield return null;
		if (!isPaused)
		{
			TimerScript.StartTimer();
		}
	}

	public virtual void PauseGame(bool pause)
	{
		Debug.Log("pause game: " + pause);
		isPaused = pause;
		if (pause)
		{
			TimerScript.PauseTimer();
		}
		else
		{
			TimerScript.StartTimer();
		}
	}

	public virtual IEnumerator LevelFailed()
	{
		Debug.Log("level failed");
		PauseGame(true);
		yield return new WaitForSeconds(1);
		StartCoroutine(LevelsController.LoadLevel(LevelsController.currentLevel));
	}
}
