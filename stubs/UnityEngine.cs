// Stand-in for the Unity engine: what src/ calls, done plainly; no rotation, gravity or rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace UnityEngine;

public static class Engine {
	public static List<GameObject> all = new();
	internal static List<(MonoBehaviour b, string name, float time)> invokes = new();
	static HashSet<MonoBehaviour> started = new();
	public static void Reset() { all.Clear(); invokes.Clear(); Input.axes.Clear(); Debug.paused = false; Application.loadedLevel = -1; }
	public static void Frame() {
		List<MonoBehaviour> B() => all.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		foreach (var b in B()) if (started.Add(b)) b.Call("Start");
		foreach (var name in new[] { "FixedUpdate", "Update" }) foreach (var b in B()) b.Call(name);
		// Time advances a fixed 0.1 each frame here, while Unity advances it by real elapsed time.
		Time.time += .1f;
		foreach (var i in invokes.FindAll(i => i.time <= Time.time)) if (invokes.Remove(i)) i.b.Call(i.name);
		Input.keys.Clear();
	}
}

public class Object {
	/// <summary>
	/// Only the tag and position are copied here, while Unity clones the whole object with its
	/// components.
	/// </summary>
	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => new() { tag = original.tag, transform = { position = position } };
}

public class GameObject : Object {
	public string tag;
	public bool activeSelf = true;
	public Transform transform;
	internal List<Component> components = new();
	public GameObject() { transform = new() { gameObject = this }; Engine.all.Add(this); }
	public GameObject gameObject => this;
	public static GameObject FindGameObjectWithTag(string tag) => Engine.all.FirstOrDefault(g => g.activeSelf && g.tag == tag);
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
	public void SendMessage(string name, object arg = null) { foreach (var c in components) c.Call(name, arg); }
	public void SetActive(bool value) => activeSelf = value;
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	internal void Call(string name, object arg = null) {
		var m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		m?.Invoke(this, m.GetParameters().Length > 0 ? new[] { arg } : null);
	}
}

public class MonoBehaviour : Component {
	public void Invoke(string name, float seconds) => Engine.invokes.Add((this, name, Time.time + seconds));
	public void CancelInvoke(string name) => Engine.invokes.RemoveAll(i => i.b == this && i.name == name);
}

public class Transform : Component {
	Vector3 local; Transform above;
	Vector3 origin => above?.position ?? default;
	public Quaternion rotation;
	public Vector3 localEulerAngles;
	public Vector3 position { get => origin + local; set => local = value - origin; }
	public Transform parent { get => above; set { var p = position; above = value; position = p; } }
	/// <summary>
	/// The direction is returned unchanged, ignoring rotation, while Unity rotates it into world
	/// space.
	/// </summary>
	public Vector3 TransformDirection(Vector3 direction) => direction;
}

public record struct Vector3(float x, float y, float z) {
	public static Vector3 up => new(0, 1, 0);
	public float this[int i] => i == 0 ? x : i == 1 ? y : z;
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
	public static Vector3 operator -(Vector3 a) => a * -1;
	public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
	public override string ToString() => $"({x} {y} {z})";
}

public struct Quaternion { }
public struct Color { public static Color green; }
public enum KeyCode { T }
public enum RigidbodyConstraints { None, FreezeAll }
public struct ContactPoint { public Vector3 point; }
public struct RaycastHit { public Collider collider; public Vector3 point; }
public class Collision { public GameObject gameObject; public Collider collider; public ContactPoint[] contacts; }
public class Rigidbody : Component { public Vector3 velocity; public RigidbodyConstraints constraints; public bool isKinematic; }
public class Collider : Component { public Vector3 size; public bool isTrigger; }
public class Terrain : Component { public TerrainData terrainData; }
public static class Time { public static float time; }
/// <summary>
/// Only the index is recorded here, while Unity actually loads the scene.
/// </summary>
public static class Application { public static int loadedLevel = -1; public static void LoadLevel(int index) => loadedLevel = index; }

public static class Debug { public static bool paused; public static void DrawRay(Vector3 start, Vector3 direction, Color color) { } public static void Break() => paused = true; }

public static class Mathf { public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max); public static int RoundToInt(float value) => (int)MathF.Round(value); }

public static class Input {
	public static HashSet<KeyCode> keys = new(); public static Dictionary<string, float> axes = new();
	public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
	public static float GetAxis(string name) => axes.GetValueOrDefault(name);
}

public static class Physics {
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
		hit = default;
		foreach (var c in Engine.all.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Collider>())) {
			float near = 0, far = maxDistance;//a box holding the origin is not hit
			for (int i = 0; i < 3; i++) {
				float low = c.transform.position[i] - c.size[i] / 2, a = (low - origin[i]) / direction[i], b = (low + c.size[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(a, b)); far = Math.Min(far, Math.Max(a, b));
			}
			if (near > 0 && near <= far) { maxDistance = near; hit = new() { collider = c, point = origin + direction * near }; }
		}
		return hit.collider != null;
	}
}

public class TerrainData {
	public int heightmapResolution;
	public Vector3 size;
	float[,] heights;
	float[,] Heights => heights ??= new float[heightmapResolution, heightmapResolution];
	public float[,] GetHeights(int x, int y, int width, int height) {
		var r = new float[height, width];
		for (int i = 0; i < r.Length; i++) r[i / width, i % width] = Heights[y + i / width, x + i % width];
		return r;
	}
	public void SetHeights(int x, int y, float[,] values) {
		for (int i = 0, w = values.GetLength(1); i < values.Length; i++) Heights[y + i / w, x + i % w] = values[i / w, i % w];
	}
}
