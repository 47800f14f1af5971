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
		// rpm times 6 is degrees a second; speedScale scales the visual spin.
		wheelTransform.Rotate(rotationDirection * wheelCollider.rpm*6*speedScale*Time.deltaTime, Space.Self); 
	}
}
