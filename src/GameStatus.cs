using UnityEngine;

///	<summary>
///	Enable game to use any one of the enum.
///	</summary>

public enum GameStatus
{
	ready,
	pause,
	resume,
	gameOver,
	normal,
	quit,
	levelComplete,
	rateUs
}
