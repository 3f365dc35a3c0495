 /*
  * Holds the game state as a static field shared by scripts.
  */
 using UnityEngine;

public class PlayPref : MonoBehaviour
{
	[System.NonSerialized]
	public static GameStatus gameState = GameStatus.ready;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}
}
