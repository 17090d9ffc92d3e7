using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as a player does; each test starts afresh, since the engine and the scripts keep static state.
public abstract class Play
{
	private StringWriter output = new StringWriter();

	protected Play()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		PointsController.points = 0;
		PlayerSelectController.currentCharacterNum = 0;
		// Invariant culture makes number text such as "50.00" use a decimal point.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Output is captured per test, so Printed counts only this test's lines.
		Console.SetOut(output);
	}

	// A level that was played before, so that no first-play slides pause it.
	protected static void Level()
	{
		PlayerPrefs.SetInt("PlayedBefore", 1);
		Scenes.Start("Level1");
	}

	/// <summary>
	/// Counts whole lines only; a line that merely contains the text does not count.
	/// </summary>
	protected int Printed(string line) => output.ToString().Split(Environment.NewLine).Count(printed => printed == line);

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static string Text(string name) => Find(name).GetComponent<Text>().text;

	protected static int Count(string name) => UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Count(found => found.name == name);

	protected static void Send(string name, string method, object value = null)
	{
		Find(name).SendMessage(method, value);
		// A frame passes so that the message's effects are visible to the next assert.
		Engine.Frame();
	}

	protected static void Hold(string key, float seconds)
	{
		// The key counts as held only for the given seconds of play.
		Input.held.Add(key);
		Engine.Play(seconds);
		Input.held.Remove(key);
	}
}
