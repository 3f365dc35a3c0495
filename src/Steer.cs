/*
 * Touch driving pad: each frame OnGUI reads five styled buttons into fields and public static
 * flags, and Update turns a held left or right button into a steering value in timer, kept between
 * -maxMovementTimer and maxMovementTimer.
 */
using UnityEngine;

[System.Serializable]
public class Steer : MonoBehaviour
{
	//On-screen driving controls
	public	GUIStyle	leftBtn;
	public	GUIStyle	rightBtn;
	public	GUIStyle	reverseBtn;
	public	GUIStyle	brakeBtn;
	public	GUIStyle	accelerateBtn;
	//Set by the dialogs and the countdown
	[System.NonSerialized] public static bool	brake;
	[System.NonSerialized] public static bool	forward;
	[System.NonSerialized] public static bool	back;
	[System.NonSerialized] public static bool	reverse;
	//Falls toward -maxMovementTimer while left is held, rises toward maxMovementTimer while right is held
	[System.NonSerialized] public static float	timer;
	[System.NonSerialized] public static float	maxMovementTimer = 1;
	bool left;
	bool right;

	/// <summary>
	/// Static fields outlive the scene, so each new Steer starts from neutral.
	/// </summary>
	public virtual void Start ()
	{
		forward = false;
		back = false;
		reverse = false;
		timer = 0;
	}

	public virtual void Update ()
	{
		// Left and right were set by the previous frame's OnGUI, and left wins if both are held.
		// With 0.02 s frames, holding left from 0 reaches -1 after 50 frames and stays there;
		// releasing both returns timer to 0 at once.
		if (left)
			timer = Mathf.Clamp (timer - Time.deltaTime, -maxMovementTimer, maxMovementTimer);
		else if (right)
			timer = Mathf.Clamp (timer + Time.deltaTime, -maxMovementTimer, maxMovementTimer);
		else
			timer = 0;
	}

	public virtual void OnGUI ()
	{
		GUILayout.BeginArea (new Rect (0, Screen.height / 1.5f, Screen.width, Screen.height / 3));
		GUILayout.BeginHorizontal ();
		left = GUILayout.RepeatButton (string.Empty, leftBtn, GUILayout.Width (Screen.width / 8), GUILayout.Height (Screen.height / 5));
		right = GUILayout.RepeatButton (string.Empty, rightBtn, GUILayout.Width (Screen.width / 8), GUILayout.Height (Screen.height / 5));
		GUILayout.FlexibleSpace ();
		// Button is true only in the frame of a press, so reverse flips once per tap.
		if (GUILayout.Button (string.Empty, reverseBtn, GUILayout.Width (Screen.width / 8), GUILayout.Height (Screen.height / 5)))
			reverse = !reverse;
		back = GUILayout.RepeatButton (string.Empty, brakeBtn, GUILayout.Width (Screen.width / 8), GUILayout.Height (Screen.height / 5));
		forward = GUILayout.RepeatButton (string.Empty, accelerateBtn, GUILayout.Width (Screen.width / 8), GUILayout.Height (Screen.height / 5));
		GUILayout.EndHorizontal ();
		GUILayout.EndArea ();
	}
}
