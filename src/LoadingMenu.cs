/*
 * Shows a full-screen loading screen while MainScene loads asynchronously. Start sizes the label
 * margins from the screen, starts the Spinner coroutine and begins the load. OnGUI draws the
 * background and a "Loading" label whose trailing dots Spinner animates.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadingMenu : MonoBehaviour
{
	public GUIStyle bgImage;
	public GUIStyle lblStyle;
	public int texture;
	public string dots;

	public virtual void Start ()
	{
		lblStyle.margin.bottom = Screen.height / 17;

		lblStyle.margin.right = Screen.width / 4;
		texture = 0;
		
		StartCoroutine_Auto (Spinner ());
		
		Application.LoadLevelAsync ("MainScene");
	}


	public virtual void Update ()
	{
	}


	public virtual void OnGUI ()
	{

		GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height), bgImage);
		GUILayout.BeginVertical ();

		GUILayout.FlexibleSpace ();
		GUILayout.BeginHorizontal ();
		GUILayout.FlexibleSpace ();
		GUILayout.Label ("Loading" + dots, lblStyle, GUILayout.Width (Screen.width / 3), GUILayout.Height (Screen.height / 9));
		
		GUILayout.EndHorizontal ();
		GUILayout.EndVertical ();
		GUILayout.EndArea ();
	}

	/// <summary>
	/// Advances the counter every 0.3 seconds and sets dots from its remainder by 4, cycling
	/// through none, one, two and three dots.
	/// </summary>
	public virtual IEnumerator Spinner ()
	{
		while (true)
		{
			texture++;
			if (texture % 4 == 0)
				dots = string.Empty;
			else if (texture % 4 == 1)
				
				dots = "."; else if (texture % 4 == 2)
				
				dots = ".."; else if (texture % 4 == 3)
				
				dots = "...";
			
			yield return new WaitForSeconds (0.3f);
		}
	}
}
