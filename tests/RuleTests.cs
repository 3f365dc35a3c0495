/*
 * Each test, or each InlineData row of a Theory, drives one branch and lists its inputs first and
 * the expected results last. The branches cover stars, unlock caps per episode, the rate-us count,
 * checkpoint gating, survival bonuses, Next and Skip per episode and isAmazon flag, and the brake
 * and torque pairs. Also covered are tilt, anti-roll, interstitials, HUD styles, and the paths
 * taken when a needed component or target is absent. Setup follows JobTests: NewGame, then
 * UserPrefs, then MainScene or Playing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths the jobs rest on.
public class RuleTests
{
	/// <summary>
	/// Rows: 35 s left gives 3 stars, 20 s gives 2 and 15 s gives 1. With 3 already saved, a 10 s
	/// finish shows one golden star but keeps the saved 3.
	/// </summary>
	[Theory]
	[InlineData(35, 0, 3, 3)]
	[InlineData(20, 0, 2, 2)]
	[InlineData(15, 0, 1, 1)]
	[InlineData(10, 3, 3, 1)]
	public void StarsForTheTimeLeftAreNeverLowered(float timeLeft, int savedBefore, int saved, int shown)
	{
		Game.NewGame();
		Game.Playing();
		UserPrefs.starsArray[1] = savedBefore;
		// Checkpoint 2 lets the finish count at the default level. At level 2 it does not, as
		// FinishBeforeAllCheckpointsDoesNotCount shows.
		Game.Truck.checkpoint = 2;
		LevelCounter.timer = timeLeft;
		Game.Trigger("finishLine");
		Game.Frames(1);
		Assert.Equal(saved, UserPrefs.starsArray[1]);
		Assert.Equal(shown, Host.drawn.Count(d => d.style == Game.Get<LevelCompleteMenu>("GUI").goldenStar));
	}

	/// <summary>
	/// Finishing the newest level unlocks the next (5 to 6). Replaying level 3 leaves the unlock at
	/// 5, and level 20 in episode 1 and level 40 in episode 2 unlock nothing further.
	/// </summary>
	[Theory]
	[InlineData(1, 5, 5, 6)]
	[InlineData(1, 3, 5, 5)]
	[InlineData(1, 20, 20, 20)]
	[InlineData(2, 40, 40, 40)]
	public void FinishUnlocksUpToTheEpisodesCap(int episode, int level, int unlocked, int unlockedAfter)
	{
		Game.NewGame();
		UserPrefs.episode = episode;
		UserPrefs.currentLevel = level;
		UserPrefs.maxUnlockLevel = unlocked;
		Game.Playing();
		// Checkpoint 5 lets the finish count at every level in the rows.
		Game.Truck.checkpoint = 5;
		Game.Trigger("finishLine");
		Assert.Equal(unlockedAfter, UserPrefs.maxUnlockLevel);
	}

	/// <summary>
	/// The finish is triggered twice, and the count rises only once. At level 1, unrated, 4 becomes
	/// 5 and the rate dialog opens. Once rated, the count still rises but the dialog stays shut. At
	/// level 25 the count does not move, and 5 opens no dialog.
	/// </summary>
	[Theory]
	[InlineData(1, false, 4, GameStatus.rateUs, 5)]
	[InlineData(1, true, 4, GameStatus.levelComplete, 5)]
	[InlineData(25, false, 4, GameStatus.levelComplete, 4)]
	[InlineData(25, false, 5, GameStatus.levelComplete, 5)]
	public void RateUsCountRisesOnceAFinishUpToLevel20(int level, bool rated, int before, GameStatus state, int count)
	{
		Game.NewGame();
		UserPrefs.currentLevel = UserPrefs.maxUnlockLevel = level;
		UserPrefs.rateUsCount = before;
		UserPrefs.rateUsCheck = rated;
		Game.Playing();
		Game.Truck.checkpoint = 5;
		Game.Trigger("finishLine");
		Game.Trigger("finishLine");
		Assert.Equal(state, PlayPref.gameState);
		Assert.Equal(count, UserPrefs.rateUsCount);
	}

	[Fact]
	public void FinishBeforeAllCheckpointsDoesNotCount()
	{
		Game.NewGame();
		UserPrefs.currentLevel = UserPrefs.maxUnlockLevel = 2;
		Game.Playing();
		Game.Truck.checkpoint = 2;
		// At level 2 a count of 2 is not enough, so the finish leaves driving on and unlocks
		// nothing.
		Game.Trigger("finishLine");
		Assert.Equal(GameStatus.normal, PlayPref.gameState);
		Assert.Equal(2, UserPrefs.maxUnlockLevel);
	}

	[Fact]
	public void CheckpointDuringTheMessageIsIgnored()
	{
		Game.NewGame();
		UserPrefs.currentLevel = UserPrefs.maxUnlockLevel = 2;
		Game.Playing();
		Game.Trigger("CP1");
		// CP2 arrives while the CP1 message still shows: the counter stays where CP1 left it, the
		// CP2 flag stays unset and CP2 stays in the scene.
		Game.Trigger("CP2");
		Assert.Equal(2, Game.Truck.checkpoint);
		Assert.False(MiniMap.isCheckPointTwo);
		Assert.True(GameObject.FindGameObjectWithTag("CP2"));
	}

	/// <summary>
	/// The bonus added to the 500 s clock falls as the count grows: 20 s at 7, 15 s at 8, 12 s at
	/// 15. The gem count ends equal to the checkpoint value.
	/// </summary>
	[Theory]
	[InlineData(7, 20)]
	[InlineData(8, 15)]
	[InlineData(15, 12)]
	public void SurvivalTimeBonusShrinksWithTheGems(int checkpoint, float bonus)
	{
		Game.NewGame();
		UserPrefs.isSurvivalMode = true;
		Game.Playing();
		Game.Truck.checkpoint = checkpoint;
		GameObject.Find("MonsterTruck").SendMessage("OnCollisionEnter", new Collision(GameObject.FindGameObjectWithTag("CP5").transform));
		Assert.Equal(500 + bonus, LevelCounter.timer);
		Assert.Equal(checkpoint, UserPrefs.noOfGemsCollected);
	}

	/// <summary>
	/// In episode 1, Next from level 20 goes to the menu with 21 unlocked. Level 5 moves to 6,
	/// keeping 8 unlocked. Episode 2 at 40 also goes to the menu. Episode 3 continues from 45 to 46
	/// but stops at 52 without moving.
	/// </summary>
	[Theory]
	[InlineData(1, 20, 20, "MenuScene", 21, 21)]
	[InlineData(1, 5, 8, "MainScene", 6, 8)]
	[InlineData(2, 40, 40, "MenuScene", 41, 41)]
	[InlineData(3, 45, 45, "MainScene", 46, 46)]
	[InlineData(3, 52, 52, "MenuScene", 52, 52)]
	public void NextLevelStaysInTheOpenEpisodes(int episode, int level, int unlocked, string scene, int levelAfter, int unlockedAfter)
	{
		Game.NewGame();
		UserPrefs.episode = episode;
		UserPrefs.currentLevel = level;
		UserPrefs.maxUnlockLevel = unlocked;
		Game.Playing();
		PlayPref.gameState = GameStatus.levelComplete;
		Game.Press(Game.Get<LevelCompleteMenu>("GUI").nextStyl);
		Assert.Equal(scene, Host.levelAsked);
		Assert.Equal(levelAfter, UserPrefs.currentLevel);
		Assert.Equal(unlockedAfter, UserPrefs.maxUnlockLevel);
	}

	[Fact]
	public void LevelCompleteMainMenuAndRestart()
	{
		Game.NewGame();
		Game.Playing();
		LevelCompleteMenu menu = Game.Get<LevelCompleteMenu>("GUI");
		PlayPref.gameState = GameStatus.levelComplete;
		Game.Press(menu.mainManuStyl);
		Assert.Equal("MenuScene", Host.levelAsked);
		Game.Press(menu.restartStyle);
		Assert.Equal("MainScene", Host.levelAsked);
		Assert.Equal(GameStatus.ready, PlayPref.gameState);
	}

	/// <summary>
	/// Rows: with isAmazon off, episode 1 replays level 5 without moving, while episode 2 moves 25
	/// to 26 and 30 to 31 with the unlock. With isAmazon on, episode 1 moves 5 to 6. Episode ends
	/// (21, 40 in episode 2, 52) go to the menu, except level 40 with isAmazon on, which continues
	/// to 41.
	/// </summary>
	[Theory]
	[InlineData(false, 1, 5, 8, "MainScene", 5, 8)]
	[InlineData(false, 1, 21, 21, "MenuScene", 21, 21)]
	[InlineData(false, 2, 40, 40, "MenuScene", 40, 40)]
	[InlineData(false, 2, 25, 30, "MainScene", 26, 30)]
	[InlineData(false, 2, 30, 30, "MainScene", 31, 31)]
	[InlineData(true, 1, 5, 5, "MainScene", 6, 6)]
	[InlineData(true, 1, 52, 52, "MenuScene", 52, 52)]
	[InlineData(true, 2, 40, 40, "MainScene", 41, 41)]
	[InlineData(false, 3, 45, 45, "MainScene", 46, 46)]
	[InlineData(false, 3, 52, 52, "MenuScene", 52, 52)]
	public void SkipRulesForEachEpisodeAndStore(bool amazon, int episode, int level, int unlocked, string scene, int levelAfter, int unlockedAfter)
	{
		Game.NewGame();
		UserPrefs.isAmazon = amazon;
		UserPrefs.episode = episode;
		UserPrefs.currentLevel = level;
		UserPrefs.maxUnlockLevel = unlocked;
		Game.Playing();
		PlayPref.gameState = GameStatus.gameOver;
		Game.Press(Game.Get<TimeOverMenu>("GUI").skipBtnStyl);
		Assert.Equal(scene, Host.levelAsked);
		Assert.Equal(levelAfter, UserPrefs.currentLevel);
		Assert.Equal(unlockedAfter, UserPrefs.maxUnlockLevel);
		// None of these rows starts the unlock wait timer.
		Assert.False(UserPrefs.isTimeStarted);
	}

	/// <summary>
	/// Rows: rpm 0 with brake gives a rear brake only. rpm -10 with brake brakes all four wheels.
	/// Accelerating at rpm 250 gives no torque and a rear brake of 15.
	/// </summary>
	[Theory]
	[InlineData(0, false, 0, 40, 0)]
	[InlineData(-10, false, 40, 40, 0)]
	[InlineData(250, true, 0, 15, 0)]
	public void BrakePairByRpmSignAndTheSpeedCap(float rpm, bool accelerate, float frontBrake, float rearBrake, float motor)
	{
		Game.NewGame();
		Game.Playing();
		MosterTruckControl truck = Game.Truck;
		Steer steer = Game.Get<Steer>("GUI");
		truck.rearWheel1.rpm = rpm;
		Host.held.Add(accelerate ? steer.accelerateBtn : steer.brakeBtn);
		Game.Frames(2);
		// The rear pair keeps the brake it had during the countdown when the front pair brakes.
		Assert.Equal(frontBrake, truck.frontWheel2.brakeTorque);
		Assert.Equal(rearBrake, truck.rearWheel2.brakeTorque);
		Assert.Equal(motor, truck.rearWheel1.motorTorque);
	}

	/// <summary>
	/// Reverse on with brake held gives -400 torque. Reverse on with accelerate held gives a rear
	/// brake of 40 and no torque. Reverse off with brake held while rolling back at -5 gives +400.
	/// </summary>
	[Theory]
	[InlineData(true, false, 0, -400, 0)]
	[InlineData(true, true, 0, 0, 40)]
	[InlineData(false, true, -5, 400, 0)]
	public void ReverseGearAndReversalMultipliers(bool reverse, bool accelerate, float velocityZ, float motor, float rearBrake)
	{
		Game.NewGame();
		Game.Playing();
		MosterTruckControl truck = Game.Truck;
		Steer steer = Game.Get<Steer>("GUI");
		Steer.reverse = reverse;
		truck.rigidbody.velocity = new Vector3(0, 0, velocityZ);
		Host.held.Add(accelerate ? steer.accelerateBtn : steer.brakeBtn);
		Game.Frames(2);
		Assert.Equal(motor, truck.frontWheel1.motorTorque);
		Assert.Equal(rearBrake, truck.rearWheel1.brakeTorque);
	}

	[Fact]
	public void NoTorqueOutsideTheNormalState()
	{
		Game.NewGame();
		Game.Playing();
		// In the quit state, holding accelerate gives no torque.
		PlayPref.gameState = GameStatus.quit;
		Host.held.Add(Game.Get<Steer>("GUI").accelerateBtn);
		Game.Frames(2);
		Assert.Equal(0, Game.Truck.rearWheel1.motorTorque);
	}

	[Fact]
	public void TiltSteering()
	{
		Game.NewGame();
		UserPrefs.isAccelerometer = true;
		Game.Playing();
		MosterTruckControl truck = Game.Truck;
		// The y component of the acceleration steers: -1 gives 15, and 0.35 gives -7. A zero
		// reading returns the wheels to 0 within 20 frames.
		Host.acceleration = new Vector3(0, -1, 0);
		Game.Frames(40);
		Assert.Equal(15, truck.frontWheel1.steerAngle);
		Host.acceleration = new Vector3(0, 0.35f, 0);
		Game.Frames(40);
		Assert.Equal(-7, truck.frontWheel1.steerAngle);
		Host.acceleration = default(Vector3);
		Game.Frames(20);
		Assert.Equal(0, truck.frontWheel1.steerAngle);
	}

	[Fact]
	public void AntiRollPushesTheGroundedWheels()
	{
		Game.NewGame();
		Game.Playing();
		MosterTruckControl truck = Game.Truck;
		// Each contact point sits radius + travel × suspensionDistance below its wheel. The
		// smaller travel (0.4) means the more compressed wheel.
		foreach ((WheelCollider wheel, float travel) in new[] { (truck.rearWheel1, 0.4f), (truck.rearWheel2, 0.6f) })
			wheel.groundHit = new WheelHit { point = wheel.transform.position + wheel.transform.up * -(wheel.radius + travel * wheel.suspensionDistance) };
		// Old forces are cleared so only this frame's pushes are counted.
		truck.rigidbody.forces.Clear();
		Game.Frames(1);
		Assert.Equal(2, truck.rigidbody.forces.Count);
		// The pair is equal and opposite: +1960 at the 0.4 wheel and -1960 at the 0.6 wheel, each
		// applied at its wheel's position.
		Assert.Equal(1960, truck.rigidbody.forces[0].force.y, 0);
		Assert.Equal(truck.rearWheel1.transform.position, truck.rigidbody.forces[0].position);
		Assert.Equal(-1960, truck.rigidbody.forces[1].force.y, 0);
		Assert.Equal(truck.rearWheel2.transform.position, truck.rigidbody.forces[1].position);
	}

	[Fact]
	public void InterstitialIsAskedForOnlyWhenNoneIsLoadingOrLoaded()
	{
		Game.NewGame();
		Game.MainScene();
		// The interstitial state stays LOADING from the first build, so a second MainScene prints
		// no new request.
		Host.ClearScene();
		Assert.DoesNotContain("requested", Game.Output(Game.MainScene));
	}

	[Theory]
	[InlineData(false, 1)]
	[InlineData(true, 0)]
	public void LoadedInterstitialShowsOnceAtLevelEndButNotInTheAmazonBuild(bool amazon, int shown)
	{
		Game.NewGame();
		UserPrefs.isAmazon = amazon;
		Game.Playing();
		MoPubAndroidManager.INTERSTITIAL_AD_STATE = MoPubAndroidManager.INTERSTITIAL_STATES.DID_LOAD;
		PlayPref.gameState = GameStatus.levelComplete;
		// Two frames in the level complete state show a loaded interstitial once. The split counts
		// how many times the text occurs, and the count is 0 with isAmazon set.
		string output = Game.Output(() => Game.Frames(2));
		Assert.Equal(shown, output.Split("interstitial ad shown").Length - 1);
	}

	/// <summary>
	/// The style switches with the digit count: 9 uses lblStyle1, 10 the small style and 100 the
	/// smallest. The field is read by name through reflection.
	/// </summary>
	[Theory]
	[InlineData(9, "lblStyle1")]
	[InlineData(10, "lblGemStyleSmall")]
	[InlineData(100, "lblGemStyleSmallest")]
	public void GemCountStyleFollowsItsDigits(int gems, string style)
	{
		Game.NewGame();
		Game.Playing();
		LevelCounter hud = Game.Get<LevelCounter>("GUI");
		UserPrefs.noOfGemsCollected = gems;
		Game.Frames(1);
		Assert.Equal(gems.ToString(), Game.Drawn((GUIStyle)typeof(LevelCounter).GetField(style).GetValue(hud)).text);
	}

	[Fact]
	public void HiScoreShownInSurvivalMode()
	{
		Game.NewGame();
		UserPrefs.isSurvivalMode = true;
		UserPrefs.bestServivalModeScore = 7;
		Game.Playing();
		Assert.Contains(Host.drawn, d => d.text == "HiScore : 7");
	}

	[Fact]
	public void SoundButtonOutsideTheNormalStateDoesNothing()
	{
		Game.NewGame();
		Game.MainScene();
		// MainScene leaves the countdown running, outside the normal state, so the press changes
		// nothing.
		Game.Press(Game.Get<LevelCounter>("GUI").btnSoundStyle);
		Assert.True(UserPrefs.isSound);
		Assert.False(Game.Get<AudioSource>("SoundManager").mute);
	}

	[Fact]
	public void SoundOffAtStartKeepsTheEngineSilent()
	{
		Game.NewGame();
		UserPrefs.isSound = false;
		Game.MainScene();
		// With sound off from the start, there is no start one-shot, no engine loop after 100
		// frames and the engine stays muted.
		Game.Frames(100);
		AudioSource engine = Game.Get<AudioSource>("SoundManager");
		Assert.Empty(engine.oneShots);
		Assert.False(engine.isPlaying);
		Assert.True(engine.mute);
	}

	[Fact]
	public void FrameCounterWithoutGUITextSaysSoAndTurnsOff()
	{
		Game.NewGame();
		FPS fps = new GameObject("FPS").AddComponent<FPS>();
		// With no GUIText on its object, the counter prints a message and disables itself.
		Assert.Contains("FramesPerSecond needs a GUIText component!", Game.Output(() => Game.Frames(2)));
		Assert.False(fps.enabled);
	}

	[Fact]
	public void ChaseCameraWithoutTargetStaysPut()
	{
		Game.NewGame();
		GameObject camera = new GameObject("Camera");
		camera.AddComponent<SmoothFollow>();
		camera.transform.position = new Vector3(1, 2, 3);
		// With no target to follow, the camera keeps its position.
		Game.Frames(2);
		Assert.Equal(new Vector3(1, 2, 3), camera.transform.position);
	}

	/// <summary>
	/// Each episode maps positions with its own scale, yet both points land on the same icon rect
	/// as in Minimap. Episode 3 also draws a different set of map and icon styles.
	/// </summary>
	[Theory]
	[InlineData(2, 250, 130, "miniMap", "playerIcon", "finishLineIcon")]
	[InlineData(3, 235, 100, "miniMapGreen", "playerIconRed", "finishLineIconRed")]
	public void MinimapScaleAndIconsForEachEpisode(int episode, float x, float z, string map, string player, string finish)
	{
		Game.NewGame();
		UserPrefs.episode = episode;
		Game.Playing();
		MiniMap miniMap = Game.Get<MiniMap>("Main Camera");
		GameObject.Find("MonsterTruck").transform.position = new Vector3(x, 0, z);
		Game.Frames(1);
		Assert.NotNull(Game.Drawn((GUIStyle)typeof(MiniMap).GetField(map).GetValue(miniMap)));
		Assert.Equal(new Rect(60.5f, 84, 13, 13), Game.Drawn((GUIStyle)typeof(MiniMap).GetField(player).GetValue(miniMap)).rect);
		Assert.NotNull(Game.Drawn((GUIStyle)typeof(MiniMap).GetField(finish).GetValue(miniMap)));
	}

	[Theory]
	[InlineData(20, "Desert(Clone)")]
	[InlineData(41, "Mountain(Clone)")]
	public void LevelEnvironment(int level, string environment)
	{
		Game.NewGame();
		// Level 20 spawns the Desert environment and level 41 the Mountain one, each with its own
		// level prefab.
		UserPrefs.currentLevel = UserPrefs.maxUnlockLevel = level;
		Game.MainScene();
		Assert.True(GameObject.Find(environment));
		Assert.True(GameObject.Find("Level" + level + "(Clone)"));
	}

	[Fact]
	public void SurvivalPlacesAGemAtARandomSpot()
	{
		Game.NewGame();
		UserPrefs.isSurvivalMode = true;
		Game.MainScene();
		// Survival spawns one gem, used as CP1 on the minimap, within the same range used when a
		// gem is moved, and no finish line.
		Transform gem = GameObject.Find("Gem(Clone)").transform;
		Assert.Same(gem, MiniMap.CP1);
		Assert.InRange(gem.position.x, 5, 339);
		Assert.InRange(gem.position.z, 72, 355);
		Assert.False(GameObject.FindGameObjectWithTag("finishLine"));
	}

	[Fact]
	public void RateUsSkipResetsTheCount()
	{
		Game.NewGame();
		UserPrefs.rateUsCount = 5;
		Game.Playing();
		PlayPref.gameState = GameStatus.rateUs;
		// Skip resets the count to 0 and returns to level complete.
		Game.Press(Game.Get<RateUsDialog>("GUI").skipBtn);
		Assert.Equal(GameStatus.levelComplete, PlayPref.gameState);
		Assert.Equal(0, UserPrefs.rateUsCount);
	}

	[Fact]
	public void RateUsOpensAmazonsPageInThatBuild()
	{
		Game.NewGame();
		UserPrefs.isAmazon = true;
		Game.Playing();
		PlayPref.gameState = GameStatus.rateUs;
		// With isAmazon set, the rate button opens that store's web page instead of the market
		// link.
		Assert.Contains("OpenURL: https://www.amazon.com/", Game.Output(() => Game.Press(Game.Get<RateUsDialog>("GUI").rateUsBtn)));
	}
}
