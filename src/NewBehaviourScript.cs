 using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{

	public NewBehaviourScript ()
	{
	}

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}
}
