using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using UnityEngine;

// The scripts share static state, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the game and plays it for the tests as the example host does.
static class Game
{
	// A first start: no saved progress, an empty scene, no input, the statics as the program loads them.
	public static void NewGame()
	{
		Host.ClearScene();
		Host.levelAsked = null;
		Host.acceleration = default(Vector3);
		Host.held.Clear();
		File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		Restart();
		PlayPref.gameState = GameStatus.ready;
		Steer.brake = Steer.forward = Steer.back = Steer.reverse = false;
		TimeOverMenu.waitForUnlocking = false;
		MoPubAndroidManager.INTERSTITIAL_AD_STATE = MoPubAndroidManager.INTERSTITIAL_STATES.NONE;
	}

	// The program started again: UserPrefs takes what a new copy of the game, loaded on its own, reads back.
	public static void Restart()
	{
		Type startedAgain = new StartedAgain().LoadFromAssemblyName(new AssemblyName("Assembly-CSharp")).GetType("UserPrefs");
		foreach (FieldInfo field in startedAgain.GetFields())
			if (!field.IsInitOnly)
				typeof(UserPrefs).GetField(field.Name).SetValue(null, field.GetValue(null));
	}

	// Loads the game and the engine anew, with static state of their own.
	class StartedAgain : AssemblyLoadContext
	{
		protected override Assembly Load(AssemblyName name)
		{
			string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
			return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
		}
	}

	// The main scene as the example builds it, past its first frame.
	public static void MainScene()
	{
		Program.BuildMainScene();
		Frames(1);
	}

	// The main scene with the countdown over: driving, the clock at 500 s.
	public static void Playing()
	{
		MainScene();
		PlayPref.gameState = GameStatus.normal;
		Steer.brake = false;
		LevelCounter.timer = 500;
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Host.Frame(0.02f);
	}

	public static void Press(GUIStyle control)
	{
		Host.pressed.Add(control);
		Frames(1);
	}

	public static T Get<T>(string objectName) where T : Component
	{
		return (T)GameObject.Find(objectName).GetComponent(typeof(T));
	}

	// The truck drives into the first object with the tag, as the physics engine reports it.
	public static void Trigger(string tag)
	{
		GameObject.Find("MonsterTruck").SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag(tag).GetComponent(typeof(Collider)));
	}

	public static MosterTruckControl Truck { get { return Get<MosterTruckControl>("MonsterTruck"); } }

	public static Host.Drawn Drawn(GUIStyle style)
	{
		return Host.drawn.Find(d => d.style == style);
	}

	// What the action printed.
	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}
}
