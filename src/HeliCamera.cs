/*
 * Turns this object every frame to keep facing the target.
 */
using UnityEngine;

public class HeliCamera : MonoBehaviour {

	public Transform target;
	
	void Start () {
	
	}
	
	void Update () {
		transform.LookAt(target);
	}
}
