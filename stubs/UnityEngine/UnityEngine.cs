// Stand-in for the Unity engine: only what the four scripts and the host call; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed && !(o is Component c && c.gameObject.destroyed);
		}

		public static void Destroy (Object o) {
			// This marks the object dead at once, so it drops out of bool tests, Find and Raycast
			// in the same frame; Unity delays destruction until after the current Update loop.
			o.destroyed = true;
		}

		// a copy with its children, names, tags and components, at that pose
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here, and the cast throws for anything else; Unity's
			// Instantiate also clones a component or other object.
			GameObject o = (GameObject)original;
			GameObject g = new GameObject(o.name);
			g.tag = o.tag;
			foreach(Component c in o.parts) {
				if(!(c is Transform)) {
					Component k = (Component)c.MemberwiseClone();
					k.gameObject = g;
					g.parts.Add(k);
				}
			}
			foreach(Transform t in o.transform) {
				((GameObject)Instantiate(t.gameObject, t.localPosition, t.localRotation)).transform.parent = g.transform;
			}
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> parts = new List<Component>();
		internal bool active = true;
		public string tag;
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		// in the scene: not destroyed, and active with all its parents
		internal bool Live {
			get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.Live); }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T> () where T : Component {
			foreach(Component c in parts) {
				if(c is T) return (T)c;
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			parts.Add(c);
			return c;
		}

		public void SetActive (bool value) {
			active = value;
		}

		public static GameObject Find (string name) {
			foreach(GameObject g in all) {
				if(g.Live && g.name == name) return g;
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public GUITexture guiTexture {
			get { return GetComponent<GUITexture>(); }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component { }

	public class Material : Object { }

	public class Texture : Object { }

	public class Renderer : Component {
		public Material material;
	}

	public class BoxCollider : Component {
		public Vector3 size;
	}

	public class GUITexture : Component {
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest (Vector2 p) {
			Rect r = pixelInset;
			return p.x >= r.x && p.x < r.x + r.width && p.y >= r.y && p.y < r.y + r.height;
		}
	}

	public class Transform : Component, IEnumerable {
		Transform up;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;

		// keeps the world pose, as in Unity
		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if(up != null) up.children.Remove(this);
				up = value;
				if(up != null) up.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
		}

		public Quaternion rotation {
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		public void Rotate (float x, float y, float z, Space relativeTo) {
			rotation = Quaternion.Euler(x, y, z) * rotation;
		}

		/// <summary>
		/// This matches only the exact name of a direct child; Unity's also follows a path with
		/// slashes.
		/// </summary>
		public Transform FindChild (string name) {
			foreach(Transform t in children) {
				if(t.name == name) return t;
			}
			return null;
		}

		public IEnumerator GetEnumerator () {
			return children.GetEnumerator();
		}
	}

	public class Camera : Component {
		public static Camera main {
			get {
				foreach(GameObject g in GameObject.all) {
					if(g.Live && g.tag == "MainCamera") return g.GetComponent<Camera>();
				}
				return null;
			}
		}

		// field of view 60 on a 640 x 480 screen, origin bottom left
		public Ray ScreenPointToRay (Vector3 p) {
			float f = (float)Math.Tan(Math.PI / 6) / 240;
			return new Ray(transform.position, transform.rotation * new Vector3((p.x - 320) * f, (p.y - 240) * f, 1));
		}
	}

	public static class Physics {
		// the nearest box collider; a tie goes to the newest: a block's face, not the cell under it
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach(GameObject g in GameObject.all) {
				BoxCollider b = g.GetComponent<BoxCollider>();
				if(b == null || !g.Live) continue;
				Quaternion back = Quaternion.Inverse(g.transform.rotation);
				Vector3 o = back * (ray.origin - g.transform.position);
				Vector3 d = back * ray.direction;
				float near = 0;
				float far = float.MaxValue;
				if(Slab(o.x, d.x, b.size.x, ref near, ref far) && Slab(o.y, d.y, b.size.y, ref near, ref far)
					&& Slab(o.z, d.z, b.size.z, ref near, ref far) && near < best + 0.0001f) {
					best = near;
					hit.transform = g.transform;
				}
			}
			return hit.transform != null;
		}

		static bool Slab (float o, float d, float size, ref float near, ref float far) {
			float h = size / 2;
			if(Math.Abs(d) < 1e-6f) return Math.Abs(o) <= h;
			float a = (-h - o) / d;
			float b = (h - o) / d;
			near = Math.Max(near, Math.Min(a, b));
			far = Math.Min(far, Math.Max(a, b));
			return near <= far;
		}
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			// The direction is kept as given, not normalised as Unity's Ray does.
			this.direction = direction;
		}
	}

	public struct Rect {
		public float x, y, width, height;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float f) {
			return new Vector3(a.x * f, a.y * f, a.z * f);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		// Unity's rule: z first, then x, then y; Euler(90, 0, 0) turns up to front
		public static Quaternion Euler (float x, float y, float z) {
			return Turn(y, 0, 1, 0) * Turn(x, 1, 0, 0) * Turn(z, 0, 0, 1);
		}

		static Quaternion Turn (float degrees, float ax, float ay, float az) {
			double h = degrees * Math.PI / 360;
			float s = (float)Math.Sin(h);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
		}

		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			float tx = 2 * (q.y * v.z - q.z * v.y);
			float ty = 2 * (q.z * v.x - q.x * v.z);
			float tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty,
				v.y + q.w * ty + q.z * tx - q.x * tz,
				v.z + q.w * tz + q.x * ty - q.y * tx);
		}
	}

	public static class Input {
		internal static bool mouse;
		internal static KeyCode key;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown (int button) {
			// Only button 0 can report a press here, unlike Unity, where 1 and 2 are the right and
			// middle buttons.
			return button == 0 && mouse;
		}

		public static bool GetKey (KeyCode k) {
			return key == k;
		}
	}

	public enum KeyCode { None, Escape }

	public enum Space { World }

	public static class Application {
		internal static bool quit;

		public static void Quit () {
			quit = true;
		}
	}

	public static class Debug {
		/// <summary>
		/// This draws nothing; in Unity the ray shows in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public struct Color {
		public static Color red;
	}
}
