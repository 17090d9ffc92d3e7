// Stands in for the Unity engine, which is not on these machines: it is not Unity. It holds only the members that the
// scripts and the example call, each doing the plain thing. Engine is the host's handle: it plays frames and builds scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<(Object target, float time)> timedDestroys = new List<(Object, float)>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static string nextScene;
		private static int frameCount;
		public static Action<string> buildScene;

		public static void AddPrefab(string path, GameObject prefab)
		{
			objects.Remove(prefab);
			prefabs[path] = prefab;
		}

		public static void Frame()
		{
			frameCount++;
			// Time advances by deltaTime each frame and ignores Time.timeScale, unlike Unity,
			// where scaled time stops advancing when timeScale is 0.
			Time.time = frameCount * Time.deltaTime;
			if (nextScene != null)
			{
				string scene = nextScene;
				nextScene = null;
				foreach (GameObject gameObject in objects.ToArray())
					if (gameObject.transform.parent == null && !gameObject.kept)
						Object.Destroy(gameObject);
				Console.WriteLine("loading scene " + scene);
				buildScene(scene);
			}
			// Start, FixedUpdate and Update each run once a frame here, in that order, unlike
			// Unity, which runs FixedUpdate on its own fixed step, zero or more times a frame.
			foreach (string message in new[] { "Start", "FixedUpdate", "Update" })
				foreach (GameObject gameObject in objects.ToArray())
					foreach (Component component in gameObject.components.ToArray())
						if (!component.destroyed && gameObject.activeInHierarchy && (component as Behaviour)?.enabled != false && (message == "Start") != component.started)
						{
							component.started = true;
							component.Call(message, new object[0]);
						}
			foreach (Coroutine coroutine in coroutines.ToArray())
				if (coroutine.done || !coroutine.owner)
					coroutines.Remove(coroutine);
				else if (coroutine.waitingFor is Coroutine other ? other.done : Time.time >= coroutine.wakeTime - 0.0001f)
					coroutine.Step();
			foreach ((Object target, float time) destroy in timedDestroys.ToArray())
				if (Time.time >= destroy.time - 0.0001f)
				{
					timedDestroys.Remove(destroy);
					Object.Destroy(destroy.target);
				}
			Input.heldBefore = new HashSet<string>(Input.held);
		}

		public static void Play(float seconds)
		{
			for (float end = Time.time + seconds; Time.time < end - 0.0001f; )
				Frame();
		}

		public static void Reset()
		{
			foreach (GameObject gameObject in objects.ToArray())
				Object.Destroy(gameObject);
			coroutines.Clear();
			timedDestroys.Clear();
			nextScene = null;
			Input.held.Clear();
			Input.touches = new Touch[0];
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The original is cast to GameObject, so passing a component throws here, unlike
			// Unity, which clones the component's GameObject and returns the copied component.
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			if (clone.activeInHierarchy)
				clone.Awaken();
			return clone;
		}

		public static void Destroy(Object obj)
		{
			// Destruction happens at once here, unlike Unity, which delays it until after the
			// current Update loop.
			obj.destroyed = true;
			if (obj is Component component)
				component.gameObject.components.Remove(component);
			if (obj is GameObject gameObject)
			{
				Engine.objects.Remove(gameObject);
				gameObject.transform.parentTransform?.children.Remove(gameObject.transform);
				foreach (Component part in gameObject.components)
					part.destroyed = true;
				foreach (Transform child in gameObject.transform.children.ToArray())
					Destroy(child.gameObject);
			}
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.timedDestroys.Add((obj, Time.time + t));
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.Prepend<Object>(o)).Where(type.IsInstanceOfType).ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		private bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = new Transform { gameObject = this };
			components.Add(transform);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy)
				component.Awaken();
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public void SetActive(bool value)
		{
			active = value;
			if (activeInHierarchy)
				Awaken();
		}

		internal void Awaken()
		{
			foreach (Component component in components.ToArray())
				component.Awaken();
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeInHierarchy)
					child.gameObject.Awaken();
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject clone = new GameObject(name);
			clone.active = active;
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			foreach (Component component in components)
				if (!(component is Transform))
					clone.components.Add(component.CloneTo(clone));
			foreach (Transform child in transform.children)
				child.gameObject.Clone(clone.transform);
			return clone;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
				received |= component.Call(methodName, value == null ? new object[0] : new[] { value });
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken;
		internal bool started;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal void Awaken()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake", new object[0]);
			}
		}

		internal Component CloneTo(GameObject clone)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = clone;
			copy.awoken = copy.started = false;
			return copy;
		}

		internal bool Call(string methodName, object[] args)
		{
			MethodInfo method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			if (method == null)
				return false;
			if (method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
				((MonoBehaviour)this).StartCoroutine(routine);
			return true;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StartCoroutine(Repeat(methodName, time, repeatRate)).invokedMethod = methodName;
		}

		private IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Call(methodName, new object[0]);
				yield return new WaitForSeconds(repeatRate);
			}
		}

		public void CancelInvoke(string methodName)
		{
			Engine.coroutines.RemoveAll(c => c.owner == this && c.invokedMethod == methodName);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string invokedMethod;
		internal object waitingFor;
		internal float wakeTime;
		internal bool done;

		internal void Step()
		{
			done = !routine.MoveNext();
			waitingFor = routine.Current;
			wakeTime = Time.time + (waitingFor is WaitForSeconds wait ? wait.seconds : Time.deltaTime);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(xAngle, yAngle, zAngle) : Quaternion.Euler(xAngle, yAngle, zAngle) * rotation;
		}
	}
}
