 /*
  * Plays this object's AudioSource while Steer.reverse is set and sound is enabled, and stops it
  * once reversing ends. It mutes the source when sound is disabled or the game is over, and
  * unmutes it only when neither holds. isSoundMute records the applied mute so each change is made
  * once rather than every frame.
  */
 using UnityEngine;

public class ReverseSoundManager : MonoBehaviour
{
	public AudioClip truckBackingUpSound;
	[System.NonSerialized] public static bool isSoundPaused;
	public bool isSoundMute;
	public virtual void Start ()
	{
		
		isSoundPaused=false;
		isSoundMute=false;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	
	
	if(Steer.reverse  && !audio.isPlaying && UserPrefs.isSound)
	{
		audio.Play();
	}
	else if(!Steer.reverse && audio.isPlaying)
	{
		audio.Stop();
		
	}
		// While this static flag is set, playback stops every frame, even if reversing restarted
		// it above.
		if(isSoundPaused)
		{
			audio.Stop();
		}
		if(!isSoundMute && !UserPrefs.isSound)
			{
				audio.mute=true;
				isSoundMute=true;
			}
		if(PlayPref.gameState==GameStatus.gameOver && !isSoundMute)
			{
				audio.mute=true;
				isSoundMute=true;
			}
			if(isSoundMute && UserPrefs.isSound && PlayPref.gameState!=GameStatus.gameOver)
			{
				audio.mute=false;
				isSoundMute=false;
			}

	}
	
	public virtual void muteSound ()
	{
		audio.mute=true;
	}
	
	public virtual void UnmuteSound ()
	{
		audio.mute=false;
	}
}
