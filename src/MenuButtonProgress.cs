/*
 * Turns on a level button's star icons from the star count stored in PlayerPrefs under a key built
 * from the level number. Counts 1, 2 and 3 light one, two or three stars.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuButtonProgress : MonoBehaviour
{
	public int levelButtonNum;
	private int levelProgress;
	public GameObject Star1;
	public GameObject Star2;
	public GameObject Star3;

	public virtual void Start()
	{
		// For levelButtonNum 4 the key is Level4StarsCollected. A missing key reads as 0, so no
		// stars are shown.
		levelProgress = PlayerPrefs.GetInt("Level" + levelButtonNum + "StarsCollected");
		Debug.Log("level progress forr " + levelButtonNum + " = " + levelProgress);
		if (levelProgress != 0)
		{
			if (levelProgress == 3)
			{
				Star1.SetActive(true);
				Star2.SetActive(true);
				Star3.SetActive(true);
			}
			else if (levelProgress == 2)
			{
				Star1.SetActive(true);
				Star2.SetActive(true);
			}
			else if (levelProgress == 1)
			{
				Star1.SetActive(true);
			}
		}
		else
		{
			Debug.Log("There is no progress on level " + levelButtonNum);
		}
	}

	public virtual void Update()
	{
	}
}
