// Stand-in for Unity's scene objects (UnityEngine.dll): objects, components, transforms and the
// few components that the game looks up. Only the members that src/, example/ and tests/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Clones a GameObject with its components' field values and its children.
		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be cloned in this stub. Unity also clones a component together
			// with its object, whereas this cast throws.
			return (T)(Object)Clone((GameObject)(Object)original);
		}

		static GameObject Clone(GameObject original)
		{
			var copy = new GameObject(original.name + "(Clone)");
			copy.active = original.active;
			copy.tag = original.tag;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			foreach (var c in original.components.Where(c => !(c is Transform)))
			{
				// This is a shallow copy: fields that point at the original's objects keep
				// pointing there. Unity instead remaps references inside the cloned hierarchy to
				// the copies.
				var k = (Component)c.MemberwiseClone();
				if (k is MonoBehaviour) ((MonoBehaviour)k).started = false;
				copy.Attach(k);
			}
			foreach (var child in original.transform.children.ToList())
				Clone(child.gameObject).transform.parent = copy.transform;
			return copy;
		}

		// Takes a GameObject and its children out of the scene at once.
		public static void Destroy(Object obj)
		{
			// A component passed here throws on this cast, while Unity's Destroy removes just that
			// component.
			var go = (GameObject)obj;
			Engine.Change(go, () => { foreach (var g in go.Tree().ToList()) { g.destroyed = true; Engine.objects.Remove(g); } });
			go.transform.parent = null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && !destroyed && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { Engine.Change(this, () => active = value); }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			return c;
		}
		internal void Attach(Component c)
		{
			c.gameObject = this;
			Engine.Change(this, () => components.Add(c));
		}

		// The loaded scene's active objects with that tag.
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// Any tag is accepted here, unlike Unity, which throws for a tag not defined in the
			// project.
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set { Engine.Change(gameObject, () => on = value); }
		}
		internal bool live { get { return on && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the named IEnumerator method, private ones too, up to its first yield.
		public void StartCoroutine(string methodName)
		{
			Engine.Step(new Engine.Routine { owner = this, it = (IEnumerator)Engine.Send(this, methodName) });
		}
	}

	public class Transform : Component
	{
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Setting the parent appends the child last.
		public Transform parent
		{
			get { return up; }
			set
			{
				if ((object)up != null) up.children.Remove(this);
				// The child keeps its localPosition, so its world position moves. Unity keeps the
				// world position when the parent is set.
				up = value;
				if ((object)up != null) up.children.Add(this);
			}
		}
		public Vector3 position
		{
			get
			{
				if ((object)up == null) return localPosition;
				Vector3 p = up.position;
				return new Vector3(p.x + localPosition.x, p.y + localPosition.y, p.z + localPosition.z);
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}

	public class BoxCollider : Behaviour { }

	// An orthographic camera that sees one unit above and below its centre, as NGUI's does.
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float unit = Screen.height / 2f;
			return new Vector3(Screen.width / 2f + (p.x - c.x) * unit, Screen.height / 2f + (p.y - c.y) * unit, p.z - c.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float unit = Screen.height / 2f;
			return new Vector3(c.x + (p.x - Screen.width / 2f) / unit, c.y + (p.y - Screen.height / 2f) / unit, c.z + p.z);
		}
	}

	// A name on a blank placeholder.
	public class Sprite : Object { }

	public class ParticleSystem : Component
	{
		public void Emit(int count) { Debug.Log(gameObject.name + ": Emit " + count); }
	}

	public class AudioSource : Behaviour
	{
		public void Play() { Debug.Log(gameObject.name + ": Play"); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}
}
