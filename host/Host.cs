// The host: does Unity's part. Builds the scene, runs Start, then Update once for each typed command.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host {
	/// <summary>
	/// Faces and Sides run in parallel: Sides[j] is the outward normal of the face named Faces[j],
	/// so their orders must match; Sides[0], straight up, also faces every ground cell.
	/// </summary>
	static string[] Colors = { "White", "Black", "Red", "Green", "Blue", "Yellow", "Purple" };
	static string[] Shapes = { "Cube", "Sphere", "Cylinder", "Pyramid" };
	static string[] Faces = { "Up", "Down", "Front", "Back", "Left", "Right" };
	static Vector3[] Sides = { new Vector3(0, 1, 0), new Vector3(0, -1, 0), new Vector3(0, 0, 1),
		new Vector3(0, 0, -1), new Vector3(-1, 0, 0), new Vector3(1, 0, 0) };
	static MonoBehaviour[] scripts;
	static ColorSelect select;
	static GameManager manager;

	public static void Main () {
		Load();
		string line;
		while((line = Console.ReadLine()) != null) {
			bool going = Run(line);
			Console.WriteLine(Show());
			if(!going) return;
		}
	}

	public static void Load () {
		// Load runs again for each test, so the global object list and the quit flag are reset
		// first.
		GameObject.all.Clear();
		Application.quit = false;
		GameObject eye = new GameObject("Main Camera");
		eye.tag = "MainCamera";
		eye.AddComponent<Camera>();
		// From (0, 6, -6), pitched 45 degrees down, the screen centre's ray (0, -0.707, 0.707)
		// meets y = 0 after about 8.49 units at the origin, so a click at 320 240 lands on the
		// middle ground cell.
		eye.transform.position = new Vector3(0, 6, -6);
		eye.transform.rotation = Quaternion.Euler(45, 0, 0);
		Transform target = new GameObject("ImageTarget").transform;
		// A 7 x 7 grid of flat ground cells with x and z from -3 to 3; they get no Renderer, so
		// Show never lists them.
		for(int x = -3; x <= 3; x++) {
			for(int z = -3; z <= 3; z++) Face("Pos_Non", "cube_plane", new Vector3(x, 0, z), Sides[0], target);
		}
		GameObject owner = new GameObject("GameManager");
		manager = owner.AddComponent<GameManager>();
		select = owner.AddComponent<ColorSelect>();
		scripts = new MonoBehaviour[] { manager, owner.AddComponent<MakeBlock>(), select, owner.AddComponent<Ads>() };
		select.ColorArray = new Texture[Colors.Length];
		for(int i = 0; i < Colors.Length; i++) {
			typeof(ColorSelect).GetField("Mat" + Colors[i]).SetValue(select, new Material { name = Colors[i] });
			select.ColorArray[i] = new Texture { name = Colors[i] };
		}
		select.BlockArray = new Texture[Shapes.Length];
		for(int i = 0; i < Shapes.Length; i++) {
			GameObject block = new GameObject(Shapes[i]);
			block.AddComponent<Renderer>();
			// The prototype is inactive, so Find, Camera.main and Raycast skip it and its faces,
			// whose liveness follows their parent's.
			block.SetActive(false);
			for(int j = 0; j < Faces.Length; j++) {
				Face("Pos_" + Faces[j], "cube_" + Faces[j].ToLower(), Sides[j] * 0.5f, Sides[j], block.transform);
			}
			typeof(ColorSelect).GetField("Block" + Shapes[i]).SetValue(select, block);
			select.BlockArray[i] = new Texture { name = Shapes[i] };
		}
		// Each button is 100 x 60 pixels up from the bottom edge: Color spans x 0 to 100, Block
		// 100 to 200 and Eraser 540 to 640, so clicks at y 30 with x 50, 150 or 590 hit them.
		select.ColorTexture = Button("Color", 0);
		select.BlockTexture = Button("Block", 100);
		manager.Eraser = Button("Eraser", 540);
		manager.Eraser_True = new Texture { name = "Eraser_True" };
		manager.Eraser_False = manager.Eraser.texture = new Texture { name = "Eraser_False" };
		foreach(MonoBehaviour s in scripts) Call(s, "Start");
	}

	// a flat 1 x 1 box collider facing along side
	static void Face (string name, string tag, Vector3 at, Vector3 side, Transform parent) {
		GameObject face = new GameObject(name);
		face.tag = tag;
		// The size is 1 across side and 0 along it: side (0, 1, 0) gives (1, 0, 1), a square lying
		// flat.
		face.AddComponent<BoxCollider>().size = new Vector3(1 - Math.Abs(side.x), 1 - Math.Abs(side.y), 1 - Math.Abs(side.z));
		face.transform.parent = parent;
		face.transform.localPosition = at;
	}

	static GUITexture Button (string name, float x) {
		GUITexture button = new GameObject(name).AddComponent<GUITexture>();
		button.pixelInset = new Rect { x = x, width = 100, height = 60 };
		return button;
	}

	// one frame for one command; false once the game has quit
	public static bool Run (string line) {
		string[] w = line.Split(' ');
		// Commands are "click x y", "key Name" and "camera px py pz pitch yaw"; any other line,
		// even an empty one, runs a frame with no input, and a name that is not a KeyCode makes
		// Enum.Parse throw.
		Input.mouse = w[0] == "click";
		Input.key = w[0] == "key" ? Enum.Parse<KeyCode>(w[1]) : KeyCode.None;
		if(Input.mouse) Input.mousePosition = new Vector3(Number(w, 1), Number(w, 2), 0);
		if(w[0] == "camera") {
			Camera.main.transform.position = new Vector3(Number(w, 1), Number(w, 2), Number(w, 3));
			Camera.main.transform.rotation = Quaternion.Euler(Number(w, 4), Number(w, 5), 0);
		}
		foreach(MonoBehaviour s in scripts) Call(s, "Update");
		return !Application.quit;
	}

	static float Number (string[] w, int i) {
		return float.Parse(w[i], CultureInfo.InvariantCulture);
	}

	// Unity calls Start and Update by name
	static void Call (MonoBehaviour script, string method) {
		// Only non-public instance methods are looked up, so each script must declare Start and
		// Update that way, or GetMethod returns null and Invoke throws.
		script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(script, null);
	}

	// the buttons' line, then a line for each block under ImageTarget
	public static string Show () {
		string text = "color " + select.ColorTexture.texture.name + ", block " + select.BlockTexture.texture.name
			+ ", eraser " + manager.Eraser.texture.name;
		// Only direct children of ImageTarget are walked, and objects passed to Object.Destroy
		// fail the bool test. A White block at (0, 0.5, 0) reads "White Cube at (0.0, 0.5, 0.0)".
		foreach(Transform t in GameObject.Find("ImageTarget").transform) {
			Renderer r = t.GetComponent<Renderer>();
			if(t && r) {
				Vector3 p = t.position;
				// the third section: no "-0.0"
				text += string.Format(CultureInfo.InvariantCulture, "\n{0} {1} at ({2:0.0;-0.0;0.0}, {3:0.0;-0.0;0.0}, {4:0.0;-0.0;0.0})",
					r.material.name, t.name, p.x, p.y, p.z);
			}
		}
		return text;
	}
}
