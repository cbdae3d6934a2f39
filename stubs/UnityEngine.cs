// A plain stand-in for the Unity engine, which can't be had here: the members that the scripts in src/
// call, and the few that the start (example/) and the tests use to drive and read the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public static T Instantiate<T>(T original) where T : Component => Instantiate(original, original.transform.position, original.transform.rotation);
		
		// Copies the prefab's components with their field values; no constructor runs again.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
		{
			GameObject from = original.gameObject, copy = new GameObject(from.name + "(Clone)");
			copy.tag = from.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in from.components.Skip(1))
			{
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return (T)copy.components[from.components.IndexOf(original)];
		}
		
		// The object leaves the scene at the end of the frame.
		public static void Destroy(GameObject obj) => obj.destroyed = true;
	}
	
	public class GameObject
	{
		// The loaded scene; a prefab is an object taken out of it.
		public static List<GameObject> scene = new();
		internal List<Component> components = new();
		internal bool destroyed;
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;
		
		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			scene.Add(this);
		}
		
		public GameObject gameObject => this;
		
		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeSelf);
		
		public void SetActive(bool value) => activeSelf = value;
		
		// As in the engine, the component is attached only after its constructor has run.
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		
		public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(c => c is T);
		
		/// <summary>
		/// No receiver is needed here: a component without the method is passed over silently.
		/// Unity's SendMessage by default logs an error when no component has the method.
		/// </summary>
		public void SendMessage(string method)
		{
			foreach (Component c in components.ToArray())
			{
				PlayerLoop.Call(c, method);
			}
		}
	}
	
	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.tag == tag;
	}
	
	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(gameObject, routine);
	}
	
	public record WaitForSeconds(float seconds);
	
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);
		
		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
		
		// Along the object's own facing.
		public void Translate(float x, float y, float z) => position = position + TransformDirection(new Vector3(x, y, z));
		
		public Vector3 TransformDirection(Vector3 v) => rotation * v;
	}
	
	public record struct Vector2(float x, float y);
	
	public record struct Vector3(float x, float y, float z)
	{
		public static readonly Vector3 zero;
		public float x = x, y = y, z = z;
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}
	
	public record struct Quaternion(float x, float y, float z, float w)
	{
		// Degrees, turned about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => Turn(y, 0, 1, 0) * Turn(x, 1, 0, 0) * Turn(z, 0, 0, 1);
		
		static Quaternion Turn(float degrees, float x, float y, float z)
		{
			float s = MathF.Sin(degrees * MathF.PI / 360);
			return new Quaternion(x * s, y * s, z * s, MathF.Cos(degrees * MathF.PI / 360));
		}
		
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}
	
	public static class Time
	{
		public static float time;
		/// <summary>
		/// A fixed step here. In Unity, deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime = 0.02f;
	}
	
	public static class Input
	{
		public static string button;
		public static int touchCount;
		/// <summary>
		/// Only the one name stored in button counts as held, so two buttons can't be held together
		/// here. Unity tracks each button set up in its input settings.
		/// </summary>
		public static bool GetButton(string name) => name == button;
	}
	
	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}
	
	// Kept in a small file, so that what is stored survives a restart.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		
		static Dictionary<string, int> Read() => !File.Exists(file) ? new Dictionary<string, int>()
			: File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		
		public static int GetInt(string key) => Read().GetValueOrDefault(key);
		
		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
	
	public static class Application
	{
		// The scenes by name, each built by what the start registers.
		public static Dictionary<string, Action> levels = new();
		
		public static void LoadLevel(string name)
		{
			GameObject.scene.Clear();
			levels[name]();
		}
	}
	
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}
	
	public class Material
	{
		Dictionary<string, Vector2> offsets = new();
		
		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
		
		public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
	}
	
	public class Renderer : Component
	{
		public Material material = new Material();
	}
	
	public class Animator : Component
	{
		Dictionary<string, float> values = new();
		
		public void SetFloat(string name, float value) => values[name] = value;
		
		public float GetFloat(string name) => values.GetValueOrDefault(name);
	}
	
	// A box centred on the object.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}
	
	// Moves on a flat floor at y = 0.
	public class CharacterController : Collider
	{
		public bool isGrounded;
		
		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			p.y = Math.Max(p.y, 0);
			transform.position = p;
		}
	}
	
	// The engine's frame: Start, Update, OnTriggerEnter, due coroutines, then destroyed objects leave.
	public static class PlayerLoop
	{
		static List<(GameObject owner, IEnumerator routine, float due)> routines = new();
		static HashSet<(Collider, Collider)> touching = new();
		
		/// <summary>
		/// Only a public method is found here, and by name alone. Unity also sends Start, Update
		/// and other messages to private methods.
		/// </summary>
		internal static void Call(Component c, string method, params object[] args) => c.GetType().GetMethod(method)?.Invoke(c, args);
		
		internal static void Resume(GameObject owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}
		
		static IEnumerable<Component> Live() => GameObject.scene.ToArray().Where(g => g.activeSelf).SelectMany(g => g.components.ToArray());
		
		static bool Near(float a, float b, float size) => Math.Abs(a - b) * 2 < size;
		
		/// <summary>
		/// Unity runs physics and trigger messages in fixed steps before Update. Here the check is
		/// made once a frame after Update, and only for CharacterController boxes against other
		/// colliders.
		/// </summary>
		public static void Run()
		{
			Time.time += Time.deltaTime;
			foreach (Component c in Live().Where(c => !c.started))
			{
				c.started = true;
				Call(c, "Start");
			}
			foreach (Component c in Live())
			{
				Call(c, "Update");
			}
			foreach (CharacterController p in Live().OfType<CharacterController>())
			{
				foreach (Collider c in Live().OfType<Collider>().Where(c => c.gameObject != p.gameObject))
				{
					Vector3 a = p.transform.position, b = c.transform.position;
					if (!(Near(a.x, b.x, p.size.x + c.size.x) && Near(a.y, b.y, p.size.y + c.size.y) && Near(a.z, b.z, p.size.z + c.size.z)))
					{
						touching.Remove((p, c));
					}
					else if (touching.Add((p, c)))
					{
						Array.ForEach(c.gameObject.components.ToArray(), s => Call(s, "OnTriggerEnter", p));
						Array.ForEach(p.gameObject.components.ToArray(), s => Call(s, "OnTriggerEnter", c));
					}
				}
			}
			routines.RemoveAll(r => !GameObject.scene.Contains(r.owner));
			foreach (var r in routines.Where(r => r.due <= Time.time).ToList())
			{
				routines.Remove(r);
				Resume(r.owner, r.routine);
			}
			GameObject.scene.RemoveAll(g => g.destroyed);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
