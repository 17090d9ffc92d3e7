/*
 * Holds the player's points in a static field shared across scenes. Start loads the total from
 * PlayerPrefs, it shows in a Text object, and SavePoints writes it back. Awake keeps one instance
 * alive across scene loads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PointsController : MonoBehaviour
{
	public GameObject PointsText;
	[NonSerialized]
	public static int points;
	private int pointsLoad;

	public virtual void Awake()
	{
		// If another instance already exists, this one destroys its object. Otherwise the object
		// is kept alive across scene loads.
		if (UnityEngine.Object.FindObjectsOfType(GetType()).Length > 1)
		{
			Debug.Log("destroying this duplicate of PointsController");
			UnityEngine.Object.Destroy(gameObject);
		}
		else
		{
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
		}
	}

	public virtual void Start()
	{
		pointsLoad = PlayerPrefs.GetInt("Points");
		Debug.Log("pointsload = " + pointsLoad);
		// A stored value of 0 or less leaves the static total unchanged.
		if (pointsLoad > 0)
		{
			points = pointsLoad;
		}
		UpdateScore();
	}

	public virtual void IncreasePoints()
	{
		// Each call adds 10 and refreshes the text but does not write PlayerPrefs.
		points += 10;
		Debug.Log("increase score");
		PointsText.GetComponent<Text>().text = points.ToString();
	}

	public virtual void UpdateScore()
	{
		PointsText.GetComponent<Text>().text = points.ToString();
	}

	public virtual void SavePoints()
	{
		Debug.Log("saving points to PlayerPrefs - " + points);
		PlayerPrefs.SetInt("Points", points);
	}

	public virtual void RemovePoints(int removeAmt)
	{
		points -= removeAmt;
		UpdateScore();
		SavePoints();
	}
}
