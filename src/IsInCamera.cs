/*
 * isRendering is true when OnWillRenderObject ran since the previous Update.
 */
using UnityEngine;

public class IsInCamera : MonoBehaviour {

	public bool isRendering;
	
	float lastTime;
	
	float curtTime;

	void Start () {
	
	}
	
	void Update () {
		isRendering = curtTime != lastTime;
		lastTime = curtTime;
	}
	
	void OnWillRenderObject(){
		curtTime = Time.time;
	}
}
