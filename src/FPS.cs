/*
 * Shows a frame-rate readout on the attached GUIText, averaged over each updateInterval window;
 * Start turns the script off when no GUIText exists and sets a 60 frame target.
 */
using UnityEngine;

[System.Serializable]
public class FPS : MonoBehaviour {

    public float updateInterval = 0.5f;
    float accum = 0.0f;
    int frames = 0;
    float timeleft = 0.0f;

    public virtual void Start( ) {
        if( ! guiText ){
            print ("FramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
Debug.Log("FPS called"); 
        Application.targetFrameRate = 60;
        timeleft = updateInterval;  
    }

    public virtual void Update( ){
        timeleft -= Time.deltaTime;
        // Adds each frame's rate scaled by timeScale; e.g. deltaTime 0.02 at timeScale 1 adds 50.
        accum += Time.timeScale/Time.deltaTime;
        ++frames;

        if( timeleft <= 0.0f ){
            guiText.text = "FPS = " + ( accum/frames ).ToString("f2");
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }
}
