// Stand-in for the Unity engine (not the engine itself): objects, components and transforms of the
// scene that Host runs, with only the members that the game scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		// A destroyed object compares equal to null, as the scripts' singleton checks expect.
		public static bool operator == (Object a, Object b)
		{
			if ((object)b == null) return (object)a == null || a.destroyed;
			if ((object)a == null) return b.destroyed;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public override bool Equals (object other) { return ReferenceEquals (this, other); }

		public override int GetHashCode () { return base.GetHashCode (); }

		public static void Destroy (Object obj, float t = 0)
		{
			Host.destroys.Add ((obj, Host.now + t));
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in original.components.Skip (1)) {
				Component clone = (Component)Activator.CreateInstance (component.GetType ());
				for (Type type = component.GetType (); type != typeof (Component); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
						field.SetValue (clone, field.GetValue (component));
				copy.Add (clone);
			}
			return copy;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).keepOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool keepOnLoad;

		public GameObject (string name)
		{
			this.name = name;
			transform = Add (new Transform ());
			Host.objects.Add (this);
		}

		internal T Add<T> (T component) where T : Component
		{
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return Add (new T ());
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Itself first, then its parents.
		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T> ();
				if (found != null) return found;
			}
			return default (T);
		}

		public bool CompareTag (string tag) { return this.tag == tag; }

		public void SetActive (bool value) { active = value; }

		// Both finds see active objects only.
		public static GameObject Find (string name)
		{
			return Host.objects.FirstOrDefault (o => o.active && o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Host.objects.Where (o => o.active && o.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal bool awoken, started;

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		public bool CompareTag (string tag) { return gameObject.CompareTag (tag); }
	}

	public class MonoBehaviour : Component
	{
		public void Invoke (string methodName, float time)
		{
			Host.invokes.Add ((this, methodName, Host.now + time));
		}
	}

	// World position and rotation; parent serves only GetComponentInParent.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Vector3 localEulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint (Vector3 point) { return position + rotation * point; }

		public void Rotate (float x, float y, float z) { rotation = rotation * Quaternion.Euler (x, y, z); }

		public void Rotate (Vector3 eulers) { Rotate (eulers.x, eulers.y, eulers.z); }
	}
}
