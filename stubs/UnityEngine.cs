// Stand-in for the Unity engine: only the members the scripts call, on the objects the start builds.
// One plane: a ray meets it at its camera's place plus the screen point.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y)
{
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y);
	public override string ToString() => $"({x}, {y})";
}

public enum KeyCode { Escape }

public class GameObject
{
	public string name, tag;
	public bool activeSelf = true;
	public Transform transform;
	public List<Component> components = new();
	public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }
	public void SetActive(bool value) => activeSelf = value;
	public T AddComponent<T>() where T : Component, new() { T c = new T { gameObject = this }; components.Add(c); return c; }
	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name);
	public void SendMessage(string method) { foreach (MonoBehaviour b in components.OfType<MonoBehaviour>()) b.Call(method); }
}

public class Component
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string name => gameObject.name;
	public string tag => gameObject.tag;
	public Collider collider => GetComponent<Collider>();
	public AudioSource audio => GetComponent<AudioSource>();
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Transform : Component
{
	public Vector3 position, lookingAt;
	public List<Transform> children = new();
	public Transform GetChild(int index) => children[index];
	public int GetChildCount() => children.Count;
	/// <summary>
	/// This only stores the target's position, unlike Unity, which rotates the transform to face
	/// the target.
	/// </summary>
	public void LookAt(Transform target) => lookingAt = target.position;
}

public class Behaviour : Component { public bool enabled = true; }
public class Collider : Component { }
public class BoxCollider : Collider { }
public class Rigidbody : Component { public bool isKinematic; }
public class Collision { public Collider collider; }
public class AudioSource : Behaviour
{
	public bool isPlaying;
	public void Play() => isPlaying = true;
	public void Stop() => isPlaying = false;
}

public struct Ray { public Vector3 origin; }
public struct RaycastHit { public Collider collider; }

public class Camera : Behaviour
{
	/// <summary>
	/// With no object tagged MainCamera, First throws here, whereas Unity returns null.
	/// </summary>
	public static Camera main => Engine.objects.First(g => g.tag == "MainCamera").GetComponent<Camera>();
	public Ray ScreenPointToRay(Vector3 point) => new Ray { origin = transform.position + point };
}

public static class Physics
{
	/// <summary>
	/// This hits only an active object's collider at exactly the ray's origin, unlike Unity, which
	/// casts along the ray's direction.
	/// </summary>
	public static bool Raycast(Ray ray, out RaycastHit hit)
	{
		hit.collider = Engine.objects.Where(g => g.activeSelf && g.transform.position == ray.origin)
			.Select(g => g.GetComponent<Collider>()).FirstOrDefault(c => c != null);
		return hit.collider != null;
	}
}

// Set by the start each turn.
public static class Input
{
	public static string command;
	public static Vector3 mousePosition;
	public static bool GetKeyDown(KeyCode key) => command == key.ToString().ToLower();
	/// <summary>
	/// The button number is ignored here, unlike Unity, which reports each mouse button separately.
	/// </summary>
	public static bool GetMouseButtonDown(int button) => command == "press";
	public static bool GetMouseButtonUp(int button) => command == "release";
}

public static class PlayerPrefs
{
	/// <summary>
	/// Values live only in memory for the process, unlike Unity, which saves them between runs.
	/// </summary>
	static Dictionary<string, int> values = new();
	public static bool HasKey(string key) => values.ContainsKey(key);
	public static int GetInt(string key) => values.GetValueOrDefault(key);
	public static void SetInt(string key, int value) => values[key] = value;
	public static void DeleteAll() => values.Clear();
}

public static class Time { public static float timeScale = 1f, time; }

public class WaitForSeconds
{
	public float until;
	public WaitForSeconds(float seconds) => until = Time.time + seconds;
}

// Scenes are not written: a load keeps and prints the name.
public static class Application
{
	public static string loadedLevelName;
	public static void LoadLevel(string name) => Debug.Log("LoadLevel " + (loadedLevelName = name));
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public class MonoBehaviour : Behaviour
{
	internal bool started;
	internal List<IEnumerator> routines = new();
	internal object Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	public void StartCoroutine(string method) => StartCoroutine((IEnumerator)Call(method));
	public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) routines.Add(routine); }
}

// A player-loop turn: time moves on, scripts get Start once, then Update, then due coroutines go on.
public static class Engine
{
	public static List<GameObject> objects = new();
	public static void Turn(float seconds)
	{
		Time.time += seconds * Time.timeScale;
		List<MonoBehaviour> scripts = objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		foreach (MonoBehaviour b in scripts.Where(b => b.enabled && !b.started)) { b.started = true; b.Call("Start"); }
		foreach (MonoBehaviour b in scripts.Where(b => b.enabled)) b.Call("Update");
		foreach (MonoBehaviour b in scripts)
			foreach (IEnumerator r in b.routines.ToList())
				if (!(r.Current is WaitForSeconds w && w.until > Time.time) && !r.MoveNext()) b.routines.Remove(r);
	}
}
