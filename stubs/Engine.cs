// Host side of the Unity stand-in: the scene, its frames and the physics' collisions, which the Unity editor and player would run.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();

		/// <summary>
		/// Only Start and Update run here, found by reflection; Unity also calls Awake, OnEnable,
		/// FixedUpdate and LateUpdate.
		/// </summary>
		public static void Frame(float seconds = 1 / 60f)
		{
			Time.deltaTime = seconds * Time.timeScale;
			foreach (var b in Live().Where(b => !b.started).ToList())
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in Live().Where(b => b.started).ToList())
				if (b.enabled && b.gameObject.activeSelf) Call(b, "Update");
			foreach (var obj in doomed)
			{
				obj.destroyed = true;
				if (obj is GameObject g)
				{
					objects.Remove(g);
					foreach (var c in g.components) c.destroyed = true;
				}
				else if (obj is Component c) c.gameObject.components.Remove(c);
			}
			doomed.Clear();
			Input.EndFrame();
		}

		public static void Frames(float seconds, float step = 1 / 60f)
		{
			for (var t = 0f; t < seconds; t += step) Frame(step);
		}

		/// <summary>
		/// Only target gets OnCollisionEnter2D; Unity's physics sends it to both objects.
		/// </summary>
		public static void Collide(GameObject target, GameObject other, Vector2 point) =>
			target.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other, contacts = new[] { new ContactPoint2D { point = point } } });

		public static void Clear()
		{
			objects.Clear();
			doomed.Clear();
			Time.timeScale = 1;
			Input.ReleaseMouse();
			Input.EndFrame();
			Debug.logged.Clear();
			Application.Reset();
			Resources.loaded.Clear();
			Advertisement.shown = 0;
		}

		static IEnumerable<Behaviour> Live() =>
			objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Behaviour>()).Where(b => b.enabled);

		static void Call(Behaviour b, string method) =>
			b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new System.Type[0], null)
				?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
	}
}
