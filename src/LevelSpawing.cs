/*
 * Builds the scene for the current level: Start places a themed environment chosen by
 * UserPrefs.currentLevel and then calls spawnNextLevel. spawnNextLevel instantiates one level
 * prefab and publishes the finish line and checkpoint transforms to MiniMap's static fields. In
 * normal mode the prefab is picked by the remainder of currentLevel divided by
 * UserPrefs.totalLevels, and the number of checkpoints to look up comes from
 * UserPrefs.noOfGemsArr. In survival mode a single gem prefab is dropped at a random spot instead.
 * All state is read from UserPrefs statics and written to MiniMap statics, and the prefab fields
 * are never assigned in this code, so they must be filled in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class LevelSpawing : MonoBehaviour
{
	public Transform mainLevelBasePrefab;
	/// <summary>
	/// Fifty-two level prefabs indexed by the level remainder. Remainders 1–20 spawn at z 52, 21–40
	/// at the origin and 41–52 at a shared negative offset. levelPrefabs52 also serves every
	/// remainder outside 1–51, including 0.
	/// </summary>
	public Transform levelPrefabs1;
	public Transform levelPrefabs2;
	public Transform levelPrefabs3;
	public Transform levelPrefabs4;
	public Transform levelPrefabs5;
	public Transform levelPrefabs6;
	public Transform levelPrefabs7;
	public Transform levelPrefabs8;
	public Transform levelPrefabs9;
	public Transform levelPrefabs10;
	public Transform levelPrefabs11;
	public Transform levelPrefabs12;
	public Transform levelPrefabs13;
	public Transform levelPrefabs14;
	public Transform levelPrefabs15;
	public Transform levelPrefabs16;
	public Transform levelPrefabs17;
	public Transform levelPrefabs18;
	public Transform levelPrefabs19;
	public Transform levelPrefabs20;
	public Transform levelPrefabs21;
	public Transform levelPrefabs22;
	public Transform levelPrefabs23;
	public Transform levelPrefabs24;
	public Transform levelPrefabs25;
	public Transform levelPrefabs26;
	public Transform levelPrefabs27;
	public Transform levelPrefabs28;
	public Transform levelPrefabs29;
	public Transform levelPrefabs30;
	public Transform levelPrefabs31;
	public Transform levelPrefabs32;
	public Transform levelPrefabs33;
	public Transform levelPrefabs34;
	public Transform levelPrefabs35;
	public Transform levelPrefabs36;
	public Transform levelPrefabs37;
	public Transform levelPrefabs38;
	public Transform levelPrefabs39;
	public Transform levelPrefabs40;
	public Transform levelPrefabs41;
	public Transform levelPrefabs42;
	public Transform levelPrefabs43;
	public Transform levelPrefabs44;
	public Transform levelPrefabs45;
	public Transform levelPrefabs46;
	public Transform levelPrefabs47;
	public Transform levelPrefabs48;
	public Transform levelPrefabs49;
	public Transform levelPrefabs50;
	public Transform levelPrefabs51;
	public Transform levelPrefabs52;

	/// <summary>
	/// Spawned only in survival mode, at a random point, in place of a level prefab.
	/// </summary>
	public Transform gemPrefeb;
	/// <summary>
	/// Environment prefabs placed by Start for levels up to 20, 21–40 and 41–60 respectively.
	/// </summary>
	public Transform Desert;
	public Transform StoneAge;
	public Transform Mountain;



	/// <summary>
	/// Runs once when the component starts. The environment is placed before spawnNextLevel adds
	/// the level prefab. A currentLevel above 60 gets no environment but still gets a level. Zero
	/// or negative levels take the Desert branch because the first test is only an upper bound.
	/// </summary>
	public virtual void Start ()
	{
		if (UserPrefs.currentLevel <= 20)
		{
			Instantiate (Desert, new Vector3 (183.9918f, 0, 210.8025f), Quaternion.Euler (0, 0, 0));
		}
		else if (UserPrefs.currentLevel > 20 && UserPrefs.currentLevel <= 40)
		{
			// StoneAge is rotated 270 degrees about X, while the other two environments are placed
			// unrotated.
			Instantiate (StoneAge, new Vector3 (230, 0, 250), Quaternion.Euler (270, 0, 0));

		}
		else if (UserPrefs.currentLevel > 40 && UserPrefs.currentLevel <= 60)
		{
			Instantiate (Mountain, new Vector3 (240, 0, 210.8025f), Quaternion.Euler (0, 0, 0));

		}

		spawnNextLevel ();
	}

	public virtual void Update ()
	{
	}

	/// <summary>
	/// Instantiates the prefab for the current level, then points MiniMap at the finish line and
	/// checkpoints. The tag lookups search the scene after Instantiate has run, so objects inside
	/// the newly spawned prefab can be found.
	/// </summary>
	public virtual void spawnNextLevel ()
	{

		if (!UserPrefs.isSurvivalMode)
		{
			// Levels beyond maxUnlockLevel spawn nothing and leave MiniMap untouched.
			if (UserPrefs.currentLevel <= UserPrefs.maxUnlockLevel)
			{
				// The remainder selects the prefab: level 3 gives 3 and levelPrefabs3. A level
				// equal to totalLevels gives 0, which matches no branch and falls through to
				// levelPrefabs52. totalLevels must not be 0, or the integer modulo throws
				// DivideByZeroException.
				if (UserPrefs.currentLevel % UserPrefs.totalLevels == 1)
				{
					Instantiate (levelPrefabs1, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));

				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 2)
				{
					Instantiate (levelPrefabs2, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));


				}				
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 3)
				{
					Instantiate (levelPrefabs3, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 4)
				{
					Instantiate (levelPrefabs4, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 5)
				{
					Instantiate (levelPrefabs5, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 6)
				{
					Instantiate (levelPrefabs6, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 7)
				{
					Instantiate (levelPrefabs7, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 8)
				{
					Instantiate (levelPrefabs8, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 9)
				{
					Instantiate (levelPrefabs9, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 10)
				{
					Instantiate (levelPrefabs10, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 11)
				{
					Instantiate (levelPrefabs11, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 12)
				{
					Instantiate (levelPrefabs12, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 13)
				{
					Instantiate (levelPrefabs13, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 14)
				{
					Instantiate (levelPrefabs14, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 15)
				{
					Instantiate (levelPrefabs15, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 16)
				{
					Instantiate (levelPrefabs16, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 17)
				{
					Instantiate (levelPrefabs17, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 18)
				{
					Instantiate (levelPrefabs18, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 19)
				{
					Instantiate (levelPrefabs19, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 20)
				{
					Instantiate (levelPrefabs20, new Vector3 (0, 0, 52), Quaternion.Euler (0, 0, 0));
					
				}				
				//-------------------------	21 to 40 -------------------------------
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 21)
				{
					// From remainder 21 onward the spawn point moves to the world origin.
					Instantiate (levelPrefabs21, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 22)
				{
					Instantiate (levelPrefabs22, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 23)
				{
					Instantiate (levelPrefabs23, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 24)
				{
					Instantiate (levelPrefabs24, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 25)
				{
					Instantiate (levelPrefabs25, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 26)
				{
					Instantiate (levelPrefabs26, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 27)
				{
					Instantiate (levelPrefabs27, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 28)
				{
					Instantiate (levelPrefabs28, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 29)
				{
					Instantiate (levelPrefabs29, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 30)
				{
					Instantiate (levelPrefabs30, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 31)
				{
					Instantiate (levelPrefabs31, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 32)
				{
					Instantiate (levelPrefabs32, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 33)
				{
					Instantiate (levelPrefabs33, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 34)
				{
					Instantiate (levelPrefabs34, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 35)
				{
					Instantiate (levelPrefabs35, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 36)
				{
					Instantiate (levelPrefabs36, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 37)
				{
					Instantiate (levelPrefabs37, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 38)
				{
					Instantiate (levelPrefabs38, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 39)
				{
					Instantiate (levelPrefabs39, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 40)
				{
					Instantiate (levelPrefabs40, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
					
				}
				//-------------------------	41 to 60 -------------------------------
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 41)
				{
					// Remainders 41 and up, including the final else, share this offset spawn
					// point.
					Instantiate (levelPrefabs41, new Vector3 (-278.5122f, 0, -281.5302f), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 42)
				{
					Instantiate (levelPrefabs42, new Vector3 (-278.5122f, 0, -281.5302f), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 43)
				{
					Instantiate (levelPrefabs43, new Vector3 (-278.5122f, 0, -281.5302f), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 44)
				{
					Instantiate (levelPrefabs44, new Vector3 (-278.5122f, 0, -281.5302f), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 45)
				{
					Instantiate (levelPrefabs45, new Vector3 (-278.5122f, 0, -281.5302f), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 46)
				{
					Instantiate (levelPrefabs46, new Vector3 (-278.5122f, 0, -281.5302f), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 47)
				{
					Instantiate (levelPrefabs47, new Vector3 (-278.5122f, 0, -281.5302f), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 48)
				{
					Instantiate (levelPrefabs48, new Vector3 (-278.5122f, 0, -281.5302f), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 49)
				{
					Instantiate (levelPrefabs49, new Vector3 (-278.5122f, 0, -281.5302f), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 50)
				{
					Instantiate (levelPrefabs50, new Vector3 (-278.5122f, 0, -281.5302f), Quaternion.Euler (0, 0, 0));
					
				}
				else if (UserPrefs.currentLevel % UserPrefs.totalLevels == 51)
				{
					Instantiate (levelPrefabs51, new Vector3 (-278.5122f, 0, -281.5302f), Quaternion.Euler (0, 0, 0));
					
				}
				else
				{
					// Reached for remainder 52 and for any other value not matched above, such as
					// 0 or a remainder above 52.
					Instantiate (levelPrefabs52, new Vector3 (-278.5122f, 0, -281.5302f), Quaternion.Euler (0, 0, 0));
					
				}

				// Indexed by the raw level, not the remainder, so noOfGemsArr needs an entry at
				// index currentLevel or this throws IndexOutOfRangeException.
				int gems = UserPrefs.noOfGemsArr [UserPrefs.currentLevel];
				// The scene must contain an object tagged finishLine. FindGameObjectWithTag
				// returns null when none exists, and reading transform from that null then fails.
				MiniMap.finishLine = GameObject.FindGameObjectWithTag ("finishLine").transform;
				// Assigns CP1 up to CPn with n = min(gems, 4). With gems = 2, i = 1 sets CP1 and i
				// = 2 sets CP2, while i = 3 and 4 fail i <= gems, so CP3 and CP4 keep whatever
				// they held before. A gems value of 0 or less assigns no checkpoint. Each tag that
				// is looked up must exist in the scene.
				for (int i = 1; i < 5; i++)
				{
					if (i <= gems && i == 1)
					{
						// Logs each checkpoint index as its tag is looked up.
						print ("Value of i " + i);
						MiniMap.CP1 = GameObject.FindGameObjectWithTag ("CP1").transform;
					}

					if (i <= gems && i == 2)
					{
						print ("Value of i " + i);
						MiniMap.CP2 = GameObject.FindGameObjectWithTag ("CP2").transform;
					}

					if (i <= gems && i == 3)
					{
						print ("Value of i " + i);
						MiniMap.CP3 = GameObject.FindGameObjectWithTag ("CP3").transform;
					}

					if (i <= gems && i == 4)
					{
						print ("Value of i " + i);
						MiniMap.CP4 = GameObject.FindGameObjectWithTag ("CP4").transform;
					}
				}
			}
		}
		else
		{
			// Integer Random.Range excludes its upper bound, so x lands in 5–339 and z in 72–355,
			// always at height 4.5.
			Instantiate (gemPrefeb, new Vector3 (Random.Range (5, 340), 4.5f, Random.Range (72, 356)), Quaternion.Euler (0, 0, 0));

			// Only CP1 is updated in survival mode, taking the object tagged CP5. CP2 to CP4 keep
			// their earlier values.
			MiniMap.CP1 = GameObject.FindGameObjectWithTag ("CP5").transform;

		}
	}
}
