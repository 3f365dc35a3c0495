using UnityEngine;

[System.Serializable]
public class miniMapScript : MonoBehaviour
{	
	//Declration for Transform variable
	public	Transform	target;
	
	//Declration for float variable
	public	float		damping		=	6.0f;
	
	//Setting bool variable value
	public	bool		smooth		=	true;
	
	/// <summary>
	/// This function is called after every Update. 
	/// </summary>
	
	public void LateUpdate()
	{
		//Sets object position , Left to Right
		Vector3 position = transform.position;
		position.x = target.position.x;
		transform.position = position;
		
		//Sets object position , Top to Bottom
		position = transform.position;
		position.z = target.position.z;
		transform.position = position;
	}
}
