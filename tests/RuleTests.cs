/*
 * Checks the edge cases under the player-facing flows: wrap-around browsing, refused purchases,
 * level index 0, a zero save, and controls ignored while paused or dead.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests : Play
{
	[Fact]
	public void BrowsingWrapsBothWaysAndBuyingNeedsEnoughPoints()
	{
		PlayerPrefs.SetInt("ShipTitusUnlocked", 1);
		Scenes.Start("playerSelect");
		// The index starts at 0, so going back wraps to the last ship, which is playable because
		// it is saved as unlocked.
		Send("PlayerSelect", "PrevCharacter");
		Assert.Equal("Titus-class cruiser", Text("TitleText"));
		Assert.True(Find("PlayBtn").GetComponent<Button>().interactable);
		Send("PlayerSelect", "NextCharacter");
		Assert.Equal("Falko-class frigate", Text("TitleText"));
		Send("PlayerSelect", "NextCharacter");
		Assert.False(Find("BuyBtn").GetComponent<Button>().interactable);
		// With 0 points, buying changes nothing: no unlock, no spent points and no bought text.
		Send("PlayerSelect", "BuyCharacter");
		Assert.Equal(0, PlayerPrefs.GetInt("ShipPikeUnlocked"));
		Assert.Equal(0, PointsController.points);
		Assert.Null(Find("BoughtText"));
		Assert.False(Find("PlayBtn").GetComponent<Button>().interactable);
	}

	[Fact]
	public void LoadLevelZeroLoadsLevelOne()
	{
		Scenes.Start("Intro");
		Send("LevelsController", "LoadLevel", 0);
		Engine.Play(0.3f);
		Assert.Equal(1, Printed("loading scene Level1"));
		Assert.Equal(1, Find("LevelsController").GetComponent<LevelsController>().currentLevel);
	}

	[Fact]
	public void SavedPointsAreReadOnlyAboveZero()
	{
		// The save is empty, so its 0 must not replace the 30 already in memory.
		PointsController.points = 30;
		Scenes.Start("Intro");
		Assert.Equal("30", Text("PointsText"));
	}

	[Fact]
	public void NoSlidesAndNoPauseOncePlayedBefore()
	{
		Level();
		Assert.False(GameControllerScript.isPaused);
		Assert.Null(Find("Instructions"));
	}

	[Fact]
	public void ShipIgnoresControlsWhilePausedAndSteeringWhileDead()
	{
		Scenes.Start("Level1");
		Rigidbody body = Find("Player").GetComponent<Rigidbody>();
		// The first play is paused by the slides, so firing and steering have no effect until all
		// three have passed.
		Hold("space", 0.1f);
		Hold("left", 0.1f);
		Assert.Equal(0, Count("Bullet(Clone)"));
		Assert.Equal(Vector3.zero, body.velocity);
		for (int slide = 0; slide < 3; slide++)
			Send("GameController", "NextInstruction");
		Send("Player", "PlayerDie");
		Hold("left", 0.1f);
		Assert.Equal(Vector3.zero, body.velocity);
		Assert.Equal(0, Find("ThrustL").GetComponent<ParticleSystem>().emissionRate);
	}
}
