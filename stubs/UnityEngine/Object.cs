// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): only the members the game's scripts call. Engine.cs runs the engine's messages on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get => objectName; set => objectName = value; }

		// A destroyed object equals null and is false, as in the engine.
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => !a && !b || ReferenceEquals(a, b) && a;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
		public override int GetHashCode() => base.GetHashCode();

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) { if (obj) Engine.doomed.Add(obj); }
		public static void DestroyObject(Object obj) => Destroy(obj);
		public static void DestroyImmediate(Object obj) => Engine.Kill(obj);
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

		public static Object Instantiate(Object original)
		{
			// Only a GameObject is accepted here, so passing a component throws
			// InvalidCastException; Unity clones the component's whole object and returns the
			// copy's component.
			var source = (GameObject)original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		// A new active copy of the object, its children, components and public field values; references
		// into the original's hierarchy point at the copy's.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var copy = Copy((GameObject)original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Only public fields are copied. Unity also copies private fields marked
			// SerializeField.
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				foreach (var field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
			copy.activeSelf = true;
			foreach (var made in map.Values.OfType<GameObject>().Where(g => g.activeSelf))
				foreach (var component in made.components.ToArray()) Engine.Enable(component);
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, activeSelf = false };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.Attach(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (var component in source.components.Where(c => !(c is Transform)))
				map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType(), true));
			foreach (var child in source.transform.children)
				Copy(child.gameObject, copy.transform, map).activeSelf = child.gameObject.activeSelf;
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out var mapped)) return mapped;
			if (!(value is Array array)) return value;
			var copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Engine.objects.Add(this);
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		// Inactive objects get no messages and are not found by tag. Awake runs the first time the
		// object is active with the component, OnEnable each time it becomes active.
		public bool active
		{
			get => activeSelf;
			set
			{
				if (value == activeSelf || destroyed) return;
				activeSelf = value;
				foreach (var component in components.ToArray())
					if (value) Engine.Enable(component); else Engine.Send(component, "OnDisable");
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (var child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(string className) => AddComponent(AppDomain.CurrentDomain.GetAssemblies()
			.SelectMany(a => a.GetTypes()).First(t => t.Name == className && typeof(Component).IsAssignableFrom(t)));

		Component AddComponent(Type type)
		{
			var component = Attach((Component)Activator.CreateInstance(type, true));
			if (activeSelf) Engine.Enable(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault(c => c);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c && c.GetType().Name == type);

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g && g.activeSelf && g.tag == tag).ToArray();

		// Calls the method on each of the object's scripts, whatever its access, as the UI's buttons do.
		public void SendMessage(string methodName) => SendMessage(methodName, null);
		public void SendMessage(string methodName, object value)
		{
			if (!this || !activeSelf) return;
			bool received = false;
			foreach (var component in components.ToArray()) received |= Engine.Send(component, methodName, value);
			// This stub throws when no script has the method. Unity, with its default options,
			// only logs an error.
			if (!received) throw new MissingMethodException($"SendMessage {methodName} has no receiver on {name}");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public bool CompareTag(string tag) => gameObject.tag == tag;
		public Collider collider => GetComponent<Collider>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		// Calls the method after the delay, in scaled time.
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

		// Runs to the first yield now, then on from the frames: yield null waits a frame, WaitForSeconds
		// scaled time, an AsyncOperation until it is done.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine(this, routine);
			coroutine.Step();
			if (!coroutine.done) Engine.routines.Add(coroutine);
			return coroutine;
		}
	}

	public sealed class Coroutine
	{
		readonly IEnumerator routine;
		internal readonly MonoBehaviour owner;
		internal bool done;
		object wait;
		double until;
		int frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		internal void Step()
		{
			frame = Engine.frame;
			done = !routine.MoveNext();
			wait = done ? null : routine.Current;
			if (wait is WaitForSeconds seconds) until = Time.now + seconds.seconds;
		}

		internal bool Ready => wait is WaitForSeconds ? Time.now >= until - 1e-6 : wait is AsyncOperation operation ? operation.isDone : Engine.frame > frame;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	// Position and rotation are kept relative to the parent; the world pose follows it.
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

		// Keeps the world pose, as the engine does.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var (worldPosition, worldRotation) = (position, rotation);
				Attach(value);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		internal void Attach(Transform parent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = parent;
			parent?.children.Add(this);
		}

		public void DetachChildren() { foreach (var child in children.ToArray()) child.parent = null; }
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}
}
