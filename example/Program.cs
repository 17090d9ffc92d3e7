// Starts the game: loads the scene named (Intro when none is), then plays the commands typed on standard input, one a line.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Each line splits on spaces into a command and its arguments. key and touch set input only for
// the frames they play and then restore it. send calls a method by name and plays one frame, and
// show prints every active object. The culture is fixed so that float.Parse reads a point as the
// decimal mark on any machine.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Start(args.Length > 0 ? args[0] : "Intro");
for (string line; (line = Console.ReadLine()) != null; )
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string command = words.Length > 0 ? words[0] : "";
	try
	{
		// The third word is a duration except for send, where it is the method name; without it
		// one frame's deltaTime is played, so "key space 0.5" holds space for 0.5 seconds and "key
		// space" holds it for one frame.
		float seconds = words.Length > 2 && command != "send" ? float.Parse(words[2]) : Time.deltaTime;
		if (command == "wait" && words.Length == 2)
			Engine.Play(float.Parse(words[1]));
		else if (command == "key" && words.Length <= 3 && words.Length > 1)
		{
			Input.held.Add(words[1]);
			Engine.Play(seconds);
			Input.held.Remove(words[1]);
		}
		else if (command == "touch" && words.Length <= 3 && words.Length > 1)
		{
			Input.touches = new[] { new Touch { position = new Vector2(float.Parse(words[1]), 0) } };
			Engine.Play(seconds);
			Input.touches = new Touch[0];
		}
		else if (command == "send" && words.Length <= 4 && words.Length > 2)
		{
			GameObject target = GameObject.Find(words[1]);
			if (!target)
				Console.WriteLine("no active object " + words[1]);
			else
				target.SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null);
			// A frame is played even when no object is found, so that a scene load the message
			// asked for is built before the next command.
			Engine.Frame();
		}
		else if (command == "show" && words.Length == 1)
			foreach (GameObject shown in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
			{
				string state = shown.name + " at " + shown.transform.position + " rotation " + shown.transform.rotation;
				foreach (Component part in shown.GetComponents<Component>())
					state += part switch
					{
						Text text => " text \"" + text.text + "\"",
						CanvasGroup canvasGroup => " alpha " + canvasGroup.alpha,
						Button button => " interactable " + button.interactable,
						ParticleSystem particles => " emissionRate " + particles.emissionRate,
						Rigidbody body => " velocity " + body.velocity + " angularVelocity " + body.angularVelocity,
						Rigidbody2D body2D => " rotation2D " + body2D.rotation,
						Animator animator => " animator " + (animator.enabled ? "on" : "off"),
						_ => ""
					};
				Console.WriteLine(state);
			}
		else
			throw new FormatException();
	}
	catch (FormatException)
	{
		// Reached on an unknown command or a wrong word count, and when float.Parse or int.Parse
		// meets a word that is not a number.
		Console.WriteLine("usage: wait SECONDS | key NAME [SECONDS] | touch X [SECONDS] | send OBJECT METHOD [INT] | show");
	}
	catch (Exception exception)
	{
		// Any other exception, such as one a script throws during the played frames, is printed
		// and the loop goes on.
		Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
	}
}
