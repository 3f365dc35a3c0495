/*
 * Runs the level clock and its on-screen HUD. While the shared state is ready, Update counts the
 * static timer down from 4, showing 3, 2, 1 and GO!, releases the brake, then switches to normal
 * and restarts the timer at 500 seconds. In the normal state each frame lowers the timer and
 * passes it to FormatTime, which also ends the game once under 0.1 seconds. OnGUI draws sound and
 * menu buttons, an optional high score, a background strip, the time and the gem count, reading
 * and writing the UserPrefs and PlayPref state shared with other scripts.
 */
using UnityEngine;

[System.Serializable]
public class LevelCounter : MonoBehaviour {
    #region fields
    [System.NonSerialized]
    public static float timer;
    float timeTaken;
    GameObject counter; 
    GameObject timerGuiText;
    /// <summary>
    /// Set only in the normal state, so during the countdown it holds no text.
    /// </summary>
    string timeInString;
    public GUIStyle bgStyle;
    public GUIStyle lblStyle;
    public GUIStyle lblStyle1;
    public GUIStyle lblGemStyleSmall;
    public GUIStyle lblGemStyleSmallest;
    public GUIStyle btnMenuStyle;
    public GUIStyle btnSoundStyle;
    public Texture soundOn;
    public Texture soundOff;
    public SoundManager soundManagerScript;
    #endregion

    #region MonoBehaviour methods
    public virtual void Start ()
    {
        timer = 4.0f;
        counter =  GameObject.FindGameObjectWithTag("countDown");
        timerGuiText = GameObject.FindGameObjectWithTag("timer");
        //Get sound manager script from SoundManager object
        soundManagerScript = (SoundManager)GameObject.Find("SoundManager").GetComponent(typeof(SoundManager));
        
        // The sound button's background starts out matching the saved sound setting.
        if(UserPrefs.isSound)
            btnSoundStyle.normal.background = (Texture2D)soundOn;
        else
            btnSoundStyle.normal.background = (Texture2D)soundOff;

        // Integer division, so a 1500 pixel wide screen gives a right margin of 10.
        btnSoundStyle.margin.right = Screen.width /150;
    }

