 /*
  * Plays the starting clip once, then loops the AudioSource after an estimate of that clip's
  * length. Pitch rises toward 0.9 going forward or 0.8 going back, and drops toward 0.7 otherwise.
  */
 using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour
	{
	public AudioClip StartingTruck;
	public AudioClip gemCollectionTrack;
	public AudioClip levelCompleteTrack;
	private float soundLength;
		
	public virtual void Start ()
	{
		if(UserPrefs.isSound)
			audio.PlayOneShot(StartingTruck);
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// The timer runs 1.1 times faster than real time, so for a 2-second clip the loop starts
		// after about 1.82 seconds.
		soundLength=soundLength+Time.deltaTime*1.1f;
		if(soundLength>= StartingTruck.length && !audio.isPlaying && UserPrefs.isSound)
		{
			audio.Play();
		}
		
		if(Steer.forward)
		{
			// Pitch changes by one unit per second, and it can overshoot a cap by at most one
			// frame's step.
			if(audio.pitch<0.9f)
				audio.pitch=audio.pitch+Time.deltaTime;
		}
		else if(Steer.back)
		{
			if(audio.pitch<0.8f)
				audio.pitch=audio.pitch+Time.deltaTime;
		
		}
		else if(audio.pitch>0.7f)
			audio.pitch=audio.pitch-Time.deltaTime;
	}
	
	public virtual void muteSound ()
	{
		audio.mute=true;
	}
	
	public virtual void UnmuteSound ()
	{
		audio.mute=false;
	}
	
	public virtual void gemCollectionSound ()
	{
		if(UserPrefs.isSound)
			audio.PlayOneShot(gemCollectionTrack);
	}
	
	/// <summary>
	/// Has to be run with StartCoroutine. After nine seconds it mutes the source, which stays
	/// silent until UnmuteSound is called.
	/// </summary>
	public virtual System.Collections.IEnumerator levelCompleteSound ()
	{
		if(UserPrefs.isSound)
		{
			audio.PlayOneShot(levelCompleteTrack);
			yield return new WaitForSeconds(9);
			muteSound();
		}
	}
}
