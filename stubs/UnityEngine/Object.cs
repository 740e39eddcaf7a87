// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and behaviours.
// Destroyed objects compare equal to null, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; } = "";
		internal bool destroyed;

		public static void Destroy(Object obj) { if ((object)obj != null) EngineHost.destroyQueue.Add(obj); }

		/// <summary>
		/// A child object here marks its root as kept, whereas Unity honours this call only for
		/// root objects and warns otherwise.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.Root().keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		/// <summary>Components of the type on active objects, oldest first.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (var go in EngineHost.objects.ToArray()) {
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (var c in go.components) {
					if (c.destroyed || !type.IsInstanceOfType(c)) continue;
					found.Add(c);
				}
			}
			return found.ToArray();
		}

		public static Object Instantiate(Object original, Transform parent)
		{
			GameObject go = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = go.Clone(parent.gameObject);
			copy.name = go.name + "(Clone)";
			if (original is GameObject) return copy;
			return copy.components[go.components.IndexOf((Component)original)];
		}
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// This stub gives the bare name, unlike Unity, whose Object.ToString adds the type in
		/// brackets after the name.
		/// </summary>
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool keepOnLoad;
		internal bool awoken;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			awoken = !EngineHost.building;
			transform = new Transform();
			transform.Attach(this);
			components.Add(transform);
			EngineHost.objects.Add(this);
		}

		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelfFlag = value;
			if (value && activeInHierarchy) EngineHost.AwakeTree(this);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.Attach(this);
			components.Add(c);
			if (!EngineHost.building && awoken && activeInHierarchy) EngineHost.Awake(c);
			return c;
		}

		/// <summary>Finds an active object by name, or by a path from a root ("GameMain/TamagoAll/Tamago").</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			foreach (var go in EngineHost.objects) {
				if (go.destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				bool match = true;
				for (int i = parts.Length - 2; i >= 0 && match; i--) {
					t = t.parent;
					match = t != null && t.name == parts[i];
				}
				if (match && (parts.Length == 1 || t.parent == null)) return go;
			}
			return null;
		}

		internal GameObject Root() { return transform.parent == null ? this : transform.parent.gameObject.Root(); }

		internal GameObject Clone(GameObject parent, bool top = true)
		{
			var copy = new GameObject(name) { activeSelfFlag = activeSelfFlag };
			copy.transform.SetParent(parent == null ? null : parent.transform);
			copy.transform.position = transform.position;
			foreach (var c in components) {
				if (c is Transform || c.destroyed) continue;
				var cc = (Component)Activator.CreateInstance(c.GetType());
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType) {
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						f.SetValue(cc, f.GetValue(c));
					}
				}
				if (cc is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
				cc.Attach(copy);
				copy.components.Add(cc);
			}
			foreach (var child in transform.children.ToArray()) child.gameObject.Clone(copy, false);
			if (top) EngineHost.AwakeTree(copy);
			return copy;
		}
	}

	public class Component : Object
	{
		GameObject owner;
		internal void Attach(GameObject go) { owner = go; }
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public new string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		/// <summary>
		/// This is a plain stored value, so moving a parent does not move its children here, unlike
		/// Unity's world position, which follows the hierarchy.
		/// </summary>
		public Vector3 position { get; set; }
		public int childCount { get { return children.Count(c => !c.destroyed); } }

		public void SetParent(Transform newParent)
		{
			if (parent != null) parent.children.Remove(this);
			parent = newParent;
			if (parent != null) parent.children.Add(this);
		}

		/// <summary>Finds a child by name, inactive ones too.</summary>
		public Transform Find(string n)
		{
			return children.FirstOrDefault(c => !c.destroyed && c.name == n);
		}

		/// <summary>
		/// An index out of range throws ArgumentOutOfRangeException from ElementAt here, not the
		/// UnityException that Unity throws.
		/// </summary>
		public Transform GetChild(int index) { return children.Where(c => !c.destroyed).ElementAt(index); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This stub keeps only a flag: setting it calls no OnEnable or OnDisable, as Unity would
		/// on a MonoBehaviour.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	public class StateMachineBehaviour
	{
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}
}
