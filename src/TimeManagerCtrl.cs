using UnityEngine;

public class TimeManagerCtrl : MonoBehaviour {
	float slowLeft;
	float backScale = 1;
	
	public static TimeManagerCtrl Init() {
		return new GameObject("TimeManagerCtrl").AddComponent<TimeManagerCtrl>();
	}
	
	// Slows the game to scale, and after time real seconds sets it to back.
	public void SlowMotion(float scale, float time, float back) {
		TimeManager.scale = scale;
		slowLeft = time;
		backScale = back;
	}
	
	void Update() {
		if(slowLeft > 0) {
			slowLeft -= Time.unscaledDeltaTime;
			if(slowLeft <= 0) {
				TimeManager.scale = backScale;
			}
		}
	}
}
