/*
 * Every test starts with Game.NewGame, which clears the scene, input and saved progress. It then
 * sets any UserPrefs values the scene should read and builds the scene or a single component. It
 * advances fixed 0.02 s frames and feeds input through Host.pressed, Host.held, Host.keysDown or
 * messages sent to the truck. Finally it checks the statics and what Host recorded as drawn or
 * asked to load. UserPrefs must be set before MainScene or Playing, because those build the scene
 * from it. Game.Restart reloads UserPrefs from a fresh copy of the game, so asserts after it check
 * only what was saved.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each job the scripts offer, run through the scenes as the example builds them.
public class JobTests
{
	[Fact]
	public void LoadingScreen()
	{
		Game.NewGame();
		// The menu lives on its own GameObject, with no main scene built, so only its own label is
		// drawn.
		LoadingMenu menu = new GameObject("LoadingMenu").AddComponent<LoadingMenu>();
		List<string> shown = new List<string>();
		// 61 frames of 0.02 s cover 1.22 s, and a text is added only when it differs from the last
		// one kept. The list therefore holds the order of distinct labels, not one entry per
		// frame.
		for (int frame = 0; frame < 61; frame++)
		{
			Game.Frames(1);
			string text = Game.Drawn(menu.lblStyle).text;
			if (shown.LastOrDefault() != text)
				shown.Add(text);
		}
		// After three dots the label drops back to bare "Loading" and starts over with one dot.
		Assert.Equal(new[] { "Loading.", "Loading..", "Loading...", "Loading", "Loading." }, shown);
		// Within those 1.22 s the menu has asked Host to load the main scene.
		Assert.Equal("MainScene", Host.levelAsked);
	}

	[Fact]
	public void Countdown()
	{
		Game.NewGame();
		Game.MainScene();
		// MainScene has already run one frame, and the brake is held while the countdown shows.
		Assert.True(Steer.brake);
		// Seeding the list with the current text keeps the first "3" from being missed.
		List<string> shown = new List<string> { Game.Get<GUIText>("CountDown").text };
		// 205 frames are 4.1 s, long enough for every number, "GO!" and the cleared text.
		for (int frame = 0; frame < 205; frame++)
		{
			Game.Frames(1);
			if (shown.Last() != Game.Get<GUIText>("CountDown").text)
				shown.Add(Game.Get<GUIText>("CountDown").text);
		}
		Assert.Equal(new[] { "3", "2", "1", "GO!", "" }, shown);
		Assert.False(Steer.brake);
		Assert.Equal(GameStatus.normal, PlayPref.gameState);
		// The clock starts at 500 s once driving begins. The lower bound allows 0.2 s, ten frames
		// of 0.02 s, to have run.
		Assert.InRange(LevelCounter.timer, 499.8f, 500);
	}

	[Fact]
	public void LevelClockAndTimeOver()
	{
		Game.NewGame();
		// Survival mode must be set before Playing builds the scene.
		UserPrefs.isSurvivalMode = true;
		Game.Playing();
		LevelCounter.timer = 65.5f;
		Game.Frames(1);
		// One frame after the clock is set, the label drawn with lblStyle carries this text.
		Assert.Equal("01:05:04", Game.Drawn(Game.Get<LevelCounter>("GUI").lblStyle).text);
		// The gem count at the moment time runs out becomes the best survival score.
		UserPrefs.noOfGemsCollected = 3;
		LevelCounter.timer = 0.05f;
		Game.Frames(2);
		Assert.Equal(GameStatus.gameOver, PlayPref.gameState);
		// Time over also mutes the engine audio.
		Assert.True(Game.Get<AudioSource>("SoundManager").mute);
		Assert.Equal(3, UserPrefs.bestServivalModeScore);
	}

	[Fact]
	public void Hud()
	{
		Game.NewGame();
		Game.Playing();
		LevelCounter hud = Game.Get<LevelCounter>("GUI");
		// One press switches three things together: the saved flag, the button texture and the
		// engine mute.
		Game.Press(hud.btnSoundStyle);
		Assert.False(UserPrefs.isSound);
		Assert.Same(hud.soundOff, hud.btnSoundStyle.normal.background);
		Assert.True(Game.Get<AudioSource>("SoundManager").mute);
		// A second press restores all three.
		Game.Press(hud.btnSoundStyle);
		Assert.True(UserPrefs.isSound);
		Assert.Same(hud.soundOn, hud.btnSoundStyle.normal.background);
		Assert.False(Game.Get<AudioSource>("SoundManager").mute);
		// The menu button shrinks a maximised map as it opens the quit dialog.
		UserPrefs.isMapMaximize = true;
		Game.Press(hud.btnMenuStyle);
		Assert.False(UserPrefs.isMapMaximize);
		Assert.Equal(GameStatus.quit, PlayPref.gameState);
	}

	[Fact]
	public void BackKey()
	{
		Game.NewGame();
		Game.Playing();
		UserPrefs.isMapMaximize = true;
		// Escape has the same effect as the menu button.
		Host.keysDown.Add(KeyCode.Escape);
		Game.Frames(1);
		Assert.False(UserPrefs.isMapMaximize);
		Assert.Equal(GameStatus.quit, PlayPref.gameState);
	}

	[Fact]
	public void LevelSpawning()
	{
		Game.NewGame();
		// Both values are set so that level 23 is the one the scene builds.
		UserPrefs.currentLevel = UserPrefs.maxUnlockLevel = 23;
		Game.MainScene();
		// Level 23 brings the StoneAge environment and places its own level prefab at the origin.
		Assert.True(GameObject.Find("StoneAge(Clone)"));
		Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("Level23(Clone)").transform.position);
		// MiniMap takes its targets from the tagged objects of the spawned level.
		Assert.Same(GameObject.FindGameObjectWithTag("finishLine").transform, MiniMap.finishLine);
		Assert.Same(GameObject.FindGameObjectWithTag("CP3").transform, MiniMap.CP3);
		// No CP4 object is tagged in this level, so that MiniMap field stays empty.
		Assert.True(MiniMap.CP4 == null);
	}

	[Fact]
	public void TruckStart()
	{
		Game.NewGame();
		UserPrefs.isAccelerometer = true;
		UserPrefs.currentLevel = UserPrefs.maxUnlockLevel = 8;
		UserPrefs.noOfGemsCollected = 5;
		// The console is captured around MainScene so the interstitial request printed while
		// building can be checked.
		string output = Game.Output(Game.MainScene);
		MosterTruckControl truck = Game.Truck;
		// This is the start pose for level 8.
		Assert.Equal(new Vector3(100.97831f, -7.261691f, 229.8336f), truck.transform.position);
		Assert.Equal(180, truck.transform.eulerAngles.y, 3);
		// Both rear and front wheels get this sideways stiffness with the accelerometer on.
		Assert.Equal(0.012f, truck.rearWheel2.sidewaysFriction.stiffness);
		Assert.Equal(0.012f, truck.frontWheel1.sidewaysFriction.stiffness);
		// Starting a level resets the 5 gems set above to 0.
		Assert.Equal(0, UserPrefs.noOfGemsCollected);
		Assert.Contains("MoPub: interstitial ad requested", output);
		// The request leaves the interstitial state at LOADING, and
		// InterstitialIsAskedForOnlyWhenNoneIsLoadingOrLoaded relies on that state.
		Assert.Equal(MoPubAndroidManager.INTERSTITIAL_STATES.LOADING, MoPubAndroidManager.INTERSTITIAL_AD_STATE);
	}

	[Fact]
	public void Driving()
	{
		Game.NewGame();
		Game.Playing();
		MosterTruckControl truck = Game.Truck;
		Steer steer = Game.Get<Steer>("GUI");
		// Held buttons count as down on every frame until Host.held is cleared.
		Host.held.Add(steer.accelerateBtn);
		Host.held.Add(steer.rightBtn);
		truck.rearWheel1.rpm = truck.rearWheel2.rpm = 5;
		// 60 frames are 1.2 s, enough for the steering to reach its full angle.
		Game.Frames(60);
		// Drive torque reaches both rear and front wheels.
		Assert.Equal(40, truck.rearWheel1.motorTorque);
		Assert.Equal(40, truck.frontWheel2.motorTorque);
		Assert.Equal(25, truck.frontWheel1.steerAngle);
		Assert.Equal(25, truck.frontWheel2.steerAngle);
		// The visible front wheel meshes turn by the same angle as the colliders.
		Assert.Equal(25, truck.wheelFL.localEulerAngles.y, 3);
		Assert.Equal(25, truck.wheelFR.localEulerAngles.y, 3);
		// The rear wheel mesh has rolled to 60 degrees about x.
		Assert.Equal(60, truck.wheelRL.localEulerAngles.x, 1);
		Host.held.Clear();
		// 40 frames after release, the steering is back to centre and the torque is gone.
		Game.Frames(40);
		Assert.Equal(0, truck.frontWheel1.steerAngle);
		Assert.Equal(0, truck.rearWheel1.motorTorque);
	}

	[Fact]
	public void CheckpointsAndFinish()
	{
		Game.NewGame();
		// Level 2 has checkpoints CP1 and CP2 before its finish line.
		UserPrefs.currentLevel = UserPrefs.maxUnlockLevel = 2;
		Game.Playing();
		GameObject checkpoint = GameObject.FindGameObjectWithTag("CP1");
		// CP1 adds 20 s to the clock (500 to 520) and one gem. It also plays GemCollection, hides
		// the checkpoint and shows a message.
		Game.Trigger("CP1");
		Assert.True(MiniMap.isCheckPointOne);
		Assert.False(checkpoint.activeSelf);
		Assert.Equal("Check Point 1 Cleared", Game.Get<GUIText>("LevelCompleteText").text);
		Assert.Equal(520, LevelCounter.timer);
		Assert.Equal(1, UserPrefs.noOfGemsCollected);
		Assert.Equal("GemCollection", Game.Get<AudioSource>("SoundManager").oneShots.Last().name);
		// 51 frames (1.02 s) clear the message. Waiting is needed because a checkpoint reached
		// while the message shows is ignored, as CheckpointDuringTheMessageIsIgnored shows.
		Game.Frames(51);
		Assert.Equal("", Game.Get<GUIText>("LevelCompleteText").text);
		Game.Trigger("CP2");
		Game.Frames(51);
		UserPrefs.isMapMaximize = true;
		// About 2 s have passed since the clock read 520, which leaves far more than the 35 s
		// needed for three stars.
		Game.Trigger("finishLine");
		Assert.Equal(GameStatus.levelComplete, PlayPref.gameState);
		// The stars are saved under the level number, index 2 for level 2.
		Assert.Equal(3, UserPrefs.starsArray[2]);
		Assert.Equal(3, UserPrefs.maxUnlockLevel);
		Assert.False(UserPrefs.isMapMaximize);
		Assert.Equal("LevelComplete", Game.Get<AudioSource>("SoundManager").oneShots.Last().name);
		// Reloading shows that the unlock and the stars were saved, not only held in memory.
		Game.Restart();
		Assert.Equal(3, UserPrefs.maxUnlockLevel);
		Assert.Equal(3, UserPrefs.starsArray[2]);
	}

	[Fact]
	public void SurvivalGems()
	{
		Game.NewGame();
		UserPrefs.isSurvivalMode = true;
		Game.Playing();
		Transform gem = GameObject.FindGameObjectWithTag("CP5").transform;
		// The gem is moved to the origin so its new position can be seen to differ.
		gem.position = new Vector3(0, 0, 0);
		// Survival gems are collected on collision with a Collision built from the gem, not
		// through a trigger.
		GameObject.Find("MonsterTruck").SendMessage("OnCollisionEnter", new Collision(gem));
		Assert.Equal(520, LevelCounter.timer);
		Assert.Equal(1, UserPrefs.noOfGemsCollected);
		Assert.Equal("Check Point 1 Cleared", Game.Get<GUIText>("LevelCompleteText").text);
		Assert.Equal("GemCollection", Game.Get<AudioSource>("SoundManager").oneShots.Last().name);
		// After collection the gem is moved to a new spot at height 4.5 inside this x and z range.
		Assert.InRange(gem.position.x, 5, 339);
		Assert.Equal(4.5f, gem.position.y);
		Assert.InRange(gem.position.z, 72, 355);
	}

	[Fact]
	public void LevelCompleteDialog()
	{
		Game.NewGame();
		Game.Playing();
		LevelCompleteMenu menu = Game.Get<LevelCompleteMenu>("GUI");
		PlayPref.gameState = GameStatus.levelComplete;
		// 20 s left earns two golden stars and one silver, the same rule as
		// StarsForTheTimeLeftAreNeverLowered.
		LevelCounter.timer = 20;
		Game.Frames(1);
		Assert.Equal(2, Host.drawn.Count(d => d.style == menu.goldenStar));
		Assert.Equal(1, Host.drawn.Count(d => d.style == menu.silverStar));
		Game.Press(menu.nextStyl);
		// From level 1, Next moves to level 2, unlocks it and reloads the main scene in the ready
		// state.
		Assert.Equal(2, UserPrefs.currentLevel);
		Assert.Equal(2, UserPrefs.maxUnlockLevel);
		Assert.Equal(GameStatus.ready, PlayPref.gameState);
		Assert.Equal("MainScene", Host.levelAsked);
	}

	[Fact]
	public void TimeOverAndQuitDialogs()
	{
		Game.NewGame();
		UserPrefs.isSurvivalMode = true;
		Game.Playing();
		TimeOverMenu menu = Game.Get<TimeOverMenu>("GUI");
		PlayPref.gameState = GameStatus.gameOver;
		Game.Press(menu.mainManuStyl);
		Assert.Equal("MenuScene", Host.levelAsked);
		Game.Press(menu.restartStyle);
		Assert.Equal("MainScene", Host.levelAsked);
		Assert.Equal(GameStatus.ready, PlayPref.gameState);
		// In the quit state, No returns to driving.
		PlayPref.gameState = GameStatus.quit;
		Game.Press(menu.noBtn);
		Assert.Equal(GameStatus.normal, PlayPref.gameState);
		PlayPref.gameState = GameStatus.quit;
		UserPrefs.noOfGemsCollected = 4;
		// Yes leaves for the menu and saves the 4 gems as the best survival score.
		Game.Press(menu.yesBtn);
		Assert.Equal("MenuScene", Host.levelAsked);
		Game.Restart();
		Assert.Equal(4, UserPrefs.bestServivalModeScore);
	}

	[Fact]
	public void SkipAtLockedLevelWaitsFiveMinutes()
	{
		Game.NewGame();
		Game.Playing();
		PlayPref.gameState = GameStatus.gameOver;
		// At level 1 with nothing unlocked past it, skip starts a wait instead of loading a scene.
		Game.Press(Game.Get<TimeOverMenu>("GUI").skipBtnStyl);
		Assert.True(UserPrefs.isTimeStarted);
		Assert.True(TimeOverMenu.waitForUnlocking);
		Assert.Null(Host.levelAsked);
		// The scene is rebuilt while the static wait flag and the saved timer survive.
		Host.ClearScene();
		Game.MainScene();
		TimeOverMenu menu = Game.Get<TimeOverMenu>("GUI");
		Assert.Equal(1, UserPrefs.maxUnlockLevel);
		Assert.True(UserPrefs.isTimeStarted);
		// The rebuilt scene shows the wait dialog, and the level is still not unlocked.
		Assert.NotNull(Game.Drawn(menu.waitForSecondDialog));
		// OK ends the wait and goes to the menu.
		Game.Press(menu.okBtn);
		Assert.False(TimeOverMenu.waitForUnlocking);
		Assert.Equal("MenuScene", Host.levelAsked);
	}

	[Fact]
	public void RateUsDialog()
	{
		Game.NewGame();
		Game.Playing();
		PlayPref.gameState = GameStatus.rateUs;
		// The rate button prints the store URL it opens and returns to the level complete state.
		string output = Game.Output(() => Game.Press(Game.Get<RateUsDialog>("GUI").rateUsBtn));
		Assert.Contains("OpenURL: market://details?id=", output);
		Assert.Equal(GameStatus.levelComplete, PlayPref.gameState);
		Game.Restart();
		// The rated flag is saved.
		Assert.True(UserPrefs.rateUsCheck);
	}

	[Fact]
	public void Minimap()
	{
		Game.NewGame();
		Game.Playing();
		MiniMap map = Game.Get<MiniMap>("Main Camera");
		Transform truck = GameObject.Find("MonsterTruck").transform;
		// With the truck at (210, 0, 105) facing +x, the icon lands at this rect, turned 90
		// degrees.
		truck.position = new Vector3(210, 0, 105);
		truck.rotation = Quaternion.Euler(0, 90, 0);
		Game.Frames(1);
		Assert.Equal(new Rect(60.5f, 84, 13, 13), Game.Drawn(map.playerIcon).rect);
		Assert.Equal(90, Game.Drawn(map.playerIcon).angle, 3);
		// Before CP1 is reached, exactly one checkpoint icon is drawn.
		Assert.Single(Host.drawn, d => d.style == map.checkPointIcon);
		Assert.NotNull(Game.Drawn(map.finishLineIcon));
		Game.Trigger("CP1");
		Game.Frames(1);
		// Once CP1 is reached, its icon is no longer drawn.
		Assert.Null(Game.Drawn(map.checkPointIcon));
		Game.Press(map.buttonStyle);
		Game.Frames(10);
		// The map grows over frames. After 10 frames its width is 800 / 6 + 30; integer division
		// makes that 133 + 30 = 163.
		Assert.Equal(800 / 6 + 30, Game.Drawn(map.miniMap).rect.Value.width);
		Game.Frames(130);
		Assert.True(UserPrefs.isMapMaximize);
		// After 140 frames in all it is fully maximised at about 800 / 1.5 = 533.3 wide, and the
		// player icon grows from 13 to 20.
		Assert.InRange(Game.Drawn(map.miniMap).rect.Value.width, 800 / 1.5f, 800 / 1.5f + 6);
		Assert.Equal(20, Game.Drawn(map.playerIcon).rect.Value.width);
		Game.Press(map.buttonStyle);
		// The second press shrinks the map back over 140 frames, and the icon returns to 13.
		Game.Frames(140);
		Assert.False(UserPrefs.isMapMaximize);
		Assert.Equal(13, Game.Drawn(map.playerIcon).rect.Value.width);
	}

	[Fact]
	public void MinimapCamera()
	{
		Game.NewGame();
		Game.MainScene();
		GameObject.Find("MonsterTruck").transform.position = new Vector3(50, 3, 70);
		Game.Frames(1);
		// The map camera follows the truck's x and z but keeps its height at 0.
		Assert.Equal(new Vector3(50, 0, 70), GameObject.Find("MiniMapCamera").transform.position);
	}

	[Fact]
	public void ChaseCamera()
	{
		Game.NewGame();
		Game.MainScene();
		Transform truck = GameObject.Find("MonsterTruck").transform;
		truck.rotation = Quaternion.Euler(0, 90, 0);
		// 400 frames (8 s) let the smoothed camera settle behind the truck.
		Game.Frames(400);
		Transform camera = Camera.main.transform;
		Vector3 offset = camera.position - truck.position;
		// The truck faces +x, so the camera settles 10 behind it on x and 4 above it.
		Assert.Equal(-10, offset.x, 2);
		Assert.Equal(4, offset.y, 2);
		Assert.Equal(0, offset.z, 2);
		// offset * -1 points from the camera to the truck, so an angle of 0 means the camera looks
		// at the truck.
		Assert.Equal(0, Vector3.Angle(camera.forward, offset * -1), 1);
	}

	[Fact]
	public void EngineSound()
	{
		Game.NewGame();
		Game.Playing();
		AudioSource engine = Game.Get<AudioSource>("SoundManager");
		// The start sound plays once as a one-shot, and the engine loop has not started yet.
		Assert.Equal("StartingTruck", engine.oneShots.Single().name);
		Assert.False(engine.isPlaying);
		// After 100 frames (2 s) the engine loop runs at idle pitch.
		Game.Frames(100);
		Assert.True(engine.isPlaying);
		Assert.InRange(engine.pitch, 0.68f, 0.7f);
		Host.held.Add(Game.Get<Steer>("GUI").accelerateBtn);
		// 20 frames with acceleration held raise the pitch.
		Game.Frames(20);
		Assert.InRange(engine.pitch, 0.9f, 0.92f);
		SoundManager sounds = Game.Get<SoundManager>("SoundManager");
		// The level complete coroutine plays its sound at once and mutes the engine after between
		// 460 and 480 frames (9.2 to 9.6 s).
		sounds.StartCoroutine(sounds.levelCompleteSound());
		Assert.Equal("LevelComplete", engine.oneShots.Last().name);
		Game.Frames(440);
		Assert.False(engine.mute);
		Game.Frames(20);
		Assert.True(engine.mute);
	}

	[Fact]
	public void ReverseBeeper()
	{
		Game.NewGame();
		Game.Playing();
		// The beeper is the truck's own AudioSource, not the sound manager's.
		AudioSource beeper = Game.Get<AudioSource>("MonsterTruck");
		Steer steer = Game.Get<Steer>("GUI");
		// The reverse button toggles, so the first press turns the beeper on and the second turns
		// it off.
		Game.Press(steer.reverseBtn);
		Game.Frames(1);
		Assert.True(beeper.isPlaying);
		Game.Press(steer.reverseBtn);
		Game.Frames(1);
		Assert.False(beeper.isPlaying);
		// The beeper's mute follows the sound setting and is forced on at game over.
		UserPrefs.isSound = false;
		Game.Frames(1);
		Assert.True(beeper.mute);
		UserPrefs.isSound = true;
		Game.Frames(1);
		Assert.False(beeper.mute);
		PlayPref.gameState = GameStatus.gameOver;
		Game.Frames(1);
		Assert.True(beeper.mute);
	}

	[Fact]
	public void FrameCounter()
	{
		Game.NewGame();
		Game.MainScene();
		Game.Frames(26);
		// 26 frames of exactly 0.02 s give 50 frames per second.
		Assert.Equal("FPS = 50.00", Game.Get<GUIText>("FPS").text);
	}

	[Fact]
	public void OnScreenControls()
	{
		Game.NewGame();
		// Steer runs alone on a new GameObject, with no truck or scene.
		Steer steer = new GameObject("Steer").AddComponent<Steer>();
		Host.held.Add(steer.leftBtn);
		// Steer.timer ramps toward -1 while left is held, reaching -0.58 after 30 frames and
		// stopping at -1 after 60.
		Game.Frames(30);
		Assert.Equal(-0.58f, Steer.timer, 3);
		Game.Frames(30);
		Assert.Equal(-1, Steer.timer);
		Host.held.Clear();
		// Two frames after release it is back at 0.
		Game.Frames(2);
		Assert.Equal(0, Steer.timer);
		Host.held.Add(steer.rightBtn);
		Host.held.Add(steer.accelerateBtn);
		Host.held.Add(steer.brakeBtn);
		// Accelerate and brake can be down together, setting both forward and back.
		Game.Frames(60);
		Assert.Equal(1, Steer.timer);
		Assert.True(Steer.forward);
		Assert.True(Steer.back);
		Host.held.Clear();
		// Turning reverse on clears forward.
		Game.Press(steer.reverseBtn);
		Assert.True(Steer.reverse);
		Assert.False(Steer.forward);
		Game.Press(steer.reverseBtn);
		Assert.False(Steer.reverse);
	}

	[Fact]
	public void SavedProgress()
	{
		Game.NewGame();
		UserPrefs.currentLevel = 7;
		UserPrefs.maxUnlockLevel = 9;
		UserPrefs.episode = 2;
		UserPrefs.isSound = false;
		UserPrefs.isAccelerometer = true;
		UserPrefs.bestServivalModeScore = 12;
		UserPrefs.rateUsCount = 3;
		UserPrefs.rateUsCheck = true;
		UserPrefs.isTimeStarted = true;
		// The date is stored and read back as the same string.
		UserPrefs.systemDate = "5249";
		UserPrefs.starsArray[7] = 2;
		UserPrefs.Save();
		// The level changed after Save is lost on reload, which shows Restart reads only what was
		// saved.
		UserPrefs.currentLevel = 8;
		Game.Restart();
		Assert.Equal(7, UserPrefs.currentLevel);
		Assert.Equal(9, UserPrefs.maxUnlockLevel);
		Assert.Equal(2, UserPrefs.episode);
		Assert.False(UserPrefs.isSound);
		Assert.True(UserPrefs.isAccelerometer);
		Assert.Equal(12, UserPrefs.bestServivalModeScore);
		Assert.Equal(3, UserPrefs.rateUsCount);
		Assert.True(UserPrefs.rateUsCheck);
		Assert.True(UserPrefs.isTimeStarted);
		Assert.Equal("5249", UserPrefs.systemDate);
		Assert.Equal(2, UserPrefs.starsArray[7]);
		// Slots that were never set read back as 0.
		Assert.Equal(0, UserPrefs.starsArray[8]);
	}
}
