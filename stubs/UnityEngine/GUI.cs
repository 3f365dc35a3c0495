// Plain stand-in of the Unity 4 engine (UnityEngine): the immediate GUI. Nothing is laid out or rendered:
// each control and styled area drawn in a frame is kept in Host.drawn (text, style, rect where there is one,
// and the GUI rotation), and a control is pressed or held by the host through its GUIStyle.
using System;

namespace UnityEngine
{
	public class GUIStyle
	{
		public RectOffset margin = new RectOffset();
		public GUIStyleState normal = new GUIStyleState();
	}

	public class RectOffset
	{
		public int right, bottom;
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUILayoutOption
	{
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void BeginArea(Rect screenRect, GUIStyle style) { GUI.Draw(null, style, screenRect); }
		public static void EndArea() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void FlexibleSpace() { }
		public static void Space(float pixels) { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Draw(text, style, null); }

		// True once, in the frame the host pressed the control.
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.Draw(text, style, null);
			return Host.pressed.Remove(style);
		}

		// True in every frame while the host holds the control.
		public static bool RepeatButton(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.Draw(text, style, null);
			return Host.held.Contains(style);
		}
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void BeginGroup(Rect position) { }
		public static void BeginGroup(Rect position, GUIStyle style) { Draw(null, style, position); }
		public static void EndGroup() { }
		public static void Box(Rect position, string text, GUIStyle style) { Draw(text, style, position); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw(text, style, position);
			return Host.pressed.Remove(style);
		}

		internal static void Draw(string text, GUIStyle style, Rect? rect)
		{
			float angle = (float)(Math.Atan2(matrix.m10, matrix.m00) * 180 / Math.PI);
			Host.drawn.Add(new Host.Drawn { text = text, style = style, rect = rect, angle = angle });
		}
	}

	public static class GUIUtility
	{
		// Turns what is drawn next by angle degrees around the pivot.
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			double radians = angle * Math.PI / 180;
			float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians);
			Matrix4x4 turn = new Matrix4x4 {
				m00 = c, m01 = -s, m03 = pivot.x - c * pivot.x + s * pivot.y,
				m10 = s, m11 = c, m13 = pivot.y - s * pivot.x - c * pivot.y };
			GUI.matrix = turn * GUI.matrix;
		}
	}
}
