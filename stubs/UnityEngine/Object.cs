// Stands in for the Unity engine (which cannot run here): objects, components and behaviours.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static Object Instantiate (Object original)
		{
			// Only a GameObject can be cloned here, because any other Object fails the cast,
			// whereas Unity also clones components and assets.
			return Player.Clone ((GameObject)original);
		}

		public static void Destroy (Object obj, float t = 0)
		{
			Player.destroys.Add (new Player.Call (obj, null, Time.time + t));
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}

		// As in Unity, a destroyed object equals null.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string is taken as a tag here; Unity rejects a tag that is not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		internal bool active = true, inScene = true, kept;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Player.objects.Add (this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public bool activeSelf { get { return active; } }

		// A prefab is never active; an inactive parent hides its children.
		public bool activeInHierarchy {
			get { return active && inScene && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
			if (value)
				Player.Wake (transform);
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)Add (new T ());
		}

		internal Component Add (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour)
				Player.behaviours.Add ((MonoBehaviour)c);
			return c;
		}

		public void SendMessage (string methodName, object value = null)
		{
			if (activeInHierarchy)
				foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
					Player.Send (b, methodName, value);
		}

		public static GameObject Find (string name)
		{
			return Player.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Player.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera> (); } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				if ((object)parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if ((object)value != null)
					value.children.Add (this);
			}
		}

		// Parents are never rotated or scaled here, so a child only adds its offset.
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation { get { return localRotation; } }

		public void Rotate (float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler (x, y, z);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, started;

		public void Invoke (string methodName, float time)
		{
			Player.invokes.Add (new Player.Call (this, methodName, Time.time + time));
		}

		/// <summary>
		/// This returns nothing here, whereas Unity's StartCoroutine returns the Coroutine it
		/// started.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Player.Run (this, null, routine);
		}

		public void StartCoroutine (string methodName)
		{
			Player.Run (this, methodName, (IEnumerator)Player.Method (GetType (), methodName).Invoke (this, null));
		}

		public void StopCoroutine (string methodName)
		{
			Player.routines.RemoveAll (r => r.owner == this && r.name == methodName);
		}
	}
}
