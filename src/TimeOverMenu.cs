using UnityEngine;

[System.Serializable]
public class TimeOverMenu : MonoBehaviour
{
	//Variable decleration for Textures
	public	GUIStyle	timeOverStyle;
	public	GUIStyle	restartStyle;
	public	GUIStyle	skipBtnStyl;
	public	GUIStyle	mainManuStyl;
	public	GUIStyle	endDialogBg;
	public	GUIStyle	waitForSecondDialog;
	public	GUIStyle	okBtn;
	public	GUIStyle	yesBtn;
	public	GUIStyle	noBtn;
	public	static	bool	waitForUnlocking;
	
	/// <summary>
	/// Start main process of TimeOverMenu Scipt. This function will be called only once.
	/// </summary>
	
	public void Start ()
	{
		// Right margin of Main Button
		mainManuStyl.margin.right	=	Screen.width / 40;	
		// Right margin of Restart Button
		restartStyle.margin.right	=	Screen.width / 40;
		// Right margin of yes Button
		yesBtn.margin.right			=	Screen.width / 30;
		if (UserPrefs.isTimeStarted == true)
		{
			//Wait time limit is over, unlock next level.
			if( (300 - DateTimeDifference.dateDifferenceInSeconds()) <= 0)
			{
				UserPrefs.maxUnlockLevel++;
				//Wait time limit is over, reseting flag
				UserPrefs.isTimeStarted = false;
				UserPrefs.Save ();
			}
		}
		Steer.brake	=	true;
	}
	
	/// <summary>
	/// It is custom functions which called every frame. 
	/// </summary>
	
	public void Update ()
	{	
	}
	
	/// <summary>
	/// The OnGUI function will be called for rendering and handling GUI events.
	/// </summary>
	
