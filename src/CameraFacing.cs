/*
 * Turns this object to face a camera each frame, using a chosen camera-relative axis as up. If no
 * camera is assigned, Awake falls back to Camera.main.
 */
using UnityEngine;

[AddComponentMenu("FPS Games By Synenex/Camera/Camera_Facing")]
public class CameraFacing : MonoBehaviour
{	
	[SerializeField]
     Camera referenceCamera;

	public bool reverseFace = false; 

	public enum Axis {up,down,left,right,forward,back};
	public Axis axis = Axis.up;

     public Vector3 GetAxis (Axis refAxis){

		switch (refAxis) {
		case  Axis.down:
			return Vector3.down;

		case  Axis.forward:
			return Vector3.forward;

		case  Axis.back:
			return Vector3.back;

		case  Axis.left:
			return Vector3.left;

		case  Axis.right:
			return Vector3.right;
		}

		// Axis.up, and any value not matched above, yields Vector3.up.
		return Vector3.up;
	}

	void Awake()
	{
		if(!referenceCamera)
		{
			referenceCamera = Camera.main;
		}
	}  

	void Update()
	{
		// Aiming at a point offset along the camera's back vector faces the camera's plane rather
		// than its position, so all such objects stay parallel to the screen.
		Vector3 targetPos = transform.position + referenceCamera.transform.rotation * (reverseFace ? Vector3.forward : Vector3.back);

		Vector3 targetOrientation = referenceCamera.transform.rotation * GetAxis (axis);

		transform.LookAt(targetPos, targetOrientation);
	}
}
