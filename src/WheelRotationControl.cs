using UnityEngine;

public class WheelRotationControl : MonoBehaviour {
	public WheelCollider wheelCollider; 
	public float speedScale;		//旋转速度比例
	
	private Transform wheelTransform; 
	public Vector3 rotationDirection=Vector3.right; 

	// Use this for initialization
	void Start () {
		wheelTransform=transform;
		rotationDirection.Normalize();
	}
	
	// Update is called once per frame
	void Update () {
		// Turns the mesh by rpm times speedScale every frame, so the visual spin depends on the
		// frame rate.
		wheelTransform.Rotate(rotationDirection * wheelCollider.rpm*speedScale, Space.Self); 
	}
}
