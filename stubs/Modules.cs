// Stands in for the Unity engine's maths, physics, particles, animation, sound, UI, input, saved settings, resources and
// scene loading: it is not Unity. Nothing is rendered or heard; a sound, an opened address or a scene load is printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);

		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// Unity's order: z degrees about the z axis, then x about the x axis, then y about the y axis.
		public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);

		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		private static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float half = angle * MathF.PI / 360;
			return new Quaternion(axis.x * MathF.Sin(half), axis.y * MathF.Sin(half), axis.z * MathF.Sin(half), MathF.Cos(half));
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(turned.x, turned.y, turned.z);
		}

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2}, {3:F2})", x, y, z, w);
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;

		// A force or torque is given over one frame to a body of mass 1.
		public void AddTorque(float x, float y, float z)
		{
			angularVelocity = angularVelocity + new Vector3(x, y, z) * Time.deltaTime;
		}

		public void AddRelativeForce(Vector3 force)
		{
			velocity = velocity + transform.rotation * force * Time.deltaTime;
		}

		// Called each frame after the scripts' FixedUpdate: moves the body by its velocity, turns it by its angular velocity (radians a second).
		internal void FixedUpdate()
		{
			transform.position = transform.position + velocity * Time.deltaTime;
			transform.rotation = Quaternion.Euler(angularVelocity * (Time.deltaTime * 180 / MathF.PI)) * transform.rotation;
		}
	}

	public class Rigidbody2D : Component
	{
		public float rotation;
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
	}

	public class Animator : Behaviour
	{
		public float speed = 1;

		public void Play(int stateNameHash)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("playing sound " + clip.name);
		}
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public enum KeyCode { E, Escape }

	public struct Touch
	{
		public Vector2 position;
	}

	// The host holds keys (Unity's key names) and touches; GetKeyDown is true on the frame a key goes down.
	public static class Input
	{
		public static HashSet<string> held = new HashSet<string>();
		internal static HashSet<string> heldBefore = new HashSet<string>();
		public static Touch[] touches = new Touch[0];

		public static int touchCount => touches.Length;

		public static bool GetKey(string name) => held.Contains(name);

		public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLowerInvariant());

		public static bool GetKeyDown(KeyCode key) => GetKey(key) && !heldBefore.Contains(key.ToString().ToLowerInvariant());
	}

	public static class Screen
	{
		public static int width = 800;
	}

	// Kept in a file in the working directory, so that a later run reads what an earlier one saved.
	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";
		private static Dictionary<string, int> values;

		private static Dictionary<string, int> Values => values ??= File.Exists(file) ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new Dictionary<string, int>();

		public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(file, Values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll()
		{
			Values.Clear();
			File.Delete(file);
		}
	}

	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance) => Engine.prefabs.GetValueOrDefault(path);
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Console.WriteLine("opening " + url);
		}

		public static void LoadLevel(string name)
		{
			SceneManagement.SceneManager.LoadScene(name);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// The scene is built by the host at the end of the frame, after every object that DontDestroyOnLoad does not keep is destroyed.
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.nextScene = sceneName;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
