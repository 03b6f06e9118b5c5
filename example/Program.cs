// The example: lays out the scene and plays the engine's part, one command a line.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	const string Help = "commands: move jaw|Pipe|hook X Y Z, touch A B, mouse DY, key T, click restartLevel|loadMainMenu, frames N";
	public static GameObject O(string tag) => GameObject.FindGameObjectWithTag(tag);

	static GameObject Add(string tag, Vector3 position = default, Vector3 box = default) {
		var g = new GameObject { tag = tag };
		g.transform.position = position;
		if (box != default) g.AddComponent<Collider>().size = box;
		return g;
	}

	public static void Build() {
		Engine.Reset();
		var terrain = Add("Terrain", new(0, -1, 0), new(30, 2, 30));
		var heights = new float[11, 11];//a cell a unit, ground at 0
		for (int i = 0; i < 121; i++) heights[i / 11, i % 11] = .5f;
		(terrain.AddComponent<Terrain>().terrainData = new() { heightmapResolution = 11, size = new(10, 2, 10) }).SetHeights(0, 0, heights);
		terrain.AddComponent<TerrainDeformer>();
		var excav = Add("Player").AddComponent<excavatorControlManager>();
		excav.sandHint = new() { activeSelf = false };
		excav.sandHint2 = new() { activeSelf = false };
		Add("joint2").AddComponent<MouseLook>();
		Add("joint3").AddComponent<MouseLook>().rotationY = 40;
		var jaw = Add("jaw", new(5, 3, 5), new(1, 1, 1));
		jaw.AddComponent<Rigidbody>();
		var trigger = jaw.AddComponent<jawCollisionTrigger>();
		Engine.all.Remove(trigger.dustParticle = new() { tag = "Dust" });//an asset, not in the scene
		trigger.spawnParticle = trigger.canSensePipe = true;
		Add("Pipe", new(8, .25f, 8), new(2, .5f, .5f)).AddComponent<Rigidbody>();
		Add("hook", new(2, 3, 8), new(1, 1, 1)).AddComponent<pipeAttachJaw>();
		Add("ui").AddComponent<testLevel>();
	}

	static void Touch(GameObject a, GameObject b) {
		var box = b.GetComponent<Collider>();
		if (a.GetComponent<Collider>().isTrigger || box.isTrigger) { a.SendMessage("OnTriggerEnter", box); return; }
		Vector3 p = a.transform.position, low = b.transform.position - box.size * .5f, high = low + box.size;
		var point = new Vector3(Mathf.Clamp(p.x, low.x, high.x), Mathf.Clamp(p.y, low.y, high.y), Mathf.Clamp(p.z, low.z, high.z));
		a.SendMessage("OnCollisionEnter", new Collision { gameObject = b, collider = box, contacts = new[] { new ContactPoint { point = point } } });
	}

	static string Status() {
		var excav = O("Player").GetComponent<excavatorControlManager>(); var jaw = O("jaw").transform; var pipe = O("Pipe").transform;
		int x = Mathf.RoundToInt(jaw.position.x), z = Mathf.RoundToInt(jaw.position.z);
		var ground = x < 0 || z < 0 || x > 10 || z > 10 ? float.NaN : O("Terrain").GetComponent<Terrain>().terrainData.GetHeights(x, z, 1, 1)[0, 0] * 2 - 1;
		return $"t={Time.time:0.0} jaw={jaw.position} hits={jaw.GetComponent<jawCollisionTrigger>().hitCounter} ground={ground:0.##} pipe={pipe.position} held={pipe.parent == jaw}"
			+ $" rotY={O("joint3").GetComponent<MouseLook>().rotationY} jointSpeed={excav.jointSpeed} hint={excav.sandHint.activeSelf} hint2={excav.sandHint2.activeSelf}"
			+ $" dust={Engine.all.Count(g => g.tag == "Dust")} paused={Debug.paused} level={Application.loadedLevel}";
	}

	public static string Do(string line) {
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w[0]) {
				case "move": O(w[1]).transform.position = new(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4])); break;
				case "touch": Touch(O(w[1]), O(w[2])); break;
				case "mouse": Input.axes["Mouse Y"] = float.Parse(w[1]); break;
				case "key": Input.keys.Add(Enum.Parse<KeyCode>(w[1])); break;
				case "click" when w[1] is "restartLevel" or "loadMainMenu": O("ui").SendMessage(w[1]); break;
				case "frames": for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame(); break;
				default: return Help;
			}
		} catch (Exception e) { return e.Message + "\n" + Help; }
		return Status();
	}

	static void Main() {
		Console.WriteLine(Help);
		Build();
		for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Do(line));
	}
}
