// Stand-in for Unity's scene objects (Object, GameObject, Component, Transform): not the engine, only what src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Only the object and its own components are marked destroyed at frame end; Unity also
		/// destroys a GameObject's children.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj != null) Engine.doomed.Add(obj);
		}

		/// <summary>
		/// Accepts only a GameObject, copies no children, ignores rotation and gives an always
		/// active clone; Unity also clones a component's object with its hierarchy and keeps the
		/// original's active state.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			copy.components.Clear();
			foreach (var c in source.components)
				copy.components.Add((Component)Activator.CreateInstance(c.GetType()));
			for (var i = 0; i < source.components.Count; i++)
				for (var t = source.components[i].GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					{
						var v = f.GetValue(source.components[i]);
						if (v is Array a) v = a.Clone();
						if (ReferenceEquals(v, source)) v = copy;
						if (v is Component k && ReferenceEquals(k.gameObject, source)) v = copy.components[source.components.IndexOf(k)];
						f.SetValue(copy.components[i], v);
					}
			copy.transform = (Transform)copy.components[0];
			copy.transform.parent = null;
			copy.transform.position = position;
			foreach (var b in copy.components.OfType<Behaviour>()) b.started = false;
			return copy;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o && this == o;
		public override int GetHashCode() => base.GetHashCode();
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Awake is not called here; Unity calls it at once on an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.GetValue(c) == null && (f.FieldType == typeof(string) || f.FieldType.IsArray))
					f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : "");
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();

		/// <summary>
		/// Sets only this flag: no OnEnable or OnDisable runs, and children keep running; in Unity
		/// they stop with their parent.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;

		public void SendMessage(string methodName) => Send(methodName, new object[0]);

		public void SendMessage(string methodName, object value) => Send(methodName, new[] { value });

		void Send(string methodName, object[] args)
		{
			var received = false;
			foreach (var c in components.ToArray())
			{
				var m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
				if (m == null) continue;
				received = true;
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void SetParent(Transform newParent)
		{
			var world = position;
			parent = newParent;
			position = world;
		}

		public void Rotate(Vector3 eulers, Space relativeTo) => eulerAngles = eulerAngles + eulers;
	}
}
