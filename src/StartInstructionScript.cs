/*
 * Shows a step-by-step tutorial the first time the game is played. If PlayerPrefs has no
 * PlayedBefore flag, Start pauses the game and shows the first step. NextInstruction then advances
 * through the steps, hiding the panel and unpausing after the last one.
 */
using System;
using UnityEngine;

[Serializable]
public class StartInstructionScript : MonoBehaviour
{
	public GameObject[] InstructionStepObjs;
	public bool playedBefore;
	private int currentInstruction;
	public GameObject InstructionParent;
	private GameControllerScript gameController;

	public virtual void Start()
	{
		gameController = GameObject.Find("GameController").GetComponent<GameControllerScript>();
		HideAllInstructions();
		// Any positive stored value counts as played. The flag is set to 1 right away, so the
		// tutorial appears only once even if it is left unfinished.
		playedBefore = PlayerPrefs.GetInt("PlayedBefore") > 0;
		if (!playedBefore)
		{
			Debug.Log("first time playing");
			gameController.PauseGame(true);
			PlayerPrefs.SetInt("PlayedBefore", 1);
			InstructionParent.SetActive(true);
			InstructionStepObjs[0].SetActive(true);
		}
	}

	public virtual void HideAllInstructions()
	{
		foreach (GameObject instructionObj in InstructionStepObjs)
		{
			Debug.Log("hiding obj " + instructionObj.name);
			instructionObj.SetActive(false);
		}
	}

	public virtual void NextInstruction()
	{
		HideAllInstructions();
		currentInstruction++;
		Debug.Log("currentInstruction = " + currentInstruction + ". length = " + InstructionStepObjs.Length);
		// With three steps, the third call moves the index to 3 and ends the tutorial.
		if (currentInstruction >= InstructionStepObjs.Length)
		{
			Debug.Log("finish instructions");
			InstructionParent.SetActive(false);
			gameController.PauseGame(false);
		}
		else
		{
			Debug.Log("show next slide");
			InstructionStepObjs[currentInstruction].SetActive(true);
		}
	}
}
