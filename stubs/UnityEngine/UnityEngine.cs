// A plain stand-in for the Unity engine: only the types and members that ClockAnimator uses.
// It renders nothing and runs no physics; GUI.Label keeps the texts drawn and Quaternion.Euler
// keeps its angles as given, so that the example can show them.
using System.Collections.Generic;

namespace UnityEngine {
	public class MonoBehaviour {
	}

	public class Transform {
		public Quaternion localRotation;
		public Vector3 position;
		public Rigidbody2D rigidbody2D;
		public Transform transform { get { return this; } }
	}

	public class Rigidbody2D {
		public Vector2 velocity;
		public float gravityScale;
	}

	public class GUIText {
	}

	public enum TextAnchor { UpperCenter }

	public class GUIStyle {
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin {
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle> ();

		public GUIStyle GetStyle (string styleName) {
			if (!styles.ContainsKey (styleName))
				styles[styleName] = new GUIStyle ();
			return styles[styleName];
		}
	}

	public static class GUI {
		public static GUISkin skin = new GUISkin ();
		// The texts drawn since the engine last cleared it.
		public static List<string> labels = new List<string> ();

		public static void Label (Rect position, string text, GUIStyle style) {
			labels.Add (text);
		}
	}

	public static class Screen {
		public static int width = 800, height = 600;
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x; this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}
}
