/*
 * Draws a top-down minimap with Unity's immediate-mode GUI, scaling world X/Z positions into a map
 * rectangle to place a rotated player icon plus checkpoint and finish markers. Start sizes the map
 * from the screen and picks the world extent for the current episode. OnGUI redraws every frame
 * and records clicks on the map, and Update turns a recorded click into a MaximizeMap coroutine
 * that animates the map between a small and a large size. The checkpoint transforms, finish
 * transform and passed-checkpoint flags are static, so they are set from outside and shared by
 * every instance.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class MiniMap : MonoBehaviour {

	public GUIStyle miniMap;
	public GUIStyle miniMapGreen;
	public Transform player;
	[NonSerialized]
	public static Transform finishLine;
	[NonSerialized]
	public static Transform CP1;
	[NonSerialized]
	public static Transform CP2;
	[NonSerialized]
	public static Transform CP3;
	[NonSerialized]
	public static Transform CP4;
	public GUIStyle playerIcon;
	public GUIStyle playerIconRed;
	public GUIStyle checkPointIcon;
	public GUIStyle finishLineIcon;
	public GUIStyle finishLineIconRed;
	/// <summary>
	/// Map position and current size in GUI pixels; MaximizeMap changes the width and height frame
	/// by frame.
	/// </summary>
	private int mapOffSetX;
	private int mapOffSetY;
	private int mapWidth;
	private int mapHeight;
	/// <summary>
	/// World extent in units that fills the map; defaults to 420 by 420 and is changed in Start for
	/// episodes 2 and 3.
	/// </summary>
	private int sceneWidth;
	private int sceneHeight;
	private int iconSize;
	private float iconHalfSize;
	public bool isMapMaximize;
	private bool mapClicked;
	public GUIStyle buttonStyle;
	/// <summary>
	/// When a flag is true, the matching checkpoint icon is no longer drawn.
	/// </summary>
	[NonSerialized]
	public static bool isCheckPointOne;
	[NonSerialized]
	public static bool isCheckPointTwo;
	[NonSerialized]
	public static bool isCheckPointThree;
	[NonSerialized]
	public static bool isCheckPointFour;
	public MiniMap()
	{
		this.sceneWidth = 420;
		this.sceneHeight = 420;
		this.iconSize = 13;
	}

	public virtual void Start()
	{
		// Start clears all checkpoint flags and the shared maximize state, so every start begins
		// with a small map and all checkpoints shown.
		MiniMap.isCheckPointOne = false;
		MiniMap.isCheckPointTwo = false;
		MiniMap.isCheckPointThree = false;
		MiniMap.isCheckPointFour = false;
		this.isMapMaximize = false;
		this.mapClicked = false;
		UserPrefs.isMapMaximize = false;
		// The small map is one sixth of the screen width and one quarter of its height, so a
		// 1920x1080 screen gives a 320x270 map.
		this.mapWidth = Screen.width / 6;
		this.mapHeight = Screen.height / 4;
		if (UserPrefs.episode == 2)
		{
			this.sceneWidth = 500;
			this.sceneHeight = 520;
		}
		else if (UserPrefs.episode == 3)
		{
			this.sceneWidth = 470;
			this.sceneHeight = 400;
		}

		Debug.Log("sceneWidth : " + this.sceneWidth);
	}

	public virtual void Update()
	{
		// Integer division: 13/2 gives 6 rather than 6.5, and 20/2 gives 10 once the map is
		// maximized. Because this runs every frame, it follows iconSize changes.
		this.iconHalfSize = this.iconSize / 2;
		// A click made outside the normal game state stays pending and starts the animation once
		// the state returns to normal.
		if (this.mapClicked && PlayPref.gameState == GameStatus.normal)
		{
			this.mapClicked = false;
			StartCoroutine(MaximizeMap());
		}
	}

	/// <summary>
	/// Width grows by 3 and height by 2 each frame until the width reaches two thirds of the screen
	/// width, or shrinks until it is back to one sixth. On a 1920-wide screen, growing from 320 to
	/// 1280 takes 320 frames, and the height rises from 270 to 910. The direction comes from
	/// UserPrefs.isMapMaximize, which flips only when a run ends.
	/// </summary>
	public virtual IEnumerator MaximizeMap()
	{
		if (UserPrefs.isMapMaximize == false)
		{
			while (this.mapWidth < (Screen.width / 1.5f))
			{
				this.mapWidth += 3;
				this.mapHeight += 2;
				yield return null;
			}
			this.iconSize = 20;
			UserPrefs.isMapMaximize = true;
		}
		else
		{
			while (this.mapWidth > (Screen.width / 6))
			{
				this.mapWidth -= 3;
				this.mapHeight -= 2;
				yield return null;
			}
			this.iconSize = 13;
			UserPrefs.isMapMaximize = false;
		}
		this.mapClicked = false;
	}

	/// <summary>
	/// Linear scale with the world origin at the map's corner: x = 210 on a 320-wide map with a
	/// 420-wide scene gives 160.
	/// </summary>
	public virtual float GetMapPos(float pos, float mapSize, float sceneSize)
	{
		return pos * mapSize / sceneSize;
	}

	public virtual void OnGUI()
	{
		// Saved so the rotation applied to the player icon can be undone before the button and
		// markers are drawn.
		Matrix4x4 guiMatrix = GUI.matrix;
		float mapXpos;
		float mapZpos;
		float x;
		float y;
		// Episode 3 uses the green background and the red player icon; apart from that, both
		// branches draw the same things.
		if (UserPrefs.episode != 3)
		{
			GUI.BeginGroup(new Rect(this.mapOffSetX, this.mapOffSetY, this.mapWidth, this.mapHeight), this.miniMap);
			mapXpos = GetMapPos(this.player.position.x, this.mapWidth, this.sceneWidth);
			mapZpos = GetMapPos(this.player.position.z, this.mapHeight, this.sceneHeight);
			x = mapXpos - iconHalfSize;
			// GUI y grows downward while world z grows forward, so z is negated and shifted by the
			// map height, which puts z = 0 on the bottom edge.
			y = mapZpos * -1 - iconHalfSize + this.mapHeight;
			// Turns the icon by the player's yaw around the icon's centre.
			GUIUtility.RotateAroundPivot(this.player.rotation.eulerAngles.y, new Vector2(x + (this.iconSize / 2), y + (this.iconSize / 2)));
			GUI.Box(new Rect(x, y, this.iconSize, this.iconSize), string.Empty, this.playerIcon);
			GUI.matrix = guiMatrix;
			// An empty button over the whole map catches clicks and sets the flag that Update
			// reads.
			if (GUI.Button(new Rect(this.mapOffSetX, this.mapOffSetY, this.mapWidth, this.mapHeight), string.Empty, this.buttonStyle))
			{
				this.mapClicked = true;
			}
			GUI.EndGroup();
		}
		else
		{
			GUI.BeginGroup(new Rect(this.mapOffSetX, this.mapOffSetY, this.mapWidth, this.mapHeight), this.miniMapGreen);
			mapXpos = GetMapPos(this.player.position.x, this.mapWidth, this.sceneWidth);
			mapZpos = GetMapPos(this.player.position.z, this.mapHeight, this.sceneHeight);
			x = mapXpos - iconHalfSize;
			y = mapZpos * -1 - iconHalfSize + this.mapHeight;
			GUIUtility.RotateAroundPivot(this.player.rotation.eulerAngles.y, new Vector2(x + (this.iconSize / 2), y + (this.iconSize / 2)));
			GUI.Box(new Rect(x, y, this.iconSize, this.iconSize), string.Empty, this.playerIconRed);
			GUI.matrix = guiMatrix;
			if (GUI.Button(new Rect(this.mapOffSetX, this.mapOffSetY, this.mapWidth, this.mapHeight), string.Empty, this.buttonStyle))
			{
				this.mapClicked = true;
			}
			GUI.EndGroup();
		}

		if (!MiniMap.isCheckPointOne)
		{
			GUI.BeginGroup(new Rect(this.mapOffSetX, this.mapOffSetY, this.mapWidth, this.mapHeight));
			mapXpos = GetMapPos(CP1.position.x, this.mapWidth, this.sceneWidth);
			mapZpos = GetMapPos(CP1.position.z, this.mapHeight, this.sceneHeight);
			x = mapXpos - iconHalfSize;
			y = mapZpos * -1 - iconHalfSize + this.mapHeight;
			GUI.Box(new Rect(x, y, this.iconSize, this.iconSize), string.Empty, this.checkPointIcon);
			GUI.EndGroup();
		}

		// CP2 to CP4 and the finish line are skipped when they are null.
		if (!MiniMap.isCheckPointTwo && CP2 != null)
		{
			GUI.BeginGroup(new Rect(this.mapOffSetX, this.mapOffSetY, this.mapWidth, this.mapHeight));
			mapXpos = GetMapPos(CP2.position.x, this.mapWidth, this.sceneWidth);
			mapZpos = GetMapPos(CP2.position.z, this.mapHeight, this.sceneHeight);
			x = mapXpos - iconHalfSize;
			y = mapZpos * -1 - iconHalfSize + this.mapHeight;
			GUI.Box(new Rect(x, y, this.iconSize, this.iconSize), string.Empty, this.checkPointIcon);
			GUI.EndGroup();
		}

		if (!MiniMap.isCheckPointThree && CP3 != null)
		{
			GUI.BeginGroup(new Rect(this.mapOffSetX, this.mapOffSetY, this.mapWidth, this.mapHeight));
			mapXpos = GetMapPos(CP3.position.x, this.mapWidth, this.sceneWidth);
			mapZpos = GetMapPos(CP3.position.z, this.mapHeight, this.sceneHeight);
			x = mapXpos - iconHalfSize;
			y = mapZpos * -1 - iconHalfSize + this.mapHeight;
			GUI.Box(new Rect(x, y, this.iconSize, this.iconSize), string.Empty, this.checkPointIcon);
			GUI.EndGroup();
		}

		if (!MiniMap.isCheckPointFour && CP4 != null)
		{
			GUI.BeginGroup(new Rect(this.mapOffSetX, this.mapOffSetY, this.mapWidth, this.mapHeight));
			mapXpos = GetMapPos(CP4.position.x, this.mapWidth, this.sceneWidth);
			mapZpos = GetMapPos(CP4.position.z, this.mapHeight, this.sceneHeight);
			x = mapXpos - iconHalfSize;
			y = mapZpos * -1 - iconHalfSize + this.mapHeight;
			GUI.Box(new Rect(x, y, this.iconSize, this.iconSize), string.Empty, this.checkPointIcon);
			GUI.EndGroup();
		}

		if (finishLine != null)
		{
			GUI.BeginGroup(new Rect(this.mapOffSetX, this.mapOffSetY, this.mapWidth, this.mapHeight));
			mapXpos = GetMapPos(finishLine.position.x, this.mapWidth, this.sceneWidth);
			mapZpos = GetMapPos(finishLine.position.z, this.mapHeight, this.sceneHeight);
			x = mapXpos - iconHalfSize;
			y = mapZpos * -1 - iconHalfSize + this.mapHeight;
			// The red finish icon matches the red player icon used in episode 3.
			if (UserPrefs.episode == 3)
			{
				GUI.Box(new Rect(x, y, this.iconSize, this.iconSize), string.Empty, this.finishLineIconRed);
			}
			else
			{
				GUI.Box(new Rect(x, y, this.iconSize, this.iconSize), string.Empty, this.finishLineIcon);
			}

			GUI.EndGroup();
		}
	}
}
