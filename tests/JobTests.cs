/*
 * Drives whole scenes through the shared Play helpers and checks what a player would see: texts,
 * counts of spawned objects, printed sounds, addresses and scene loads, saved values and physics
 * state. Each test starts with an empty save and zero points, so its expected numbers come from
 * its own steps.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of shared/JOBS.md, in its order.
public class JobTests : Play
{
	[Fact]
	public void TitleTypesItselfWithAClickPerLetter()
	{
		Scenes.Start("Intro");
		// Only the first letter shows at load; four seconds later all 17 characters, spaces
		// included, have appeared, with one click each.
		Assert.Equal("E", Text("Title"));
		Engine.Play(4);
		Assert.Equal("ESCAPE THE SECTOR", Text("Title"));
		Assert.Equal(17, Printed("playing sound typeClick"));
	}

	[Fact]
	public void BlinkingTogglesAlphaUntilStoppedAtFullAlpha()
	{
		Level();
		CanvasGroup canvasGroup = Find("TimerText").GetComponent<CanvasGroup>();
		Send("TimerText", "StartBlinking");
		// Four samples a tenth of a second apart must catch both 0 and 1, so blinking flips the
		// alpha between them.
		float[] alphas = Enumerable.Range(0, 4).Select(tick => { Engine.Play(0.1f); return canvasGroup.alpha; }).ToArray();
		Assert.Contains(0f, alphas);
		Assert.Contains(1f, alphas);
		Send("TimerText", "StopBlinking");
		Engine.Play(0.5f);
		Assert.Equal(1, canvasGroup.alpha);
	}

	[Fact]
	public void MenuLinksOpenTheirAddresses()
	{
		Scenes.Start("Intro");
		foreach (string link in new[] { "twitter", "website", "newsletter", "rate", "assets", "music" })
			Send("Links", link + "BtnAction");
		Assert.Equal(1, Printed("opening http://www.twitter.com/examplestudio"));
		Assert.Equal(1, Printed("opening http://www.newgrounds.com/audio/listen/522212"));
	}

	[Fact]
	public void FrameRateIsShownEveryHalfSecond()
	{
		Level();
		// The placeholder text stays until the first half-second sample; a fixed step of 0.02 s
		// gives 1 / 0.02 = 50.00.
		Assert.Equal("hello", Text("FPSText"));
		Engine.Play(0.5f);
		Assert.Equal("50.00", Text("FPSText"));
	}

	[Fact]
	public void ChosenLevelLoadsThroughShipSelectWithOneKeptController()
	{
		Scenes.Start("Intro");
		Send("PointsController", "IncreasePoints");
		Send("LevelsController", "SelectLevel", 3);
		// Choosing a level opens ship select first, not the level itself.
		Assert.Equal(1, Printed("loading scene playerSelect"));
		Send("PlayerSelect", "ConfirmButtonPressed");
		Assert.NotNull(Find("LoadingDialog"));
		Engine.Play(0.3f);
		Assert.Equal(1, Printed("loading scene Level3"));
		// Only one LevelsController may exist after the load, and the earlier 10 points remain.
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(LevelsController)));
		Assert.Null(Find("LoadingDialog"));
		Assert.Equal("10", Text("PointsText"));
		Send("LevelsController", "LoadNextLevel");
		Engine.Play(0.3f);
		Assert.Equal(1, Printed("loading scene Level4"));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void LevelButtonShowsTheSavedStars(int stars)
	{
		// The save is written before the scene starts, and the theory checks every count from 0 to
		// 3.
		PlayerPrefs.SetInt("Level2StarsCollected", stars);
		Scenes.Start("Intro");
		MenuButtonProgress button = Find("LevelButton2").GetComponent<MenuButtonProgress>();
		Assert.Equal(stars, new[] { button.Star1, button.Star2, button.Star3 }.Count(star => star.activeSelf));
	}

	[Fact]
	public void ShipShootsRestartsExplodesAndLeavesInSparks()
	{
		Level();
		Hold("space", 0.5f);
		// Half a second of held fire yields two bullets, not one a frame, and they appear at
		// FireFrom.
		Assert.Equal(2, Count("Bullet(Clone)"));
		Assert.Equal(Find("FireFrom").transform.position, Find("Bullet(Clone)").transform.position);
		Engine.Play(0.4f);
		Hold("e", 0.02f);
		Assert.Equal(3, Count("Bullet(Clone)"));
		Hold("left", 0.2f);
		// Restart returns the ship to StartLocation and clears the speed built up by steering.
		Hold("r", 0.02f);
		Assert.Equal(Find("StartLocation").transform.position, Find("Player").transform.position);
		Assert.Equal(Vector3.zero, Find("Player").GetComponent<Rigidbody>().velocity);
		Send("Player", "PlayerDie");
		Assert.NotNull(Find("PlayerExplosions(Clone)"));
		Assert.Null(Find("Vfx"));
		Send("Player", "HideVFX");
		Assert.NotNull(Find("ExitSparks(Clone)"));
		Engine.Play(1);
		Assert.Null(Find("ExitSparks(Clone)"));
	}

	[Fact]
	public void ShipSteersWithKeysAndTouches()
	{
		Level();
		Rigidbody body = Find("Player").GetComponent<Rigidbody>();
		Hold("left", 0.1f);
		Assert.True(body.angularVelocity.y < 0);
		Assert.NotEqual(Vector3.zero, body.velocity);
		Assert.Equal(100, Find("ThrustL").GetComponent<ParticleSystem>().emissionRate);
		Assert.Equal(0, Find("ThrustR").GetComponent<ParticleSystem>().emissionRate);
		// The key is already released; a touch at x = 600 of 800 turns the ship the other way with
		// the thrusters swapped.
		Input.touches = new[] { new Touch { position = new Vector2(Screen.width * 0.75f, 0) } };
		Engine.Play(0.2f);
		Assert.True(body.angularVelocity.y > 0);
		Assert.Equal(0, Find("ThrustL").GetComponent<ParticleSystem>().emissionRate);
		Assert.Equal(100, Find("ThrustR").GetComponent<ParticleSystem>().emissionRate);
	}

	[Fact]
	public void ShipSelectBuysWithEnoughPointsAndPlaysTheChosenLevel()
	{
		// 3000 points cover the 2500 price, leaving 3000 - 2500 = 500 saved and shown.
		PlayerPrefs.SetInt("Points", 3000);
		Scenes.Start("playerSelect");
		Send("PlayerSelect", "NextCharacter");
		Assert.Equal("Pike-class skimmer", Text("TitleText"));
		Assert.Equal("2500", Text("PriceText"));
		Assert.True(Find("BuyBtn").GetComponent<Button>().interactable);
		Assert.False(Find("PlayBtn").GetComponent<Button>().interactable);
		Send("PlayerSelect", "BuyCharacter");
		Assert.Equal(1, PlayerPrefs.GetInt("ShipPikeUnlocked"));
		Assert.Equal(500, PlayerPrefs.GetInt("Points"));
		Assert.Equal("500", Text("PointsText"));
		Assert.NotNull(Find("BoughtText"));
		Assert.True(Find("PlayBtn").GetComponent<Button>().interactable);
		Send("PlayerSelect", "ConfirmButtonPressed");
		Engine.Play(0.3f);
		Assert.Equal(1, Printed("loading scene Level1"));
	}

	[Fact]
	public void PointsLoadFromTheSaveGrowByTenAndOutliveSceneLoads()
	{
		// The shown points rise from 100 to 110 while the save stays at 100; the 110 survives the
		// scene change.
		PlayerPrefs.SetInt("Points", 100);
		Scenes.Start("Intro");
		Assert.Equal("100", Text("PointsText"));
		Send("PointsController", "IncreasePoints");
		Assert.Equal("110", Text("PointsText"));
		Assert.Equal(100, PlayerPrefs.GetInt("Points"));
		Send("LevelsController", "SelectLevel", 1);
		Engine.Frame();
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(PointsController)));
		Assert.Equal("110", Text("PointsText"));
	}

	[Fact]
	public void EscapeSavesThePointsAndReturnsToIntro()
	{
		Level();
		Send("PointsController", "IncreasePoints");
		// Escape writes the 10 in-memory points to the save, and Intro with its title is there a
		// frame later.
		Hold("escape", 0.02f);
		Assert.Equal(10, PlayerPrefs.GetInt("Points"));
		Engine.Frame();
		Assert.NotNull(Find("Title"));
	}

	[Fact]
	public void SpecialEffectStartsAndFadesBeforeHiding()
	{
		Level();
		Assert.Null(Find("SpecialStatusParticles(Clone)"));
		Send("Player", "StartSpecialEffect");
		ParticleSystem particles = Find("SpecialStatusParticles(Clone)").GetComponent<ParticleSystem>();
		// Stopping sets emission to 0 but keeps the particles until they are hidden after two
		// seconds; restarting sets the kept component back to 50.
		Send("Player", "StopSpecialEffect");
		Assert.Equal(0, particles.emissionRate);
		Assert.NotNull(Find("SpecialStatusParticles(Clone)"));
		Engine.Play(2);
		Assert.Null(Find("SpecialStatusParticles(Clone)"));
		Send("Player", "StartSpecialEffect");
		Assert.Equal(50, particles.emissionRate);
	}

	[Fact]
	public void ObjectsSpinEveryFrameAndUIEveryHalfSecond()
	{
		Scenes.Start("Intro");
		Rigidbody2D spinner = Find("Spinner").GetComponent<Rigidbody2D>();
		Assert.Equal(15, spinner.rotation);
		Engine.Play(0.5f);
		Assert.Equal(30, spinner.rotation);
		Level();
		// After one second the pickup has turned a further 90 degrees about y; y and w are
		// compared to 3 places because per-frame errors add up.
		Quaternion expected = Find("Pickup").transform.rotation * Quaternion.Euler(0, 90, 0);
		Engine.Play(1);
		Assert.Equal(expected.y, Find("Pickup").transform.rotation.y, 3);
		Assert.Equal(expected.w, Find("Pickup").transform.rotation.w, 3);
	}

	[Fact]
	public void FirstPlayPausesForTheSlidesOneByOne()
	{
		Scenes.Start("Level1");
		// With no PlayedBefore saved, the level opens paused on the first slide, and the timer
		// stays at 01:00.
		Assert.True(GameControllerScript.isPaused);
		Assert.NotNull(Find("Slide1"));
		Engine.Play(1);
		Assert.Equal("01:00", Text("TimerText"));
		Send("GameController", "NextInstruction");
		Assert.Null(Find("Slide1"));
		Assert.NotNull(Find("Slide2"));
		// The third press passes the last slide, which removes the instructions, unpauses and
		// records PlayedBefore.
		Send("GameController", "NextInstruction");
		Send("GameController", "NextInstruction");
		Assert.Null(Find("Instructions"));
		Assert.False(GameControllerScript.isPaused);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayedBefore"));
		Engine.Play(1);
		Assert.Equal("00:58", Text("TimerText"));
	}

	[Fact]
	public void TimerCountsDownWarnsInTheLastSecondsAndFailsTheLevel()
	{
		Level();
		Engine.Play(2);
		Assert.Equal("00:58", Text("TimerText"));
		// One frame of t is followed by the blinking message, an enabled camera animator and a
		// camera moved off (0, 100, 0).
		Hold("t", 0.02f);
		Engine.Play(0.5f);
		Assert.Equal(1, Printed("start blinking"));
		Assert.True(Find("MainCamera").GetComponent<Animator>().enabled);
		Assert.NotEqual(new Vector3(0, 100, 0), Find("MainCamera").transform.position);
		Engine.Play(2);
		Assert.Equal(new Vector3(0, 100, 0), Find("MainCamera").transform.position);
		Engine.Play(9);
		Assert.Equal(1, Printed("timer out, stopping"));
		Assert.Equal(2, Printed("loading scene Level1"));
	}
}
