/*
 * Puts the shared game state into ready on start; on Escape it collapses a maximized minimap and
 * moves a running game to quit.
 */
using UnityEngine;

[System.Serializable]
public class HUD : MonoBehaviour {
    #region MonoBehaviour methods
    public virtual void Start ()
    {
        PlayPref.gameState = GameStatus.ready;
    }

    public virtual void Update ()
    {
        if (Input.GetKeyDown (KeyCode.Escape))
        {
            if (UserPrefs.isMapMaximize)
                StartCoroutine(((MiniMap) Camera.main.gameObject. GetComponent ( typeof ( MiniMap ) ) ).MaximizeMap());
            if(PlayPref.gameState == GameStatus.normal)
                PlayPref.gameState = GameStatus.quit;
        }
    }
    #endregion
}
