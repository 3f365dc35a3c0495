/*
 * Drives a four-wheeled vehicle built from WheelColliders. Each frame, Update reads static input
 * flags from Steer, or device tilt, and turns them into motor torque, brake torque and a
 * rate-limited steering angle. It then spins the visible wheel meshes and calls Suspension to
 * resist body roll. Start resets per-run state, places the body by level number through
 * truckPosition, tunes friction and steering limits for tilt or button control, and requests an
 * interstitial ad. The trigger and collision coroutines count checkpoints and add time to
 * LevelCounter.timer; at the finish they award stars, unlock levels and save UserPrefs, which is
 * shared static state with PlayPref, Steer, MiniMap and LevelCounter.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MosterTruckControl : MonoBehaviour {

	/// <summary>
	/// Scales the difference in suspension extension between paired wheels into an anti-roll force
	/// in Suspension. For example, a travel difference of 0.1 gives 980.
	/// </summary>
	public float AntiRoll = 9800.0f;
	
	/// <summary>
	/// rearWheel1 and rearWheel2 form the left/right pair in Suspension. rearWheel1.rpm also
	/// chooses which pair brakes, sets the speed limit and drives the mesh spin.
	/// </summary>
	public WheelCollider rearWheel1;
	public WheelCollider rearWheel2;
	
	public WheelCollider frontWheel1;
	public WheelCollider frontWheel2;
	
	/// <summary>
	/// Visual meshes only: the front two copy the steering yaw, and all four spin by wheel rpm in
	/// Update.
	/// </summary>
	public Transform wheelFL;
	public Transform wheelFR;
	public Transform wheelRL;
	public Transform wheelRR;
	
	/// <summary>
	/// Current steering limit in degrees, recomputed every Update from STEER_Constant and how
	/// strongly the player is steering.
	/// </summary>
	int steer_max = 25;
	
	/// <summary>
	/// Full-lock angle in degrees; Start lowers it to 15 under tilt control.
	/// </summary>
	int STEER_Constant = 25; 
	
	public int motor_max = 40;
	
	public int brake_max = 40;

	/// <summary>
	/// Degrees per second the front wheels move toward the limit or back to centre.
	/// </summary>
	public int steerSpeed = 40;
	
	/// <summary>
	/// Steering direction: -1, 0 or 1.
	/// </summary>
	int steer;
	
	/// <summary>
	/// Set to 0 or 1 from the Steer buttons; back wins when both are held, because it is checked
	/// second.
	/// </summary>
	public int forward;
	
	public int back;
	
	bool brakeRelease;
	
	int motor;
	
	int brake;
	
	bool reverse;
	
	/// <summary>
	/// Squared velocity magnitude truncated to int, so it reads 0 for any speed below 1 unit per
	/// second.
	/// </summary>
	int speed;
	
	public float preX;
	
	public float postX;

	public bool moveCamera = false;
	
	public bool isAddDisplay = false;
	
	public bool isRateUs = false;
	
	public bool playHavenCheck= false;
	
	/// <summary>
	/// Multiplies motor torque when the body is moving roughly opposite to the way the current gear
	/// pushes. directionReversalReverse plays the same role in reverse.
	/// </summary>
	public float directionReversal = 10.0f;
	
	public float directionReversalReverse = 10.0f;
	
	public SoundManager soundManagerScript;
	
	public int localrateUsCount;
	
	public GameObject levelCompleteText;
	/// <summary>
	/// Blocks OnTriggerEnter from counting another checkpoint while the one-second message from the
	/// last one is showing.
	/// </summary>
	bool isTrigger = false;
	
	public void Start () {
		soundManagerScript = (SoundManager)GameObject.Find ("SoundManager").GetComponent (typeof(SoundManager));
		if(!(UserPrefs.isSound))
			soundManagerScript.muteSound();

		UserPrefs.noOfGemsCollected = 0;
		// Restores normal simulation speed; physics and the WaitForSeconds calls in the coroutines
		// depend on it.
		Time.timeScale = 1;
		truckPosition();
		reverse = false;
		steer = 0;
		forward = 0;
		back = 0;
		motor = 0;
		brake = 0;
		isAddDisplay = false;
		playHavenCheck = false;
		isRateUs = false;
		checkPointValue = "CP1";
		checkpoint = 1;
		isTrigger = false;
		// rearWheel1 rpm at or above which Update stops setting motor torque and applies light
		// braking instead.
		speedLimitFactor = 220;
		// Snapshot compared at the finish line, so rateUsCount is increased at most once per run.
		localrateUsCount = UserPrefs.rateUsCount;
		
        GameObject.FindGameObjectWithTag ("LevelCompleteText").guiText.text = string.Empty;
		
		// WheelFrictionCurve is a struct, so each curve is copied, edited and assigned back. Tilt
		// control gets lower stiffness, disables button steering and a 15-degree lock.
		if(UserPrefs.isAccelerometer)
		{
			WheelFrictionCurve rearFriction1 = rearWheel1.sidewaysFriction;
			rearFriction1.stiffness = 0.012f;
			rearWheel1.sidewaysFriction = rearFriction1;
			WheelFrictionCurve rearFriction2 = rearWheel2.sidewaysFriction;
			rearFriction2.stiffness = 0.012f;
			rearWheel2.sidewaysFriction = rearFriction2;
			WheelFrictionCurve frontFriction1 = frontWheel1.sidewaysFriction;
			frontFriction1.stiffness = 0.012f;
			frontWheel1.sidewaysFriction = frontFriction1;
			WheelFrictionCurve frontFriction2 = frontWheel2.sidewaysFriction;
			frontFriction2.stiffness = 0.012f;
			frontWheel2.sidewaysFriction = frontFriction2;
			isBtnWorking = false;
			steer_max = 15;
			STEER_Constant = 15;
		}
		else
		{
			WheelFrictionCurve rearFriction1 = rearWheel1.sidewaysFriction;
			rearFriction1.stiffness = 0.013f;
			rearWheel1.sidewaysFriction = rearFriction1;
			WheelFrictionCurve rearFriction2 = rearWheel2.sidewaysFriction;
			rearFriction2.stiffness = 0.013f;
			rearWheel2.sidewaysFriction = rearFriction2;
			WheelFrictionCurve frontFriction1 = frontWheel1.sidewaysFriction;
			frontFriction1.stiffness = 0.013f;
			frontWheel1.sidewaysFriction = frontFriction1;
			WheelFrictionCurve frontFriction2 = frontWheel2.sidewaysFriction;
			frontFriction2.stiffness = 0.013f;
			frontWheel2.sidewaysFriction = frontFriction2;
			isBtnWorking = true;
		}
        
		// Runs after truckPosition, so the camera starts at the spawn point.
		Camera.main.transform.position  = transform.position;
        
        RequestForMopubAd();
	}
    
    /// <summary>
    /// True steers from the on-screen button timer; false steers from the accelerometer.
    /// </summary>
    bool isBtnWorking = true;
    
    /// <summary>
    /// Requests an interstitial only when the shared state is neither LOADED nor LOADING, then
    /// marks it LOADING so repeated Starts don't send duplicate requests.
    /// </summary>
    public void RequestForMopubAd()
    {
        if (MoPubAndroidManager.INTERSTITIAL_AD_STATE != MoPubAndroidManager.INTERSTITIAL_STATES.LOADED &&
            MoPubAndroidManager.INTERSTITIAL_AD_STATE != MoPubAndroidManager.INTERSTITIAL_STATES.LOADING)
        {
                MoPubAndroid.requestInterstitalAd("YOUR_MOPUB_AD_UNIT_ID");
                MoPubAndroidManager.INTERSTITIAL_AD_STATE = MoPubAndroidManager.INTERSTITIAL_STATES.LOADING;
        }
    }
	
	public void Update () {
		
		
		if(Steer.forward)
		{ 
		    forward = 1;
			back = 0;
		}
		
		if(Steer.back)
		{
			forward = 0;
			back = 1;
		}
		
		if(!Steer.back && !Steer.forward)
		{
		    forward = 0;
			back = 0;
		}	
		
		if(isBtnWorking)
		{	
			// Limit scales with how long the button has been held. For example, a timer at half of
			// maxMovementTimer with a constant of 25 gives 12.5, truncated to 12.
			steer_max = (int)(Steer.timer*STEER_Constant/Steer.maxMovementTimer);
		}
		else
		{
			// Tilt is clamped to ±0.7 and normalised by 0.7. If maxMovementTimer were 1 and
			// STEER_Constant 15, a tilt of -0.35 would give -7.5, truncated to -7.
			steer_max = (int)( ((Steer.maxMovementTimer/0.7f)*Mathf.Clamp(Input.acceleration.y,-0.7f,0.7f))*STEER_Constant);
		}

		// The limit is used as a symmetric bound of ±steer_max, so its sign is dropped.
		if(steer_max < 0)
			steer_max *= (-1);
		
		speed = (int)(rigidbody.velocity.sqrMagnitude);
		
		if(!isBtnWorking)
		{
			// Any nonzero tilt or timer picks full direction; its size only affects steer_max. A
			// negative tilt raises the steer angle, while a negative timer lowers it.
			if(Input.acceleration.y != 0)
			{
				if(Input.acceleration.y < 0)
				{
					steer = 1;
				}
				else if(Input.acceleration.y > 0)
				{
					steer = (-1);
				}
			}
			else
			{
				steer = 0;
			}
		}
		else
		{
			//If steering using the on-screen button
			if(Steer.timer != 0)
			{
				if(Steer.timer < 0)
				{
					steer = (-1);
				}
				else if(Steer.timer > 0)
				{
					steer = 1;
				}
			}
			else
			{
				steer = 0;
			}
		}
		
		
		
		if(speed==0 && forward == 0 && back == 0)
		{
			brakeRelease = true;
		}
		
		float directionReversalFactor = 1.0f;
		
		float angle = Vector3.Angle(transform.forward, rigidbody.velocity);
		
		// The brake button sets brake to 1 but leaves motor at its previous frame's value.
		if(Steer.brake)
			brake = 1;
		else
		{

			// In reverse, the back button drives backwards and forward brakes; the boost applies
			// while velocity is within 8° of facing. Otherwise forward drives and back brakes,
			// boosting when velocity is at least 170° from facing. For example, directionReversal
			// 10 and motor_max 40 give 400 torque.
			if(Steer.reverse)
			{
				motor = -1 * back;
				brake = forward;
				if(angle <= 8f)
				{
					directionReversalFactor *= directionReversalReverse;
				}
			}
			else
			{
				motor = forward;
				brake = back;
				if(angle >= 170 && angle <= 190)
				{
					directionReversalFactor *= directionReversal;
				}
			}
			if(brake > 0)
				brakeRelease = false;
		}
		
		
		
		
		
		// Brake torque goes to the front pair while rearWheel1 spins backwards, and to the rear
		// pair otherwise. The other pair keeps whatever brake torque it last had.
		if(rearWheel1.rpm < 0)
		{
			frontWheel1.brakeTorque = brake_max*brake;
			frontWheel2.brakeTorque = brake_max*brake;
		}
		else
		{
			rearWheel1.brakeTorque = brake_max*brake;
			rearWheel2.brakeTorque = brake_max*brake;
		}
		
		 Debug.Log("rearWheel2.brakeTorque : "+rearWheel2.brakeTorque+"    frontWheel2.brakeTorque   "+frontWheel2.brakeTorque+"  motor : "+motor+"   forward : "+forward+" brake : "+brake+"  directionReversalFactor : "+directionReversalFactor+" speedLimitFactor : "+speedLimitFactor+" motor_max :"+motor_max);
		
		
		// Below the limit, all four wheels get motor_max*motor*factor, but only while gameState is
		// normal. Above the limit, no new motor torque is set and the rear pair brakes with 15.
		if(rearWheel1.rpm < speedLimitFactor)
		{
			if(PlayPref.gameState == GameStatus.normal)
			{
			rearWheel1.motorTorque = (motor_max*motor*directionReversalFactor);
			rearWheel2.motorTorque = (motor_max*motor*directionReversalFactor);
			
			frontWheel1.motorTorque = (motor_max*motor*directionReversalFactor);
			frontWheel2.motorTorque = (motor_max*motor*directionReversalFactor);
			}
		}
		else
		{
			if(rearWheel1.rpm < 0)
			{
				frontWheel1.brakeTorque = 15;
				frontWheel2.brakeTorque = 15;
			}
			else
			{
				rearWheel1.brakeTorque = 15;
				rearWheel2.brakeTorque = 15;
			}
		}
		
		
		
		// With no input, the wheels return to centre by steerSpeed*deltaTime per frame and snap to
		// 0 within one step. For example, 40 at 0.02 s moves 0.8° per frame.
		if(steer == 0 && frontWheel1.steerAngle != 0)
		{
			if(Mathf.Abs(frontWheel1.steerAngle) <= (steerSpeed*Time.deltaTime))
				frontWheel1.steerAngle = 0;
			else
			{
				if(frontWheel1.steerAngle <= 0)
					frontWheel1.steerAngle = frontWheel1.steerAngle + steerSpeed*Time.deltaTime;
				else
					frontWheel1.steerAngle = frontWheel1.steerAngle - steerSpeed*Time.deltaTime;
			}
		}
		else
		{			
			// Ramps toward the input direction and then clamps to ±steer_max, so a shrinking limit
			// pulls the angle back at once.
			frontWheel1.steerAngle = frontWheel1.steerAngle + steer*steerSpeed*Time.deltaTime;
			if(frontWheel1.steerAngle > steer_max)
				frontWheel1.steerAngle = steer_max;
			
			if(frontWheel1.steerAngle < -1*steer_max)
				frontWheel1.steerAngle = -1*steer_max;
		}
		
		// Both front colliders always share one angle.
		frontWheel2.steerAngle = frontWheel1.steerAngle;
		
		// localEulerAngles reads back normalised to 0–360, and the right mesh copies that value.
		Vector3 rotWheelL = wheelFL.localEulerAngles;
		rotWheelL.y = frontWheel1.steerAngle;
		wheelFL.localEulerAngles = rotWheelL;
		float frontWheelLY = wheelFL.localEulerAngles.y;
		
		Vector3 rotWheelR = wheelFR.localEulerAngles;
		rotWheelR.y = frontWheelLY;
		wheelFR.localEulerAngles = rotWheelR;
		
		// Spin is rpm*10*deltaTime degrees. Three meshes follow rearWheel1's rpm; only RL follows
		// rearWheel2.
		wheelFR.Rotate (rearWheel1.rpm*10*Time.deltaTime, 0.0f, 0.0f);
		wheelFL.Rotate (rearWheel1.rpm*10*Time.deltaTime, 0.0f, 0.0f);
		wheelRR.Rotate (rearWheel1.rpm*10*Time.deltaTime, 0.0f, 0.0f);
		wheelRL.Rotate (rearWheel2.rpm*10*Time.deltaTime, 0.0f, 0.0f);
		
		
		Suspension();
	}
	
	/// <summary>
	/// One more than the number of checkpoints passed this run.
	/// </summary>
	public int checkpoint = 1;
	public string checkPointValue = "CP1";
   
    public GUIText levelClear;
	
	int speedLimitFactor;
	
	/// <summary>
	/// Unity runs this as a coroutine because it returns IEnumerator, so the wait below doesn't
	/// stall the frame.
	/// </summary>
	public IEnumerator OnTriggerEnter (Collider other){
	
		Debug.Log(checkpoint +" Current check point value"+other.gameObject.name);
		if(!isTrigger)
		{
		if (other.transform.tag == "finishLine")
		{	
			int gems = UserPrefs.noOfGemsArr[UserPrefs.currentLevel];
			Debug.Log("gems   :   "+gems+"  checkpoint  "+checkpoint+" UserPrefs.rateUsCount : "+UserPrefs.rateUsCount);
			// The finish counts only once at least as many checkpoints as noOfGemsArr lists for
			// this level have been passed.
			if(checkpoint >= gems+1)
			{
				if(localrateUsCount == UserPrefs.rateUsCount)
				{
					if(UserPrefs.currentLevel <= 20)
						UserPrefs.rateUsCount++;
				}
				StartCoroutine(soundManagerScript.levelCompleteSound());
				// The rate-us state is chosen only for levels up to 20, after five counted
				// finishes, and while rateUsCheck is false.
				if(UserPrefs.rateUsCount >= 5 && UserPrefs.rateUsCheck == false)
				{
					if(UserPrefs.currentLevel <= 20)
						PlayPref.gameState = GameStatus.rateUs;
					else
						PlayPref.gameState = GameStatus.levelComplete;
				}
				else
				{
					PlayPref.gameState = GameStatus.levelComplete;
				}
				if(UserPrefs.isMapMaximize)
				StartCoroutine(((MiniMap)(Camera.main.gameObject.GetComponent(typeof(MiniMap)))).MaximizeMap());
				// Stars come from remaining time: 35 or more gives 3, between 15 and 35 gives 2,
				// and 15 or less gives 1. The stored value is only ever raised; for example, a
				// timer of 20 gives 2 unless 3 is already saved.
				if(LevelCounter.timer >= 35)
				{
					if(UserPrefs.starsArray[UserPrefs.currentLevel] < 3)
						UserPrefs.starsArray[UserPrefs.currentLevel] = 3;
					Debug.Log("3 Stars");	
				}
				if(LevelCounter.timer >15 && LevelCounter.timer < 35)
				{
					if(UserPrefs.starsArray[UserPrefs.currentLevel] < 2)
						UserPrefs.starsArray[UserPrefs.currentLevel] = 2;
					Debug.Log("2 Stars");
				}
				if(LevelCounter.timer <= 15)
				{
					if(UserPrefs.starsArray[UserPrefs.currentLevel] < 1)
						UserPrefs.starsArray[UserPrefs.currentLevel] = 1;
					Debug.Log("1 Stars");
				}
				
				// Unlocks the next level only when the player finished the highest unlocked one.
				// The cap is 20 in episode 1 and 40 in episode 2.
				if(UserPrefs.currentLevel == UserPrefs.maxUnlockLevel && UserPrefs.episode == 1)
				{
					if(UserPrefs.maxUnlockLevel < 20)
						UserPrefs.maxUnlockLevel++;
				}
				else
				if(UserPrefs.currentLevel == UserPrefs.maxUnlockLevel && UserPrefs.episode == 2)
				{
					if(UserPrefs.maxUnlockLevel < 40)
						UserPrefs.maxUnlockLevel++;
				}
				UserPrefs.Save();
			}
		}
		else 
		if(other.transform.tag != "finishLine")
		{
			// Any trigger not tagged finishLine counts as a checkpoint.
			isTrigger = true;
			// Records the count passed before the index advances.
			UserPrefs.noOfGemsCollected = checkpoint;
			checkpoint++;
			if(!UserPrefs.isSurvivalMode)
			{
			if (other.transform.tag == "CP1") 
			{
			    MiniMap.isCheckPointOne = true;
			}
			if (other.transform.tag == "CP2") 
			{
				MiniMap.isCheckPointTwo = true;
			}
			if (other.transform.tag == "CP3") 
			{
				MiniMap.isCheckPointThree = true;
			}
			if (other.transform.tag == "CP4") 
			{
				MiniMap.isCheckPointFour = true;
			}
			
			checkPointValue = other.transform.tag;
			
			// Deactivates the first object found with that tag, hiding the checkpoint.
			GameObject.FindGameObjectWithTag(other.transform.tag).SetActiveRecursively(false);
				
			Debug.Log(checkPointValue+" Cleared");
			}
			else
			{
			if (other.transform.tag == "CP5") 
			{
				// Integer Random.Range excludes its maximum, so x lands in 5–339 and z in 72–355.
				other.transform.position = new Vector3(Random.Range(5,340), -1, Random.Range(72,356));
			}
			
			}
			GameObject.FindGameObjectWithTag ("LevelCompleteText").guiText.text = "Check Point "+(checkpoint-1)+" Cleared";
			
			// Each checkpoint adds 20 seconds here.
			LevelCounter.timer+=20;
			soundManagerScript.gemCollectionSound();
			yield return new WaitForSeconds(1);
			GameObject.FindGameObjectWithTag ("LevelCompleteText").guiText.text = string.Empty;
			isTrigger = false;
		}
		}
	
   }
	
	/// <summary>
	/// In survival mode, a solid CP5 object is counted on collision, with no isTrigger guard. The
	/// time bonus shrinks as checkpoint grows: up to 8 gives +20, 9–15 gives +15, and above 15
	/// gives +12. For example, the third pickup moves checkpoint from 3 to 4 and adds 20.
	/// </summary>
	public IEnumerator OnCollisionEnter (Collision collisionInfo){
	
		if(UserPrefs.isSurvivalMode)
		{
			if (collisionInfo.transform.tag == "CP5") 
			{
				UserPrefs.noOfGemsCollected = checkpoint;
				checkpoint++;			
				collisionInfo.transform.position = new Vector3(Random.Range(5,340), 4.50f, Random.Range(72,356));
				
				GameObject.FindGameObjectWithTag ("LevelCompleteText").guiText.text = "Check Point "+(checkpoint-1)+" Cleared";
				if(checkpoint <= 8)
					LevelCounter.timer+=20;
				else
					if(checkpoint > 8 && checkpoint <= 15)
						LevelCounter.timer+=15;
					else
						if(checkpoint > 15)
							LevelCounter.timer+=12;
				soundManagerScript.gemCollectionSound();
				yield return new WaitForSeconds(1);
				GameObject.FindGameObjectWithTag ("LevelCompleteText").guiText.text = string.Empty;
			}
		
		}
	
	}
	
	/// <summary>
	/// Picks a spawn point from currentLevel modulo totalLevels. Rotate adds yaw to the current
	/// rotation rather than setting it. Remainders 21–39 share one point and 41–52 another, while
	/// 0, 40 and 53 or more fall to the last branch.
	/// </summary>
	public void truckPosition()
	{
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 1)
		{
			gameObject.transform.position = new Vector3(286.9181f, -7.261691f, 97.14694f);
			gameObject.transform.Rotate(0, 0, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 2)
		{
			gameObject.transform.position = new Vector3(286.9181f, -7.261691f, 97.14694f);
			gameObject.transform.Rotate(0, 0, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 3)
		{
			gameObject.transform.position = new Vector3(286.9181f, -7.261691f, 97.14694f);
			gameObject.transform.Rotate(0, 0, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 4)
		{
			gameObject.transform.position = new Vector3(286.9181f, -7.261691f, 97.14694f);
			gameObject.transform.Rotate(0, 0, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 5)
		{
			gameObject.transform.position = new Vector3(286.9181f, -7.261691f, 97.14694f);
			gameObject.transform.Rotate(0, 0, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 6)
		{
			gameObject.transform.position = new Vector3(286.9181f, -7.261691f, 97.14694f);
			gameObject.transform.Rotate(0, 0, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 7)
		{
			gameObject.transform.position = new Vector3(286.9181f, -7.261691f, 97.14694f);
			gameObject.transform.Rotate(0, 0, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 8)
		{
			gameObject.transform.position = new Vector3(100.97831f, -7.261691f, 229.83360f);
			gameObject.transform.Rotate(0, 180, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 9)
		{
			gameObject.transform.position = new Vector3(100.97831f, -7.261691f, 229.83360f);
			gameObject.transform.Rotate(0, 180, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 10)
		{
			gameObject.transform.position = new Vector3(100.97831f, -7.261691f, 229.83360f);
			gameObject.transform.Rotate(0, 180, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 11)
		{
			gameObject.transform.position = new Vector3(286.9181f, -7.261691f, 97.14694f);
			gameObject.transform.Rotate(0, 0, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 12)
		{
			gameObject.transform.position = new Vector3(286.9181f, -7.261691f, 97.14694f);
			gameObject.transform.Rotate(0, 0, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 13)
		{
			gameObject.transform.position = new Vector3(70.11060f, -7.261691f, 104.16739f);
			gameObject.transform.Rotate(0, 0, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 14)
		{
			gameObject.transform.position = new Vector3(286.9181f, -7.261691f, 97.14694f);
			gameObject.transform.Rotate(0, 0, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 15)
		{
			gameObject.transform.position = new Vector3(286.9181f, -7.261691f, 97.14694f);
			gameObject.transform.Rotate(0, 0, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 16)
		{
			gameObject.transform.position = new Vector3(214.3224f, -7.261691f, 97.14694f);
			gameObject.transform.Rotate(0, 90, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 17)
		{
			gameObject.transform.position = new Vector3(119.4878f, -7.261691f, 176.9851f);
			gameObject.transform.Rotate(0, 120, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 18)
		{
			gameObject.transform.position = new Vector3(119.4878f, -7.261691f, 176.9851f);
			gameObject.transform.Rotate(0, 120, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 19)
		{
			gameObject.transform.position = new Vector3(60.71885f, -7.261691f, 347.8190f);
			gameObject.transform.Rotate(0, 180, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) == 20)
		{
			gameObject.transform.position = new Vector3(60.71885f, -7.261691f, 347.8190f);
			gameObject.transform.Rotate(0, 180, 0);	
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) > 20 && (UserPrefs.currentLevel%UserPrefs.totalLevels) < 40 )
		{
			gameObject.transform.position = new Vector3(390.43710f, 1.013893f, 297.66850f);
			gameObject.transform.Rotate(0, 0, 0);
		}
		else
		if((UserPrefs.currentLevel%UserPrefs.totalLevels) > 40 && (UserPrefs.currentLevel%UserPrefs.totalLevels) < 53 )
		{
			gameObject.transform.position = new Vector3(339.5207f, -7.533979f, 321.4243f);
			gameObject.transform.Rotate(0, 270, 0);
		}
		else
		{
			gameObject.transform.position = new Vector3(193.4201f, 1.013893f, 135);
			gameObject.transform.Rotate(0, 290, 0);
		}
	}
	
	/// <summary>
	/// Anti-roll for each axle. Travel is the wheel's extension fraction: the hit point's depth
	/// below the wheel, minus the radius, divided by suspensionDistance, and 1 when airborne. For
	/// example, 0.6 left and 0.4 right give 0.2*9800 = 1960, pushing down at the left wheel and up
	/// at the right.
	/// </summary>
	public void Suspension()
	{
		WheelHit wheelHit = new WheelHit();
			
		float travelL = 1.0f;
		float travelR = 1.0f;
		
		bool groundedL = rearWheel1.GetGroundHit(out wheelHit);
		
		if (groundedL)
				travelL = (-rearWheel1.transform.InverseTransformPoint(wheelHit.point).y - rearWheel1.radius) / rearWheel1.suspensionDistance;
		
		bool groundedR = rearWheel2.GetGroundHit(out wheelHit);		

		if (groundedR)
			travelR = (-rearWheel2.transform.InverseTransformPoint(wheelHit.point).y - rearWheel2.radius) / rearWheel2.suspensionDistance;

		float antiRollForce = ((travelL - travelR)*AntiRoll );
	
		if (groundedL)
			rigidbody.AddForceAtPosition(rearWheel1.transform.up * -antiRollForce,
				   rearWheel1.transform.position);
		if (groundedR)
			rigidbody.AddForceAtPosition(rearWheel2.transform.up *  antiRollForce,
				   rearWheel2.transform.position);
				   
		// The front pair reuses travelL and travelR, so an airborne front wheel keeps the rear
		// wheel's value rather than 1.
		bool groundedL2 = frontWheel1.GetGroundHit(out wheelHit);
		
		if (groundedL2)
				travelL = (-frontWheel1.transform.InverseTransformPoint(wheelHit.point).y - frontWheel1.radius) / frontWheel1.suspensionDistance;
		
		bool groundedR2 = frontWheel2.GetGroundHit(out wheelHit);		

		if (groundedR2)
			travelR = (-frontWheel2.transform.InverseTransformPoint(wheelHit.point).y - frontWheel2.radius) / frontWheel2.suspensionDistance;

		float antiRollForce2 = ((travelL - travelR)*AntiRoll );
	
		if (groundedL2)
			rigidbody.AddForceAtPosition(frontWheel1.transform.up * -antiRollForce2,
				   frontWheel1.transform.position);
		if (groundedR2)
			rigidbody.AddForceAtPosition(frontWheel2.transform.up *  antiRollForce2,
				   frontWheel2.transform.position);
	}
}
