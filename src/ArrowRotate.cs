/*
 * Spins the object one degree about Vector3.back every frame, while ChangeDir sets the y component
 * of its rotation from a direction argument.
 */
using UnityEngine;

public class ArrowRotate : MonoBehaviour {
	
	public float speed = 10000;
	public Vector3 rotateRight;
	public Vector3 rotateLeft;
	public Vector3 rotation;
	
	// Use this for initialization
	void Start () {
		 rotateLeft = Vector3.back;
		 rotateRight = Vector3.back;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.back);
	}
	
	public void ChangeDir (object dir)
	{
		// Any argument other than the string "left", null included, resets y to 0.
		if ( "left".Equals(dir) )
		{
			Quaternion rot = transform.rotation;
			rot.y = 180;
			transform.rotation = rot;
		} else {
			Quaternion rot = transform.rotation;
			rot.y = 0;
			transform.rotation = rot;
		}
	}
}
