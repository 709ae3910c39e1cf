// Stand-in for the Unity engine's immediate-mode GUI: each call is recorded for the host (kind,
// rectangle on the screen, text, the style's normal background), and a click goes to the first
// Button or Toggle of the pass whose rectangle holds it.
using System.Collections.Generic;

namespace UnityEngine {

	public class GUIControl {
		public string kind, text, background;
		public Rect rect;
		public override string ToString () { return kind + " (" + rect + ") \"" + text + "\" " + background; }
	}

	public static class GUI {
		internal static Vector2? click;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		static GUIControl Draw (string kind, Rect r, string text, Object background) {
			if (groups.Count > 0) { r.x += groups.Peek().x; r.y += groups.Peek().y; }
			GUIControl c = new GUIControl { kind = kind, rect = r, text = text, background = background ? background.name : "" };
			Engine.Gui.Add(c);
			return c;
		}
		static Texture2D Background (GUIStyle style) { return style == null ? null : style.normal.background; }
		static bool Clicked (GUIControl c) {
			if (click == null || !c.rect.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		public static void Box (Rect position, string text) { Draw("Box", position, text, null); }
		public static void Box (Rect position, string text, GUIStyle style) { Draw("Box", position, text, Background(style)); }
		public static void Label (Rect position, string text, GUIStyle style) { Draw("Label", position, text, Background(style)); }
		public static void DrawTexture (Rect position, Texture image) { Draw("DrawTexture", position, "", image); }
		/// <summary>
		/// TextField gives back the text it was passed, so no typing ever changes it, and maxLength
		/// is ignored, unlike Unity, which returns the text as the user edits it.
		/// </summary>
		public static string TextField (Rect position, string text, int maxLength) {
			Draw("TextField", position, text, null);
			return text;
		}
		public static bool Button (Rect position, string text) { return Clicked(Draw("Button", position, text, null)); }
		public static bool Button (Rect position, string text, GUIStyle style) {
			return Clicked(Draw("Button", position, text, Background(style)));
		}
		public static bool Toggle (Rect position, bool value, string text, GUIStyle style) {
			return Clicked(Draw("Toggle", position, text, Background(style))) ? !value : value;
		}
		// Rectangles inside a group are relative to it.
		public static void BeginGroup (Rect position) {
			Vector2 origin = groups.Count > 0 ? groups.Peek() : new Vector2(0, 0);
			groups.Push(new Vector2(origin.x + position.x, origin.y + position.y));
		}
		public static void EndGroup () { groups.Pop(); }
	}

	public class GUIStyleState {
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
	}

	public class GUISkin : Object {}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAnchor { UpperLeft, MiddleCenter }
}
