using UnityEngine;

///	<summary>
///	Player settings and progress shared by every script. The saved ones are read back from PlayerPrefs
///	when the class is first used, and stored by Save().
///	</summary>

public static class UserPrefs
{
	public	static	int		totalLevels				=	52;
	//Checkpoints of each level's prefab, index 0 unused
	public	static	int[]	noOfGemsArr				=	{ 0, 1, 2, 3, 4, 1, 2, 3, 4, 1, 2, 3, 4, 1, 2, 3, 4, 1, 2, 3, 4, 1, 2, 3, 4, 1, 2, 3, 4, 1, 2, 3, 4, 1, 2, 3, 4, 1, 2, 3, 4, 1, 2, 3, 4, 1, 2, 3, 4, 1, 2, 3, 4 };
	public	static	int		currentLevel			=	PlayerPrefs.GetInt ("currentLevel", 1);
	public	static	int		maxUnlockLevel			=	PlayerPrefs.GetInt ("maxUnlockLevel", 1);
	public	static	int		episode					=	PlayerPrefs.GetInt ("episode", 1);
	public	static	bool	isSound					=	PlayerPrefs.GetInt ("isSound", 1) == 1;
	public	static	bool	isAccelerometer			=	PlayerPrefs.GetInt ("isAccelerometer", 0) == 1;
	public	static	int		bestServivalModeScore	=	PlayerPrefs.GetInt ("bestServivalModeScore", 0);
	public	static	int		rateUsCount				=	PlayerPrefs.GetInt ("rateUsCount", 0);
	public	static	bool	rateUsCheck				=	PlayerPrefs.GetInt ("rateUsCheck", 0) == 1;
	public	static	bool	isTimeStarted			=	PlayerPrefs.GetInt ("isTimeStarted", 0) == 1;
	//DateTime.ToBinary() of the moment the wait for the next level started
	public	static	string	systemDate				=	PlayerPrefs.GetString ("systemDate", string.Empty);
	//Stars of each level, index 0 unused
	public	static	int[]	starsArray				=	LoadStars ();
	//Chosen in the menu scene
	public	static	bool	isSurvivalMode;
	public	static	int		noOfGemsCollected;
	public	static	bool	isMapMaximize;
	//This is the Google Play build
	public	static	bool	isAmazon;
	//Nothing in this game opens an episode
	public	static	readonly	bool	episode2Open;
	public	static	readonly	bool	episode3Open;

	static int[] LoadStars ()
	{
		int[] stars = new int[totalLevels + 1];
		for (int level = 1; level <= totalLevels; level++)
			stars[level] = PlayerPrefs.GetInt ("stars" + level, 0);
		return stars;
	}

	public static void Save ()
	{
		PlayerPrefs.SetInt ("currentLevel", currentLevel);
		PlayerPrefs.SetInt ("maxUnlockLevel", maxUnlockLevel);
		PlayerPrefs.SetInt ("episode", episode);
		PlayerPrefs.SetInt ("isSound", isSound ? 1 : 0);
		PlayerPrefs.SetInt ("isAccelerometer", isAccelerometer ? 1 : 0);
		PlayerPrefs.SetInt ("bestServivalModeScore", bestServivalModeScore);
		PlayerPrefs.SetInt ("rateUsCount", rateUsCount);
		PlayerPrefs.SetInt ("rateUsCheck", rateUsCheck ? 1 : 0);
		PlayerPrefs.SetInt ("isTimeStarted", isTimeStarted ? 1 : 0);
		PlayerPrefs.SetString ("systemDate", systemDate);
		for (int level = 1; level <= totalLevels; level++)
			PlayerPrefs.SetInt ("stars" + level, starsArray[level]);
		PlayerPrefs.Save ();
	}
}
