 /*
  * Draws a rate-us dialog with immediate-mode GUI on frames when the shared game state is rateUs.
  * Both buttons set the state to levelComplete, which hides the dialog on the next frame. Skip
  * resets UserPrefs.rateUsCount. Rate opens one of two store pages, chosen by UserPrefs.isAmazon,
  * then sets UserPrefs.rateUsCheck and saves it.
  */
 using UnityEngine;

public class RateUsDialog : MonoBehaviour
{
  public 	GUIStyle	rateUsDialogBg;
  public 	GUIStyle	rateUsBtn;
  public 	GUIStyle	skipBtn;
  [System.NonSerialized] public static bool	rateUs;
  [System.NonSerialized] public static GameObject soundManagerScript;
  [System.NonSerialized] public static GameObject reverseSoundManagerScript;
	public virtual void Start ()
	{
		rateUs=false;
		// Integer division, so a 1920-pixel-wide screen gives a 64-pixel margin.
		skipBtn.margin.right = Screen.width/30;
		
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	
	}
	
	public virtual void OnGUI ()
	{
		if(PlayPref.gameState==GameStatus.rateUs)
		{ 
			// Starting at one sixth of each dimension with a size of two thirds centres the panel,
			// leaving equal sixths on both sides.
			GUILayout.BeginArea(new Rect(Screen.width/6,Screen.height/6, Screen.width/1.5f,Screen.height/1.5f), rateUsDialogBg);
				GUILayout.BeginVertical();
					GUILayout.FlexibleSpace();
					// Pushes the button row below the dialog artwork at the top of the panel.
					GUILayout.Space(Screen.height/3.5f);
						GUILayout.BeginHorizontal();
							GUILayout.FlexibleSpace();
							// Both buttons are the same size, so the flexible spaces on each side
							// keep the pair centred.
							if (GUILayout.Button("", skipBtn,GUILayout.Width(Screen.width/5.5f), GUILayout.Height(Screen.height/6.5f)))
							{
								PlayPref.gameState=GameStatus.levelComplete;
								UserPrefs.rateUsCount=0;
						
							}		
							if (GUILayout.Button("",rateUsBtn, GUILayout.Width(Screen.width/5.5f), GUILayout.Height(Screen.height/6.5f)))
							{
							if(!UserPrefs.isAmazon)
							{
									Application.OpenURL("market://details?id=com.zalnoro.monster.truck.driving");
							}
							else
							{
								Application.OpenURL("https://www.amazon.com/gp/mas/dl/android/com.zalnoro.monster.truck.driving");
							}
								PlayPref.gameState=GameStatus.levelComplete;
								UserPrefs.rateUsCheck=true;
								UserPrefs.Save();
							}
						
							GUILayout.FlexibleSpace();
						GUILayout.EndHorizontal();
					GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
			GUILayout.EndArea();		
		}	
	}
}
