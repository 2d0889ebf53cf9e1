//plain stand-in for the Unity engine: only the members that src/ and example/ call; it "draws" to the console as text
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// This stub only checks for null, unlike Unity, which also treats destroyed objects as
		/// false.
		/// </summary>
		public static implicit operator bool (Object o) { return (object)o != null; }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// This stub copies only the tag and needs a Transform as the original, unlike Unity,
			// which clones the whole object with its components.
			var copy = new GameObject { tag = ((Transform)original).gameObject.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			GameObject.scene.Add(copy);
			Console.WriteLine("instantiate " + copy.tag + " at " + position);
			return copy.transform;
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// FindGameObjectsWithTag finds only the objects made by Instantiate, unlike Unity, which
		/// finds every active object that has the tag.
		/// </summary>
		internal static List<GameObject> scene = new List<GameObject>(); //only Instantiate places objects here
		List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		public GameObject () { transform = new Transform { gameObject = this }; }
		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public Component GetComponent (Type type) { return components.Find(type.IsInstanceOfType); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return scene.FindAll(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component {
		static List<(MonoBehaviour target, string method, float due)> calls = new List<(MonoBehaviour, string, float)>();
		public void Invoke (string methodName, float time) { calls.Add((this, methodName, Time.time + time)); }
		//runs the Invoke calls that are due; the example calls it each frame
		public static void RunInvokes () {
			var due = calls.FindAll(c => c.due <= Time.time);
			calls.RemoveAll(c => c.due <= Time.time);
			// GetMethod finds only public methods, so a private method name fails here, unlike
			// Unity's Invoke, which also calls private methods.
			foreach (var c in due) c.target.GetType().GetMethod(c.method).Invoke(c.target, null);
		}
	}

	public static class Time { public static float time; }

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void Translate (Vector3 translation) { position = position + rotation * translation; }
		public void Rotate (Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
	}

	public class Camera : Component {
		/// <summary>
		/// These are fixed values, unlike Unity, which reports the real size of the screen.
		/// </summary>
		public int pixelWidth = 800, pixelHeight = 600;
		public float fieldOfView = 60;
		public Vector3 WorldToViewportPoint (Vector3 position) {
			var q = transform.rotation;
			var p = new Quaternion(-q.x, -q.y, -q.z, q.w) * (position + transform.position * -1); //into the camera's own axes
			float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * p.z; //half the view's height at that depth
			return new Vector3(0.5f + p.x / (h * pixelWidth / pixelHeight) / 2, 0.5f + p.y / h / 2, p.z);
		}
	}

	public class Texture : Object { }

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		static string F (float v) { return (MathF.Round(v, 1) + 0f).ToString("0.0"); } //+0 turns -0 into 0
		public override string ToString () { return "(" + F(x) + ", " + F(y) + ", " + F(z) + ")"; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		static Quaternion Turn (Vector3 axis, float degrees) {
			float h = degrees * Mathf.Deg2Rad / 2, s = Mathf.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, Mathf.Cos(h));
		}
		//z first, then x, then y
		public static Quaternion Euler (Vector3 e) { return Turn(Vector3.up, e.y) * Turn(Vector3.right, e.x) * Turn(Vector3.forward, e.z); }
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf {
		public const float PI = (float)Math.PI, Deg2Rad = PI / 180;
		public static float Round (float f) { return (float)Math.Round(f); }
		public static float Sin (float f) { return (float)Math.Sin(f); }
		public static float Cos (float f) { return (float)Math.Cos(f); }
		public static float Atan (float f) { return (float)Math.Atan(f); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class Debug { public static void Log (object message) { Console.WriteLine(message); } }

	public enum KeyCode { W, A, S, D, Space, LeftAlt, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode>(); //set by the example each frame
		public static bool GetKey (KeyCode key) { return held.Contains(key); }
	}

	public enum EventType { MouseUp, Repaint }

	public class Event {
		public static Event current;
		public EventType type;
		public int control; //the control a MouseUp clicks
		public float value; //where a clicked slider is dragged to
		internal int controls; //controls met so far in this pass
		internal bool Clicked (int id) { return type == EventType.MouseUp && control == id; }
	}

	public static class GUILayout {
		static string row; //the horizontal group's line, null outside one
		static void Put (string s) {
			if (Event.current.type != EventType.Repaint) return;
			if (row == null) Console.WriteLine(s);
			else row += (row == "" ? "" : " ") + s;
		}
		public static bool Button (string text) {
			int id = ++Event.current.controls;
			Put(id + "[" + text + "]");
			return Event.current.Clicked(id);
		}
		public static void Label (string text) { Put(text); }
		public static bool Toggle (bool value, string text) {
			int id = ++Event.current.controls;
			Put(id + (value ? "[x] " : "[ ] ") + text);
			return value != Event.current.Clicked(id);
		}
		public static float HorizontalSlider (float value, float leftValue, float rightValue) {
			int id = ++Event.current.controls;
			Put(id + "<" + value + ">");
			return Event.current.Clicked(id) ? Event.current.value : value;
		}
		public static void BeginHorizontal () { row = ""; }
		public static void EndHorizontal () {
			string s = row;
			row = null;
			Put(s);
		}
	}

	public static class GUIUtility {
		internal static float turn; //degrees applied to what is drawn next
		/// <summary>
		/// This stub ignores the pivot and only adds up the angle, unlike Unity, which rotates the
		/// GUI matrix around the pivot.
		/// </summary>
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) { turn += angle; }
	}

	public static class Graphics {
		public static void DrawTexture (Rect position, Texture image) {
			Console.WriteLine("arrow at (" + Math.Round(position.x) + ", " + Math.Round(position.y) + ") size " + position.width + " turned " + Math.Round(GUIUtility.turn, 1));
		}
	}
}
