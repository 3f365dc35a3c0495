// Plain stand-in of the Unity 4 engine (UnityEngine): the host's side of the engine. Only the host (the
// example and the tests) uses this file; the scripts call none of it. It plays frames, clears the scene,
// feeds input (tilt, keys, GUI controls known by their GUIStyle) and keeps what OnGUI drew in the last frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public class Drawn
		{
			public string text;
			public GUIStyle style;
			public Rect? rect;
			public float angle;
		}

		public static int frameCount;
		public static string levelAsked;
		public static Vector3 acceleration;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<GUIStyle> pressed = new HashSet<GUIStyle>();
		public static readonly HashSet<GUIStyle> held = new HashSet<GUIStyle>();
		public static readonly List<Drawn> drawn = new List<Drawn>();

		// One frame of step seconds: Start for each behaviour not yet started, then Update, coroutines,
		// LateUpdate and OnGUI. Keys and presses last this one frame.
		public static void Frame(float step)
		{
			frameCount++;
			Time.deltaTime = step * Time.timeScale;
			List<MonoBehaviour> behaviours = GameObject.scene.ToArray().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.live && !behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			Each(behaviours, "Update");
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour && behaviour.gameObject.activeInHierarchy)
					behaviour.Resume();
			Each(behaviours, "LateUpdate");
			drawn.Clear();
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.live)
				{
					GUI.matrix = Matrix4x4.identity;
					behaviour.Call("OnGUI");
				}
			keysDown.Clear();
			pressed.Clear();
		}

		static void Each(List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.live && behaviour.started)
					behaviour.Call(message);
		}

		// Destroys every object of the scene and stops its coroutines; static fields stay.
		public static void ClearScene()
		{
			foreach (GameObject o in GameObject.scene)
				o.Destroy();
			GameObject.scene.Clear();
		}
	}
}
