// The example host: does the engine's part for the scripts and no more. It builds the loading scene, builds
// the main scene when a script asks for "MainScene", and plays frames of 0.02 s until the round ends (time
// over or level complete). "MenuScene" is not in this project: when a script asks for it, the example stops.
// Art, clips and prefabs are blank placeholders; there is no input, so the scene runs as loaded.
using System;
using UnityEngine;

public static class Program
{
	public static int Main()
	{
		new GameObject("LoadingMenu").AddComponent<LoadingMenu>();
		while (true)
		{
			Host.Frame(0.02f);
			string level = Host.levelAsked;
			Host.levelAsked = null;
			if (level == "MainScene")
			{
				Host.ClearScene();
				BuildMainScene();
			}
			else if (level != null)
			{
				Console.WriteLine(level + " was asked for: it is not in this project, so the example stops.");
				return 0;
			}
			else if (PlayPref.gameState == GameStatus.gameOver || PlayPref.gameState == GameStatus.levelComplete)
			{
				Console.WriteLine("Round over: " + PlayPref.gameState);
				return 0;
			}
		}
	}

	// The main scene, on the objects, names and tags the scripts look up.
	public static void BuildMainScene()
	{
		GameObject gui = new GameObject("GUI");
		gui.AddComponent<HUD>();
		LevelCounter counter = gui.AddComponent<LevelCounter>();
		counter.soundOn = new Texture2D();
		counter.soundOff = new Texture2D();
		gui.AddComponent<LevelCompleteMenu>();
		gui.AddComponent<TimeOverMenu>();
		gui.AddComponent<RateUsDialog>();
		gui.AddComponent<Steer>();
		Text("FPS", "Untagged").AddComponent<FPS>();
		Text("CountDown", "countDown");
		Text("Timer", "timer");
		Text("LevelCompleteText", "LevelCompleteText");

		GameObject sound = new GameObject("SoundManager");
		sound.AddComponent<AudioSource>();
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		soundManager.StartingTruck = new AudioClip("StartingTruck", 2);
		soundManager.gemCollectionTrack = new AudioClip("GemCollection", 1);
		soundManager.levelCompleteTrack = new AudioClip("LevelComplete", 3);

		GameObject truck = new GameObject("MonsterTruck");
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<AudioSource>();
		truck.AddComponent<ReverseSoundManager>().truckBackingUpSound = new AudioClip("TruckBackingUp", 1);
		MosterTruckControl control = truck.AddComponent<MosterTruckControl>();
		control.rearWheel1 = Part(truck.transform, "RearWheel1", "Untagged", new Vector3(-1, -0.5f, -1.5f)).AddComponent<WheelCollider>();
		control.rearWheel2 = Part(truck.transform, "RearWheel2", "Untagged", new Vector3(1, -0.5f, -1.5f)).AddComponent<WheelCollider>();
		control.frontWheel1 = Part(truck.transform, "FrontWheel1", "Untagged", new Vector3(-1, -0.5f, 1.5f)).AddComponent<WheelCollider>();
		control.frontWheel2 = Part(truck.transform, "FrontWheel2", "Untagged", new Vector3(1, -0.5f, 1.5f)).AddComponent<WheelCollider>();
		control.wheelRL = Part(truck.transform, "WheelRL", "Untagged", new Vector3(-1, -0.5f, -1.5f)).transform;
		control.wheelRR = Part(truck.transform, "WheelRR", "Untagged", new Vector3(1, -0.5f, -1.5f)).transform;
		control.wheelFL = Part(truck.transform, "WheelFL", "Untagged", new Vector3(-1, -0.5f, 1.5f)).transform;
		control.wheelFR = Part(truck.transform, "WheelFR", "Untagged", new Vector3(1, -0.5f, 1.5f)).transform;

		GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<MiniMap>().player = truck.transform;
		mainCamera.AddComponent<SmoothFollow>().target = truck.transform;
		GameObject miniMapCamera = new GameObject("MiniMapCamera");
		miniMapCamera.AddComponent<Camera>();
		miniMapCamera.AddComponent<miniMapScript>().target = truck.transform;

		LevelSpawing spawner = new GameObject("LevelSpawing").AddComponent<LevelSpawing>();
		spawner.Desert = Prefab("Desert", "Untagged");
		spawner.StoneAge = Prefab("StoneAge", "Untagged");
		spawner.Mountain = Prefab("Mountain", "Untagged");
		spawner.gemPrefeb = Prefab("Gem", "CP5");
		for (int level = 1; level <= UserPrefs.totalLevels; level++)
		{
			Transform prefab = Prefab("Level" + level, "Untagged");
			Part(prefab, "FinishLine", "finishLine", new Vector3(350, 0, 300)).AddComponent<Collider>();
			for (int checkpoint = 1; checkpoint <= 4; checkpoint++)
				Part(prefab, "CheckPoint" + checkpoint, "CP" + checkpoint, new Vector3(70 * checkpoint, 0, 60 * checkpoint)).AddComponent<Collider>();
			typeof(LevelSpawing).GetField("levelPrefabs" + level).SetValue(spawner, prefab);
		}
	}

	static GameObject Text(string name, string tag)
	{
		GameObject text = new GameObject(name) { tag = tag };
		text.AddComponent<GUIText>();
		return text;
	}

	// A blank placeholder prefab: an inactive object for Instantiate to copy.
	static Transform Prefab(string name, string tag)
	{
		GameObject prefab = new GameObject(name) { tag = tag };
		prefab.SetActive(false);
		return prefab.transform;
	}

	static GameObject Part(Transform parent, string name, string tag, Vector3 position)
	{
		GameObject part = new GameObject(name) { tag = tag };
		part.transform.parent = parent;
		part.transform.position = position;
		return part;
	}
}
