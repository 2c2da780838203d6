// Stand-in for the Unity engine (not Unity itself): its object model. GameObjects with their
// components and transforms, Instantiate and Destroy, and the messages (Awake, OnEnable, Start,
// Update, OnDisable) that the engine sends to scripts by name. Only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in the engine.
		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Clones a GameObject with its children, components and tag; fields that point into the
		// original's own hierarchy point into the clone's.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, and a component throws InvalidCastException.
			// Unity instead clones the component's GameObject and returns the matching component.
			var source = (GameObject)original;
			var map = new Dictionary<Object, Object>();
			var clone = source.CloneTree(map);
			clone.name += "(Clone)";
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
			{
				// Every instance field is copied, private and unserialized ones included, whereas
				// Unity copies only serialized fields.
				for (var type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					{
						var value = field.GetValue(pair.Key);
						Object inner;
						if (value is Object && map.TryGetValue((Object)value, out inner))
							value = inner;
						field.SetValue(pair.Value, value);
					}
				var behaviour = pair.Value as MonoBehaviour;
				if (behaviour != null)
					behaviour.awoken = behaviour.started = false;
				((Component)pair.Value).Cloned();
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// During a level build the clone is woken later, by Host.Load, whereas Unity calls
			// Awake inside Instantiate.
			if (!Host.building)
				Host.Wake(clone.Behaviours());
			return clone;
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj)
				Host.After(t, () => Destroy(obj));
		}

		/// <summary>
		/// The object is destroyed at once rather than at the end of the frame as in Unity, and no
		/// OnDestroy is sent.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!obj)
				return;
			var go = obj as GameObject;
			if (go == null)
			{
				var component = (Component)obj;
				var behaviour = component as MonoBehaviour;
				if (behaviour != null && behaviour.awoken && behaviour.enabled && component.gameObject.activeInHierarchy)
					Host.Send(behaviour, "OnDisable");
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				return;
			}
			foreach (var b in go.Behaviours())
				if (b.awoken && b.enabled)
					Host.Send(b, "OnDisable");
			foreach (var g in go.Tree())
			{
				g.destroyed = g.transform.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				Host.objects.Remove(g);
			}
			go.transform.parent = null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			// Only components are found, so FindObjectsOfType<GameObject>() gives an empty array
			// here, unlike Unity.
			return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			var before = Behaviours();
			active = value;
			if (Host.building)
				return;
			var after = Behaviours();
			foreach (var b in before.Except(after))
				if (b.awoken && b.enabled)
					Host.Send(b, "OnDisable");
			Host.Wake(after.Except(before));
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			var behaviour = component as MonoBehaviour;
			if (!Host.building && behaviour != null && activeInHierarchy)
				Host.Wake(new[] { behaviour });
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}

		// By name, or by a path such as "Canvas/HUD/Score"; active objects only.
		public static GameObject Find(string name)
		{
			var parts = name.Split('/');
			return Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.IsAt(parts));
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An undefined tag gives null here, where Unity throws.
			return Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		}

		bool IsAt(string[] path)
		{
			var t = transform;
			for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
				if (ReferenceEquals(t, null) || t.gameObject.name != path[i])
					return false;
			return true;
		}

		internal List<GameObject> Tree()
		{
			var all = new List<GameObject> { this };
			foreach (var child in transform.children)
				all.AddRange(child.gameObject.Tree());
			return all;
		}

		// The scripts in this object and its children that run: active in the hierarchy.
		internal List<MonoBehaviour> Behaviours()
		{
			return GetComponentsInChildren<MonoBehaviour>().ToList();
		}

		internal GameObject CloneTree(Dictionary<Object, Object> map)
		{
			var clone = new GameObject(name) { tag = tag, active = active };
			map[this] = clone;
			map[transform] = clone.transform;
			clone.transform.position = transform.position;
			clone.transform.rotation = transform.rotation;
			foreach (var component in components)
			{
				var copy = (Component)Activator.CreateInstance(component.GetType(), true);
				copy.gameObject = clone;
				clone.components.Add(copy);
				map[component] = copy;
			}
			foreach (var child in transform.children)
				child.gameObject.CloneTree(map).transform.parent = clone.transform;
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }

		// Called on a fresh clone once its fields are copied.
		internal virtual void Cloned() { }
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				var behaviour = this as MonoBehaviour;
				if (behaviour != null && behaviour.awoken && gameObject.activeInHierarchy)
					Host.Send(behaviour, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Calls the named method after the given seconds of game time.
		public void Invoke(string methodName, float time)
		{
			Host.After(time, () => { if (this) Host.Send(this, methodName); });
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Transform : Component
	{
		Vector3 at;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// Rotation is a plain field: turning a parent neither moves nor turns its children, unlike
		/// Unity.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		// World position; moving a transform moves its children by the same offset.
		public Vector3 position
		{
			get { return at; }
			set
			{
				var offset = value - at;
				at = value;
				foreach (var child in children)
					child.position += offset;
			}
		}

		public Transform parent
		{
			get { return up; }
			set
			{
				up?.children.Remove(this);
				up = value;
				value?.children.Add(this);
			}
		}

		public void LookAt(Transform target)
		{
			if (target)
				rotation = Quaternion.LookRotation(target.position - position);
		}
	}
}
