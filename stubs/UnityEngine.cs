// Stand-in for the Unity engine: what the scripts call, and Engine, which runs the frames.
global using Vector3 = System.Numerics.Vector3;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public static T FindObjectOfType<T>() => Engine.scene.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		/// <summary>
		/// This stub copies no components, unlike Unity, which clones the whole object; the clone
		/// gets only the name, position and rotation.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => new GameObject(original.name + "(Clone)") { transform = { position = position, rotation = rotation } };
		/// <summary>
		/// The object leaves the scene at once here, unlike Unity, which destroys it after the
		/// current frame's updates.
		/// </summary>
		public static void Destroy(GameObject obj) => Engine.scene.Remove(obj);
	}

	public class GameObject : Object
	{
		List<Component> components = new();
		public bool active = true;
		public string tag = "Untagged";
		public Transform transform = new();
		public GameObject(string name) { this.name = name; Engine.scene.Add(this); }
		public T AddComponent<T>() where T : Component, new() { var component = new T { gameObject = this }; components.Add(component); return component; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SendMessage(string methodName, object value = null) { foreach (var component in components) component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, value == null ? null : new[] { value }); }
		public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.Find(o => o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// The delayed call goes to every component of the GameObject, unlike Unity, which calls
		/// only this behaviour.
		/// </summary>
		public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, gameObject, methodName));
	}

	public static class Engine
	{
		public static List<GameObject> scene = new();
		internal static List<(float time, GameObject target, string methodName)> invokes = new();
		static HashSet<GameObject> started = new();

		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach (var o in scene.ToList())
			{
				if (!o.active) continue;
				if (started.Add(o)) o.SendMessage("Start");
				o.SendMessage("Update");
			}
			Time.time += deltaTime;
			foreach (var due in invokes.FindAll(i => i.time <= Time.time))
			{
				invokes.Remove(due);
				due.target.SendMessage(due.methodName);
			}
		}
	}

	public class Transform { public Vector3 position; public Quaternion rotation; }
	public class Light : Component { public float range; }
	public class AudioSource : Component { public float pitch; public bool isPlaying = true; public void Stop() => isPlaying = false; }
	public class SpriteRenderer : Component { public Color color; }
	public class Collider : Component { }
	public class HideInInspector : System.Attribute { }
	public record struct Color(float r, float g, float b, float a) { public static Color red => new(1, 0, 0, 1); }
	public record struct Quaternion(float x, float y, float z, float w);
	public static class Time { public static float deltaTime, time; }
	public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
	public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }
	public static class Gizmos { public static Color color; public static void DrawSphere(Vector3 center, float radius) { } }
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
}
