// Lays out the scene and plays the engine's part, one command a line.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Program.Do feeds commands to a scene that Build makes; the exact field values that Build sets
/// are what the test expectations rely on.
/// </summary>
public static class Program {
	const string Help = "move jaw|Pipe|hook X Y Z, touch A B, mouse DY, key T, click restartLevel|loadMainMenu, frames N";
	public static GameObject O(string tag) => GameObject.FindGameObjectWithTag(tag);
	public static T Of<T>(string tag) => O(tag).GetComponent<T>();

	/// <summary>
	/// Every part is a fresh GameObject carrying the given tag and position. A Collider is added
	/// only when a nonzero box is given, so a default box leaves the object without one. The
	/// component returned is the T added last.
	/// </summary>
	static T Add<T>(string tag, Vector3 position = default, Vector3 box = default) where T : Component, new() {
		var g = new GameObject { tag = tag, transform = { position = position } };
		if (box != default) g.AddComponent<Collider>().size = box;
		return g.AddComponent<T>();
	}

	/// <summary>
	/// Engine.Reset runs first so a second Build starts from an empty scene. The heightmap is 11 by
	/// 11 over a 10 by 10 terrain, so each heightmap step is one world unit.
	/// </summary>
	public static void Build() {
		Engine.Reset();
		var terrain = Add<Terrain>("Terrain", default, new(30, 0, 30));
		terrain.terrainData = new() { heightmapResolution = 11, size = new(10, 2, 10) };
		terrain.gameObject.AddComponent<TerrainDeformer>();
		var excav = Add<excavatorControlManager>("Player");
		excav.sandHint = new() { activeSelf = false };
		excav.sandHint2 = new() { activeSelf = false };
		Add<MouseLook>("joint2");
		Add<MouseLook>("joint3").rotationY = 40;
		var jaw = Add<jawCollisionTrigger>("jaw", new(5, 3, 5), new(1, 1, 1));
		jaw.gameObject.AddComponent<Rigidbody>();
		// Creating a GameObject registers it in Engine.all. Removing this template keeps it out of
		// tag lookups and out of the Dust count in Status, so that count covers only copies made
		// from it.
		Engine.all.Remove(jaw.dustParticle = new() { tag = "Dust" });
		jaw.spawnParticle = jaw.canSensePipe = true;
		Add<Rigidbody>("Pipe", new(8, .25f, 8), new(2, .5f, .5f));
		Add<pipeAttachJaw>("hook", new(2, 3, 8), new(1, 1, 1));
		Add<testLevel>("ui");
	}

	/// <summary>
	/// If either collider is a trigger, b gets only OnTriggerEnter with its box. Otherwise a gets a
	/// Collision whose contact is a's position clamped into b's box. For example, the jaw at (5 3
	/// 5) touching the terrain box centred at the origin with size (30 0 30) gives a contact at (5
	/// 0 5).
	/// </summary>
	static void Touch(GameObject a, GameObject b) {
		var box = b.GetComponent<Collider>();
		if (a.GetComponent<Collider>().isTrigger || box.isTrigger) { a.SendMessage("OnTriggerEnter", box); return; }
		Vector3 p = a.transform.position, low = b.transform.position - box.size * .5f;
		float Near(int i) => Mathf.Clamp(p[i], low[i], low[i] + box.size[i]);
		a.SendMessage("OnCollisionEnter", new Collision { gameObject = b, collider = box, contacts = new[] { new ContactPoint { point = new(Near(0), Near(1), Near(2)) } } });
	}

	static string Status() {
		var excav = Of<excavatorControlManager>("Player"); var jaw = O("jaw").transform; var pipe = O("Pipe").transform;
		int x = Mathf.RoundToInt(jaw.position.x), z = Mathf.RoundToInt(jaw.position.z);
		// Rounding the jaw's x and z gives the heightmap cell. Cells outside 0 to 10 show NaN.
		// Otherwise the stored height is scaled by the terrain's height of 2.
		var ground = x < 0 || z < 0 || x > 10 || z > 10 ? float.NaN : Of<Terrain>("Terrain").terrainData.GetHeights(x, z, 1, 1)[0, 0] * 2;
		return $"t={Time.time:0.0} jaw={jaw.position} hits={Of<jawCollisionTrigger>("jaw").hitCounter} ground={ground:0.##} pipe={pipe.position} held={pipe.parent == jaw}"
			+ $" rotY={Of<MouseLook>("joint3").rotationY} jointSpeed={excav.jointSpeed} hint={excav.sandHint.activeSelf} hint2={excav.sandHint2.activeSelf}"
			+ $" dust={Engine.all.Count(g => g.tag == "Dust")} paused={Debug.paused} level={Application.loadedLevel}";
	}

	/// <summary>
	/// A missing word, a bad number or key, or a tag that finds no object throws, and the catch
	/// turns that into the Help text. A click with any other name also falls to Help. Only a
	/// successful command prints Status.
	/// </summary>
	public static string Do(string line) {
		var w = line.Split(' ');
		try {
			switch (w[0]) {
				case "move": O(w[1]).transform.position = new(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4])); break;
				case "touch": Touch(O(w[1]), O(w[2])); break;
				case "mouse": Input.axes["Mouse Y"] = float.Parse(w[1]); break;
				case "key": Input.keys.Add(Enum.Parse<KeyCode>(w[1])); break;
				case "click" when w[1] is "restartLevel" or "loadMainMenu": O("ui").SendMessage(w[1]); break;
				// frames 0 steps nothing but still prints the status.
				case "frames": for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame(); break;
				default: return Help;
			}
		} catch { return Help; }
		return Status();
	}

	static void Main() {
		Build();
		for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Do(line));
	}
}
