/*
 * Timed lock-on: over lockTime seconds two UI markers tween into place while the beep quickens and
 * rises in pitch. HitCar then fires an EMP at the locked car, or plays a failure sound, and
 * destroys this object.
 */
using UnityEngine;

using Holoville.HOTween;

public class EMP : MonoBehaviour {
	public Transform target;
	
	public Transform uitarget;
	public Transform uitarget2;
	
	public float lockTime = 5;
	public float playtime = 0.5f;
	public float pitch = 1.0f;
	
	public float targetTime = 0.2f;
	public float targetpitch = 1.1f;

	void Start () {

		HOTween.To(uitarget2,lockTime,new TweenParms().Prop("localEulerAngles",Vector3.zero).Ease(EaseType.Linear));
		HOTween.To(uitarget,lockTime,new TweenParms().Prop("localScale",Vector3.one*0.8f).Ease(EaseType.Linear));
		
		// PlaySound reschedules itself with the current tweened playtime and pitch; with defaults
		// the gap shrinks from 0.5 to 0.2 s over 5 s.
		HOTween.To(this,lockTime,new TweenParms().Prop("playtime",targetTime).Ease(EaseType.Linear));
		HOTween.To(this,lockTime,new TweenParms().Prop("pitch",targetpitch).Ease(EaseType.Linear).OnComplete(HitCar));
		Invoke("PlaySound",playtime);
	}
	
	void HitCar() {
		if(target) {
			GameRunCtrl.GetSingle().mainCamera.FollowOther(target,2.0f,2.0f);
			target.GetComponent<CriminalCar>().EMP();
			Main.Sington().Play2DSound("EmpHit",1.0f,1,0.0f);
		} else {
			Main.Sington().Play2DSound("EmpFail",1.0f,1,0.0f);
		}
		Destroy(this.gameObject);
	}
	
	void Update(){
		// Keeps only yaw and pins the height at 1 every frame.
		Vector3 euler = transform.eulerAngles;
		euler.x = 0;
		euler.z = 0;
		transform.eulerAngles = euler;
		Vector3 position = transform.position;
		position.y = 1;
		transform.position = position;
		if(target){
			uitarget.renderer.enabled = true;
			uitarget2.renderer.enabled = true;
			GameRunCtrl.GetSingle().ui.ShowSceneUI(target,uitarget,Vector3.zero);
		} else {
			uitarget2.renderer.enabled = false;
			uitarget.renderer.enabled = false;
		}
	}
	
	void PlaySound() {
		Main.Sington().Play2DSound("EmpBeep",1.0f,pitch,0.0f);
		Invoke("PlaySound",playtime);
	}
	
	void OnTriggerEnter(Collider other){
		if(LayerMask.LayerToName(other.gameObject.layer) == "Criminal") {
			// Locks the first Criminal-layer car to enter; exit clears the lock only for that same
			// car.
			if(!target) {
				target = other.transform;
			}
		}
	}
	
	
	void OnTriggerExit(Collider other){
		if(LayerMask.LayerToName(other.gameObject.layer) == "Criminal") {
			if(target) {
				if(target.transform == other.transform) {
					target = null;
				}
			}
		}
	}
	
}
