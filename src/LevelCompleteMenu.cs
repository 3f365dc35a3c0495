using System;
using UnityEngine;

[Serializable]
public class LevelCompleteMenu : MonoBehaviour
{
	public GUIStyle levelCompletedTexture;

	public GUIStyle goldenStar;

	public GUIStyle silverStar;

	public GUIStyle nextStyl;

	public GUIStyle restartStyle;

	public GUIStyle mainManuStyl;

	private bool showAdd;

	public SoundManager soundManagerScript;

	public virtual void Start()
	{
		// Margins scale with screen size, using integer division; for example, a 1280-pixel-wide
		// screen gives a right margin of 32 pixels.
		mainManuStyl.margin.right = Screen.width / 40;
		restartStyle.margin.right = Screen.width / 40;
		goldenStar.margin.bottom = Screen.height / 40;
		showAdd = true;
		Steer.brake = true;
	}

	public virtual void Update()
	{
		// The flag is cleared before the ad call, so the ad is tried at most once per menu
		// instance even though the level-complete state persists across frames. Amazon builds skip
		// it entirely.
		if (!UserPrefs.isAmazon && showAdd && PlayPref.gameState == GameStatus.levelComplete)
		{
			showAdd = false;
			ShowMopubAdOnLevelEnd();
		}
	}

	public virtual void ShowMopubAdOnLevelEnd()
	{
		Debug.Log("----------- Show MoPub Ad State: " + MoPubAndroidManager.INTERSTITIAL_AD_STATE);
		// The ad only shows if the interstitial has already loaded; otherwise nothing happens, and
		// there is no retry because showAdd is already false.
		if (MoPubAndroidManager.INTERSTITIAL_AD_STATE == MoPubAndroidManager.INTERSTITIAL_STATES.DID_LOAD)
		{
			MoPubAndroid.showInterstitalAd();
		}
	}

	public virtual void OnGUI()
	{
		if (PlayPref.gameState != GameStatus.levelComplete)
		{
			return;
		}
		// The panel is centred: on a 1280-wide screen, x is about 284 and width about 711, so its
		// middle sits at 640.
		GUILayout.BeginArea(new Rect(Screen.width / 4.5f, Screen.height / 4.5f, Screen.width / 1.8f, Screen.height / 1.8f), levelCompletedTexture);
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.Space(Screen.height / 13);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		// Star rating comes from LevelCounter.timer: 35 or more gives three gold stars, above 15
		// but below 35 gives two, and 15 or less gives one.
		if (LevelCounter.timer >= 35)
		{
			GUILayout.Label(string.Empty, goldenStar, GUILayout.Width(Screen.width / 13), GUILayout.Height(Screen.height / 13));
			GUILayout.Label(string.Empty, goldenStar, GUILayout.Width(Screen.width / 13), GUILayout.Height(Screen.height / 13));
			GUILayout.Label(string.Empty, goldenStar, GUILayout.Width(Screen.width / 13), GUILayout.Height(Screen.height / 13));
		}
		else if (LevelCounter.timer > 15)
		{
			GUILayout.Label(string.Empty, goldenStar, GUILayout.Width(Screen.width / 13), GUILayout.Height(Screen.height / 13));
			GUILayout.Label(string.Empty, goldenStar, GUILayout.Width(Screen.width / 13), GUILayout.Height(Screen.height / 13));
			GUILayout.Label(string.Empty, silverStar, GUILayout.Width(Screen.width / 13), GUILayout.Height(Screen.height / 13));
		}
		else if (LevelCounter.timer <= 15)
		{
			GUILayout.Label(string.Empty, goldenStar, GUILayout.Width(Screen.width / 13), GUILayout.Height(Screen.height / 13));
			GUILayout.Label(string.Empty, silverStar, GUILayout.Width(Screen.width / 13), GUILayout.Height(Screen.height / 13));
			GUILayout.Label(string.Empty, silverStar, GUILayout.Width(Screen.width / 13), GUILayout.Height(Screen.height / 13));
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if (GUILayout.Button(string.Empty, mainManuStyl, GUILayout.Width(Screen.width / 7), GUILayout.Height(Screen.height / 5)))
		{
			Application.LoadLevel("MenuScene");
		}
		if (GUILayout.Button(string.Empty, restartStyle, GUILayout.Width(Screen.width / 7), GUILayout.Height(Screen.height / 5)))
		{
			// The restart button reloads MainScene and resets gameState, so this menu stops
			// drawing.
			Application.LoadLevel("MainScene");
			PlayPref.gameState = GameStatus.ready;
		}
		if (GUILayout.Button(string.Empty, nextStyl, GUILayout.Width(Screen.width / 7), GUILayout.Height(Screen.height / 5)))
		{
			// Advancing from the highest unlocked level unlocks the next one; replaying an earlier
			// level only moves currentLevel forward.
			if (UserPrefs.currentLevel == UserPrefs.maxUnlockLevel)
			{
				UserPrefs.maxUnlockLevel++;
				UserPrefs.currentLevel++;
				UserPrefs.Save();
			}
			else
			{
				UserPrefs.currentLevel++;
				UserPrefs.Save();
			}
			// Passing the last level clamps both counters to totalLevels and returns to the menu.
			if (UserPrefs.currentLevel > UserPrefs.totalLevels)
			{
				UserPrefs.maxUnlockLevel = UserPrefs.totalLevels;
				UserPrefs.currentLevel = UserPrefs.totalLevels;
				Application.LoadLevel("MenuScene");
				UserPrefs.Save();
			}
			else if ((UserPrefs.episode == 1 && UserPrefs.currentLevel <= 20) || (UserPrefs.episode == 2 && UserPrefs.currentLevel <= 40) || (UserPrefs.episode == 1 && UserPrefs.currentLevel > 20 && UserPrefs.episode2Open) || (UserPrefs.episode == 2 && UserPrefs.currentLevel > 40 && UserPrefs.episode3Open) || UserPrefs.episode == 3)
			{
				// This branch is reached when the next level lies within the current episode (1–20
				// for episode 1, 21–40 for episode 2), the next episode is open, or the episode is
				// 3. For example, level 20 finished with episode2Open gives level 21 and episode
				// 2.
				if (UserPrefs.currentLevel > 20 && UserPrefs.currentLevel <= 40)
				{
					UserPrefs.episode = 2;
				}
				if (UserPrefs.currentLevel > 40 && UserPrefs.currentLevel <= UserPrefs.totalLevels)
				{
					UserPrefs.episode = 3;
				}
				PlayPref.gameState = GameStatus.ready;
				Application.LoadLevel("MainScene");
			}
			else
			{
				// The next episode is locked, so the player returns to the menu; the advanced
				// level was already saved above.
				Application.LoadLevel("MenuScene");
			}
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