    public virtual void Update ()
    {
        if(PlayPref.gameState == GameStatus.ready)
        {   
            timer -= Time.deltaTime;
            if(timer <= 4)
            {
            // Floor picks what is shown: timer 2.7 shows 2, timer 0.4 shows GO! and releases the
            // brake, and below 0 the floor is -1 so the else branch runs.
            if(Mathf.FloorToInt(timer)>= 1)
                counter.guiText.text = Mathf.FloorToInt(timer).ToString();
            else if(Mathf.FloorToInt(timer) == 0)
                {counter.guiText.text = "GO!";
                Steer.brake = false;
                }
            else
            {
                counter.guiText.text = string.Empty;
                // Leaving ready stops the countdown branch; the same timer is then reused as play
                // time, 500 seconds in every episode.
                PlayPref.gameState = GameStatus.normal;
                //Reset timer for survival mode
                if(UserPrefs.episode == 1)
                    timer = 500f;
                else if(UserPrefs.episode == 2)
                    timer = 500f;
                else 
                   timer = 500f;

            }
            }
        }
        else if(PlayPref.gameState == GameStatus.normal)
        {   
            timer -= Time.deltaTime;
            // Besides formatting, this call is where the timeout check runs.
            timeInString = FormatTime (timer);
        }
    }
    #endregion
    public virtual string FormatTime(float time)
    {
        // Casts truncate: time 125.37 gives 2 minutes, 5 seconds and tenths 1253 % 10 = 3, shown
        // as 02:05:03.
        int intTime = (int) time;
        int minutes = intTime / 60;
        int seconds = intTime % 60;
        int tenths = (int) (time * 10);
        tenths %= 10;
        if(time < 0.1f)
        {
            if(UserPrefs.isMapMaximize)
                StartCoroutine(((MiniMap) Camera.main.gameObject. GetComponent ( typeof ( MiniMap ) ) ).MaximizeMap());
            // Update calls FormatTime only in the normal state, so switching to gameOver makes
            // this block run once per timeout.
            PlayPref.gameState = GameStatus.gameOver;
            // The best score changes only in survival mode and only when strictly beaten.
            if(UserPrefs.noOfGemsCollected > UserPrefs.bestServivalModeScore  && UserPrefs.isSurvivalMode)
            {UserPrefs.bestServivalModeScore = UserPrefs.noOfGemsCollected;
            UserPrefs.Save();
            }
            soundManagerScript.muteSound();
        }
        

        return string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds,tenths);
    }

    #region OnGUI methods
    /// <summary>
    /// Three full-screen layout areas are drawn in turn, later ones over earlier ones: buttons and
    /// high score, then the background strip, then time and gem labels.
    /// </summary>
    public virtual void OnGUI()
    {
        GUILayout.BeginArea(new Rect(0,0,Screen.width, Screen.height));
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if(GUILayout.Button(string.Empty, btnSoundStyle, GUILayout.Width(Screen.width / 15), GUILayout.Height(Screen.height / 9)))
        {
            // Clicks outside the normal state, such as during the countdown or after game over,
            // leave the sound setting unchanged.
            if(PlayPref.gameState == GameStatus.normal)
            {
                UserPrefs.isSound = !UserPrefs.isSound;
                if(UserPrefs.isSound)
                    {
                        btnSoundStyle.normal.background = (Texture2D)soundOn;
                        if(PlayPref.gameState != GameStatus.gameOver )
                            soundManagerScript.UnmuteSound();
                    }
                else
                    {
                        btnSoundStyle.normal.background = (Texture2D)soundOff;
                        soundManagerScript.muteSound();
                    }
            }
        }
        // Acts like Escape in HUD: collapses a maximized minimap and moves a normal game to quit.
        if(GUILayout.Button(string.Empty, btnMenuStyle, GUILayout.Width(Screen.width / 15), GUILayout.Height(Screen.height / 9)))
        {
            if(UserPrefs.isMapMaximize)
                StartCoroutine(((MiniMap) Camera.main.gameObject. GetComponent ( typeof ( MiniMap ) ) ).MaximizeMap());

            if(PlayPref.gameState == GameStatus.normal)
                PlayPref.gameState = GameStatus.quit;
        }
            GUILayout.EndHorizontal();
            if(UserPrefs.isSurvivalMode)
            {
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.Label("HiScore : " + UserPrefs.bestServivalModeScore, lblGemStyleSmall, GUILayout.Width(Screen.width/2),  GUILayout.Height(Screen.height/12));
                GUILayout.EndHorizontal();
            }

        GUILayout.EndVertical();
        GUILayout.EndArea();
        GUILayout.BeginArea(new Rect(0,0,Screen.width, Screen.height));
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // Empty label that only shows bgStyle's background, centred by flexible space on both
        // sides.
        GUILayout.Label(string.Empty, bgStyle,  GUILayout.Width(Screen.width /3.2f), GUILayout.Height(Screen.height/12));
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        GUILayout.BeginArea(new Rect(0,0,Screen.width, Screen.height));
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label(timeInString, lblStyle, GUILayout.Width(Screen.width /5), GUILayout.Height(Screen.height/12));
        // The gem label style changes with the digit count: under 10, 10 to 99, and 100 or more.
        if(UserPrefs.noOfGemsCollected < 10)
        {
            
            GUILayout.Label(UserPrefs.noOfGemsCollected + string.Empty, lblStyle1, GUILayout.Width(Screen.width /10), GUILayout.Height(Screen.height/12));
            
        }
        else if(UserPrefs.noOfGemsCollected < 100)
        {
            GUILayout.Label(UserPrefs.noOfGemsCollected + string.Empty, lblGemStyleSmall,  GUILayout.Width(Screen.width /10), GUILayout.Height(Screen.height/12));
        }
        else
            GUILayout.Label(UserPrefs.noOfGemsCollected + string.Empty, lblGemStyleSmallest,  GUILayout.Width(Screen.width /10), GUILayout.Height(Screen.height/12));

        GUILayout.FlexibleSpace();
        
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.EndArea();
        
    }
    #endregion
}
