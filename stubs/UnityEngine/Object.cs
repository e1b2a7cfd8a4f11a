// Stand-in for Unity 4's engine (UnityEngine): objects, components and their messages, with only
// the members that the game, the example and the tests call. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		// Takes a GameObject and its children out of the scene, now or after t seconds of scaled time.
		public static void Destroy(Object obj, float t)
		{
			// Only a GameObject can be destroyed: a component throws InvalidCastException here,
			// where Unity removes just that component. With no delay the object goes at once,
			// where Unity waits for the end of the frame.
			GameObject go = (GameObject)obj;
			if (t > 0) {
				EngineHost.After(t, null, null, () => Destroy(go));
				return;
			}
			if (!go)
				return;
			foreach (GameObject child in EngineHost.objects.Where(o => o.transform.parent == go.transform).ToList())
				Destroy(child);
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			EngineHost.objects.Remove(go);
		}

		// A copy of the GameObject with its components' fields; fields that point into the original
		// point into the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name + "(Clone)");
			copy.tag = from.tag;
			copy.components.Clear();
			foreach (Component c in from.components) {
				// A shallow copy, apart from the remapping below: arrays and other references stay
				// shared with the original, and children are not copied. Unity copies the
				// serialized fields and the whole hierarchy.
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				k.awoken = k.started = false;
				copy.components.Add(k);
			}
			// The rotation argument is not used.
			copy.transform.position = position;
			foreach (Component k in copy.components)
				for (Type type = k.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(k);
						if (value == from)
							f.SetValue(k, copy);
						else if (value is Component && ((Component)value).gameObject == from)
							f.SetValue(k, copy.components[from.components.IndexOf((Component)value)]);
					}
			copy.SetActive(from.activeSelf);
			foreach (Component k in copy.components)
				EngineHost.Wake(k);
			return copy;
		}

		// Keeps the object, with its children, when another scene loads.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			EngineHost.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			// Only sets the flag: no OnEnable or OnDisable is sent, and a first Awake waits for
			// the next Frame, where Unity sends it on activation.
			active = value;
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			if (!EngineHost.building)
				EngineHost.Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		// Calls the method of that name, private too, on every component.
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToList())
				received |= EngineHost.Send(c, methodName, value);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return EngineHost.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return EngineHost.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineHost.After(time, this, methodName, () => {
				InvokeRepeating(methodName, repeatRate, repeatRate);
				EngineHost.Send(this, methodName, null);
			});
		}

		public void CancelInvoke(string methodName)
		{
			EngineHost.timers.RemoveAll(t => t.owner == this && t.invoke == methodName);
		}

		// Runs the routine up to its first yield now, and on from each yield when its wait is over.
		public void StartCoroutine(IEnumerator routine)
		{
			EngineHost.Step(this, routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
		Vector3 forwardDirection = new Vector3(0, 0, 1);

		public Vector3 forward { get { return forwardDirection; } set { forwardDirection = value.normalized; } }
	}
}
