/*
 * Returns to the Intro scene when Escape is pressed or LoadMainMenuScene is called, saving points
 * through PointsController first.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class QuitToMenu : MonoBehaviour
{
	private PointsController PointsController;

	public virtual void Start()
	{
		PointsController = GameObject.Find("PointsController").GetComponent<PointsController>();
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			LoadMainMenuScene();
		}
	}

	public virtual void LoadMainMenuScene()
	{
		Debug.Log("go to intro");
		// Points are written before the scene change so the current total persists.
		PointsController.SavePoints();
		SceneManager.LoadScene("Intro");
	}
}
