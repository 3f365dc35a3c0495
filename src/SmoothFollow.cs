 using UnityEngine;
using System;

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{

	public	Transform	target;
	public	float		distance;
	float				height;
	public	float		heightDamping;
	public	float		rotationDamping;
	
	public SmoothFollow ()
	{
		distance = 10f;
		height = 4f;
		heightDamping = 2f;
		rotationDamping = 3f;
	}

	public virtual void Start ()
	{
	}

	public virtual void LateUpdate ()
	{
		// Early out if we don't have a target
		if (!target)
			return;

		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;	
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping*Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		Vector3 newPos=new Vector3(transform.position.x,currentHeight,transform.position.z);
		transform.position=newPos;
		transform.LookAt (target);
	}
}
