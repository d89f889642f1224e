/*
 * Spins the object about its y axis at one degree per second, scaled by frame time.
 */
using UnityEngine;

public class RotateY : MonoBehaviour 
{
	public void Start () 
	{

	}
	
	public void Update () 
	{
		Quaternion rotation = transform.rotation;
		Vector3 angles = rotation.eulerAngles;
		angles.y += 1 * Time.deltaTime;
		rotation.eulerAngles = angles;
		transform.rotation = rotation;
	}
}
