/*
 * Runs the ship selection screen. Start builds an unlocked flag per ship from PlayerPrefs, then
 * ShowSelectedCharacter updates the model, title, price and the buy and play buttons for the
 * current index. NextCharacter and PrevCharacter wrap the index around the ship models.
 * BuyCharacter spends points through PointsController and saves the unlock. The chosen index and
 * name are static, so they persist across scene loads, and ConfirmButtonPressed starts the current
 * level through LevelsController.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PlayerSelectController : MonoBehaviour
{
	private LevelsController LevelsController;

	private PointsController PointsController;
	[NonSerialized]
	public static int currentCharacterNum;
	[NonSerialized]
	public static string currentCharacterName;
	[NonSerialized]
	public static string[] characters = new string[] { "ShipFalko", "ShipPike", "ShipWicker", "ShipMithrim", "ShipGanymede", "ShipTitus" };
	public System.Collections.Generic.List<bool> characterUnlockedStatus = new System.Collections.Generic.List<bool>();
	private string[] characterTitles = new string[] { "Falko-class frigate", "Pike-class skimmer", "Wicker-class skimmer", "Mithrim-class cruiser", "Ganymede-class cruiser", "Titus-class cruiser" };
	/// <summary>
	/// Prices are in points and indexed like characters. The first ship costs nothing.
	/// </summary>
	private int[] characterPrices = new int[] { 0, 2500, 2500, 3500, 4500, 4500 };
	public GameObject[] characterObjs;
	public GameObject TitleText;
	public GameObject PriceText;
	public GameObject PriceTextIcon;
	public GameObject BuyBtn;
	public GameObject BoughtText;
	public GameObject PlayBtn;

	public virtual void Start()
	{
		LevelsController = GameObject.Find("LevelsController").GetComponent<LevelsController>();
		PointsController = GameObject.Find("PointsController").GetComponent<PointsController>();
		BoughtText.SetActive(false);
		LevelsController.HideLoadingDialog();
		Debug.Log("character2 = " + characters[2]);
		for (int i = 0; i < characters.Length; i++)
		{
			Debug.Log("the character" + i + " = " + characters[i]);
			// Only a stored 1 counts as unlocked. A missing key reads as 0.
			if (PlayerPrefs.GetInt(characters[i] + "Unlocked") == 1)
			{
				characterUnlockedStatus.Add(true);
			}
			else
			{
				characterUnlockedStatus.Add(false);
			}
		}
		// The first ship is forced to unlocked after loading, whatever PlayerPrefs holds.
		characterUnlockedStatus[0] = true;
		ShowSelectedCharacter(currentCharacterNum);
	}

	public virtual void ConfirmButtonPressed()
	{
		Debug.Log("start the game");
		StartCoroutine(LevelsController.LoadLevel(LevelsController.currentLevel));
	}

	public virtual void ShowSelectedCharacter(int selectedCharacterNum)
	{
		for (int i = 0; i < characterObjs.Length; i++)
		{
			characterObjs[i].SetActive(false);
		}
		characterObjs[selectedCharacterNum].SetActive(true);
		TitleText.GetComponent<Text>().text = characterTitles[selectedCharacterNum];
		PriceText.GetComponent<Text>().text = Convert.ToString(characterPrices[selectedCharacterNum]);
		currentCharacterName = characters[selectedCharacterNum];
		Debug.Log("price = " + characterPrices[selectedCharacterNum] + " points = " + PointsController.points);
		Button btn = BuyBtn.GetComponent<Button>();
		// The buy button is enabled when points cover the price. With 3000 points, a 2500 ship can
		// be bought but a 3500 one cannot.
		if (PointsController.points >= characterPrices[selectedCharacterNum])
		{
			btn.interactable = true;
		}
		else
		{
			btn.interactable = false;
			Debug.Log("interactable!");
		}
		Debug.Log("showing character " + selectedCharacterNum);
		// An unlocked ship hides the price and buy button and enables Play. A locked ship shows
		// them and disables Play.
		if (characterUnlockedStatus[selectedCharacterNum])
		{
			BuyBtn.SetActive(false);
			PriceText.SetActive(false);
			PriceTextIcon.SetActive(false);
			BoughtText.SetActive(true);
			PlayBtn.GetComponent<Button>().interactable = true;
		}
		else
		{
			BuyBtn.SetActive(true);
			PriceText.SetActive(true);
			PriceTextIcon.SetActive(true);
			BoughtText.SetActive(false);
			PlayBtn.GetComponent<Button>().interactable = false;
		}
	}

	public virtual void NextCharacter()
	{
		Debug.Log("next character");
		currentCharacterNum++;
		// The index wraps past the last model back to 0, so with six models, index 5 goes to 0.
		if (currentCharacterNum >= characterObjs.Length)
		{
			currentCharacterNum = 0;
		}
		ShowSelectedCharacter(currentCharacterNum);
	}

	public virtual void PrevCharacter()
	{
		Debug.Log("prev character");
		currentCharacterNum--;
		if (currentCharacterNum < 0)
		{
			currentCharacterNum = characterObjs.Length - 1;
		}
		ShowSelectedCharacter(currentCharacterNum);
	}

	/// <summary>
	/// Checks the price against points again before spending. On success it saves the unlock,
	/// updates the in-memory flag, then deducts and saves points through PointsController. Finally
	/// it switches the panel to the bought state.
	/// </summary>
	public virtual void BuyCharacter()
	{
		int characterPrice = characterPrices[currentCharacterNum];
		if (PointsController.points >= characterPrice)
		{
			Debug.Log("we have bought a character for " + characterPrice);
			PlayerPrefs.SetInt(characters[currentCharacterNum] + "Unlocked", 1);
			characterUnlockedStatus[currentCharacterNum] = true;
			PointsController.RemovePoints(characterPrice);
			PriceText.SetActive(false);
			PriceTextIcon.SetActive(false);
			BuyBtn.SetActive(false);
			BoughtText.SetActive(true);
			PlayBtn.GetComponent<Button>().interactable = true;
		}
	}
}
