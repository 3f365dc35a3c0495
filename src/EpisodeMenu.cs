/*
 * MonoBehaviour with empty virtual Start and Update hooks that subclasses may override.
 */
using UnityEngine;

[System.Serializable]
public class EpisodeMenu : MonoBehaviour {
    #region MonoBehaviour methods
    public virtual void Start ()
    {

    }

    public virtual void Update ()
    {

    }
    #endregion
}
