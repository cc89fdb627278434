// Stand-in for the Unity engine and its networking layer: what src/ calls, and the host's part
// (scene, Frame, axes). No physics, rendering or network.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new();
		public static Vector3 forward => new(0, 0, 1);
		/// <summary>
		/// A zero vector normalizes to NaN components in this stub, while Unity returns zero for a
		/// vector of near-zero length.
		/// </summary>
		public Vector3 normalized => N.Vector3.Normalize(this);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => a * -1;
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
		public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
		public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static float Distance(Vector2 a, Vector2 b) => N.Vector2.Distance(new(a.x, a.y), new(b.x, b.y));
		public static Vector2 MoveTowards(Vector2 from, Vector2 to, float maxStep) {
			float d = Distance(from, to);
			return d <= maxStep ? to : (Vector2)((Vector3)from + ((Vector3)to - from) * (maxStep / d));
		}
	}

	public class Object {
		public string name;
		public static implicit operator bool(Object o) => o is not null;
		internal virtual Object Clone() => (Object)MemberwiseClone();
		public static T Instantiate<T>(T original) where T : Object => (T)original.Clone();
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new();
		internal static List<(double at, GameObject to, string method)> invokes = new();
		internal static double now;
		static HashSet<GameObject> started = new();
		public string tag;
		public Transform transform;
		List<Component> components = new();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			components.Add(new T { gameObject = this });
			return (T)components[^1];
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => scene.Find(o => o.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(o => o.tag == tag).ToArray();

		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components)
				c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					?.Invoke(c, value is null ? null : [value]);
		}

		internal override Object Clone() {
			GameObject copy = new(name) { tag = tag };
			copy.components = components.ConvertAll(c => (Component)c.Clone());
			copy.components.ForEach(c => c.gameObject = copy);
			copy.transform = copy.GetComponent<Transform>();
			return copy;
		}

		// One frame: Start to new objects, Update to all, then the due Invokes.
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			now += deltaTime;
			GameObject[] live = scene.ToArray();
			foreach (GameObject o in live)
				if (started.Add(o))
					o.SendMessage("Start");
			foreach (GameObject o in live)
				o.SendMessage("Update");
			foreach (var due in invokes.FindAll(i => i.at <= now)) {
				invokes.Remove(due);
				due.to.SendMessage(due.method);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class MonoBehaviour : Component {
		/// <summary>
		/// The delayed call goes through SendMessage to every component of the object, while
		/// Unity's Invoke calls only this behaviour.
		/// </summary>
		public void Invoke(string methodName, float time) => GameObject.invokes.Add((GameObject.now + time, gameObject, methodName));
	}

	public class Transform : Component {
		const float Degrees = MathF.PI / 180;
		public Vector3 position;
		public N.Quaternion rotation = N.Quaternion.Identity;
		public Vector3 forward => N.Vector3.Transform(N.Vector3.UnitZ, rotation);
		public Vector3 right => N.Vector3.Transform(N.Vector3.UnitX, rotation);

		public void Rotate(Vector3 eulers) => rotation *= N.Quaternion.CreateFromYawPitchRoll(eulers.y * Degrees, eulers.x * Degrees, eulers.z * Degrees);

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			N.Quaternion turn = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * Degrees);
			position = point + (Vector3)N.Vector3.Transform(position - point, turn);
			rotation = turn * rotation;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		/// <summary>
		/// The mode is ignored and mass is not modelled: the force is added straight to velocity,
		/// as an impulse on a body of mass 1 would be in Unity.
		/// </summary>
		public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new(velocity.x + force.x, velocity.y + force.y);
	}

	public enum ForceMode2D { Impulse }

	public class Collision2D { public GameObject gameObject; }

	public static class Time { public static float deltaTime; }

	public static class Input {
		public static Dictionary<string, float> axes = new();
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	}

	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static Dictionary<string, Action> scenes = new();

		public static void LoadScene(string sceneName) {
			// The scene is replaced at once, while Unity's LoadScene finishes loading in the next
			// frame.
			GameObject.scene.Clear();
			scenes[sceneName]();
		}
	}
}

namespace UnityEngine.UI { }

namespace UnityEngine.Networking {
	public struct NetworkInstanceId { public uint Value; }

	public class NetworkBehaviour : MonoBehaviour {
		public bool isLocalPlayer, isServer;
		public NetworkInstanceId netId;
	}

	public class SyncListInt : List<int> { }

	public class CommandAttribute : Attribute { }

	public class ClientRpcAttribute : Attribute { }
}