	public void OnGUI ()
	{
		if (waitForUnlocking == false)
		{
			if (PlayPref.gameState == GameStatus.gameOver)
			{
				//"dialogbg.png" Risizing
				GUILayout.BeginArea(new Rect( Screen.width / 4.5f, Screen.height / 4.5f, Screen.width / 1.8f, Screen.height / 1.8f), timeOverStyle);
				GUILayout.BeginVertical();
				
				GUILayout.FlexibleSpace();
				GUILayout.Space			(Screen.height / 5);
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace ();
				
				//Button for Loading MenuScene
				if (GUILayout.Button (string.Empty, mainManuStyl, GUILayout.Width (Screen.width / 7), GUILayout.Height (Screen.height / 5)))
				{
					Application.LoadLevel ("MenuScene");
				}
				
				//Button for Loading MainScene
				if (GUILayout.Button (string.Empty, restartStyle, GUILayout.Width (Screen.width / 7), GUILayout.Height (Screen.height / 5)))
				{
					Application.LoadLevel ("MainScene");
					PlayPref.gameState = GameStatus.ready;
				}
				
				//Button for skipping to the next level
				if (GUILayout.Button (string.Empty, skipBtnStyl, GUILayout.Width (Screen.width / 7), GUILayout.Height (Screen.height / 5)))
				{
					//Check whether Episode is 2 or not
					if (UserPrefs.episode == 2)
					{
						//Version of game is not Amazon distribution
						if (UserPrefs.isAmazon == false)
						{
							//Max unlocked level greater then or equal to 40 and current level is also greater then or equal to 40
							if (UserPrefs.maxUnlockLevel >= 40 && UserPrefs.currentLevel >= 40)
							{
								Application.LoadLevel("MenuScene");
							}
							//Current level is lesser then unlock max level
							else if (UserPrefs.currentLevel < UserPrefs.maxUnlockLevel)
							{
								UserPrefs.currentLevel ++;	
								UserPrefs.Save();
								PlayPref.gameState = GameStatus.ready;
								Application.LoadLevel ("MainScene");
							}
							//Current level is equals to unlock max level
							else if (UserPrefs.currentLevel == UserPrefs.maxUnlockLevel)
							{	
								UserPrefs.currentLevel ++;
								UserPrefs.maxUnlockLevel ++;
								UserPrefs.Save();
								PlayPref.gameState = GameStatus.ready;
								Application.LoadLevel ("MainScene");
							}
						}
						//Version of game is Amazon distribution
						else
						{
							if (UserPrefs.maxUnlockLevel >= UserPrefs.totalLevels && UserPrefs.currentLevel >= UserPrefs.totalLevels)
							{
								Application.LoadLevel("MenuScene");
							}
							//Current level is lesser then unlock max level
							else if (UserPrefs.currentLevel < UserPrefs.maxUnlockLevel)
							{
								UserPrefs.currentLevel ++;	
								UserPrefs.Save();
								PlayPref.gameState = GameStatus.ready;
								Application.LoadLevel ("MainScene");
							}
							//Current level is equals to unlock max level
							else if (UserPrefs.currentLevel == UserPrefs.maxUnlockLevel)
							{	
								UserPrefs.currentLevel ++;
								UserPrefs.maxUnlockLevel ++;
								UserPrefs.Save();
								PlayPref.gameState = GameStatus.ready;
								Application.LoadLevel ("MainScene");
							}
						}
					}
					//Episode is 3
					else if (UserPrefs.episode == 3)
					{
						//Max unlocked level and current level reached 52
						if (UserPrefs.maxUnlockLevel >= UserPrefs.totalLevels && UserPrefs.currentLevel >= UserPrefs.totalLevels)
						{
							Application.LoadLevel("MenuScene");
						}
						//Current level is lesser then unlock max level
						else if (UserPrefs.currentLevel < UserPrefs.maxUnlockLevel)
						{
							UserPrefs.currentLevel ++;	
							UserPrefs.Save();
							PlayPref.gameState = GameStatus.ready;
							Application.LoadLevel ("MainScene");
						}
						//Current level is equals to unlock max level
						else if (UserPrefs.currentLevel == UserPrefs.maxUnlockLevel)
						{	
							UserPrefs.currentLevel ++;
							UserPrefs.maxUnlockLevel ++;
							UserPrefs.Save();
							PlayPref.gameState = GameStatus.ready;
							Application.LoadLevel ("MainScene");
						}
					}
					//Episode is 1
					else
					{
						//Version of game is not Amazon distribution
						if (UserPrefs.isAmazon == false)
						{	
							//Next level is still locked
							if (UserPrefs.currentLevel >= UserPrefs.maxUnlockLevel && UserPrefs.currentLevel < 20)
							{
								//Timer is starts
								if (UserPrefs.isTimeStarted == true)
								{
									waitForUnlocking = true;	
								}
								//Timer is not started yet
								else
								{
									//flag to start timer
									UserPrefs.isTimeStarted = true;	
									UserPrefs.systemDate = System.DateTime.Now.ToBinary().ToString();
									UserPrefs.Save();
									waitForUnlocking = true;
								}
							}
							//Max unlock Lesvel is crossed 20
							else if (UserPrefs.maxUnlockLevel >= 20 && UserPrefs.currentLevel > 20)
							{
								Application.LoadLevel("MenuScene");
							}
							//Otherwise reload MainScene
							else
							{
								PlayPref.gameState	=	GameStatus.ready;
								Application.LoadLevel ("MainScene");
							}
						}
						//Version of game is Amazon distribution
						else
						{
							if (UserPrefs.maxUnlockLevel >= UserPrefs.totalLevels && UserPrefs.currentLevel >= UserPrefs.totalLevels)
							{
								Application.LoadLevel("MenuScene");
							}
							//Current level is lesser then unlock max level
							else if (UserPrefs.currentLevel < UserPrefs.maxUnlockLevel)
							{
								UserPrefs.currentLevel ++;	
								UserPrefs.Save();
								PlayPref.gameState = GameStatus.ready;
								Application.LoadLevel ("MainScene");
							}
							//Current level is equals to unlock max level
							else if (UserPrefs.currentLevel == UserPrefs.maxUnlockLevel)
							{	
								UserPrefs.currentLevel ++;
								UserPrefs.maxUnlockLevel ++;
								UserPrefs.Save();
								PlayPref.gameState = GameStatus.ready;
								Application.LoadLevel ("MainScene");
							}
						}
					}
				}

				GUILayout.FlexibleSpace ();
				
				GUILayout.EndHorizontal();
				
				GUILayout.FlexibleSpace ();
				
				GUILayout.EndVertical();
				
				GUILayout.EndArea();
			}	
			else if (PlayPref.gameState == GameStatus.quit)
			{
				//"dialogbg.png" Risizing
				GUILayout.BeginArea (new Rect (Screen.width / 4.5f, Screen.height / 4.5f, Screen.width / 1.8f, Screen.height / 1.8f), endDialogBg);
				GUILayout.BeginVertical();
				
				GUILayout.FlexibleSpace();
				GUILayout.Space	(Screen.height / 5);
				GUILayout.BeginHorizontal();
				
				GUILayout.FlexibleSpace ();
				
				//Button for Loading MenuScene
				if (GUILayout.Button (string.Empty, yesBtn, GUILayout.Width (Screen.width / 6.5f), GUILayout.Height (Screen.height / 4.5f)))
				{
					if (UserPrefs.noOfGemsCollected > UserPrefs.bestServivalModeScore && UserPrefs.isSurvivalMode == true)
					{
						UserPrefs.bestServivalModeScore = UserPrefs.noOfGemsCollected;
						UserPrefs.Save ();
					}
					Application.LoadLevel("MenuScene");
				}
				
				if (GUILayout.Button (string.Empty, noBtn, GUILayout.Width (Screen.width / 6.5f), GUILayout.Height (Screen.height / 4.5f)))
				{
					PlayPref.gameState = GameStatus.normal;
				}

				GUILayout.FlexibleSpace ();	
				GUILayout.EndHorizontal();
				
				GUILayout.FlexibleSpace ();
				
				GUILayout.EndVertical();
				GUILayout.EndArea();
			}
		}
		else
		{
			//time dialog showing box
			GUILayout.BeginArea (new Rect(Screen.width / 6, Screen.height / 6, Screen.width / 1.5f, Screen.height / 1.5f), waitForSecondDialog);
			GUILayout.BeginVertical();
			
			GUILayout.FlexibleSpace();
			GUILayout.Space	(Screen.height / 3);
			GUILayout.BeginHorizontal();
			
			GUILayout.FlexibleSpace ();
			
			if (GUILayout.Button (string.Empty, okBtn, GUILayout.Width (Screen.width / 7), GUILayout.Height (Screen.height / 6)))
			{
				waitForUnlocking = false;
				Application.LoadLevel("MenuScene");
			}
			
			GUILayout.FlexibleSpace ();			
			GUILayout.EndHorizontal();
			
			GUILayout.FlexibleSpace ();
			
			GUILayout.EndVertical();
			
			GUILayout.EndArea();
		}
	}
}
