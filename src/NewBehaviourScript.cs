 /*
  * An empty MonoBehaviour whose overridable Start and Update hooks do nothing.
  */
 using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}
}
