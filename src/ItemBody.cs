/*
 * Sleeps until hit; contact with any rigidbody schedules removal ten seconds later, and any
 * contact turns off kinematic mode.
 */
using UnityEngine;

public class ItemBody : MonoBehaviour {

	public bool ishit = false;
	
	void Start () {
		rigidbody.Sleep();
	}
	
	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.rigidbody != null){
			if(!ishit){
				ishit = true;
				Invoke("DestroyBody",10.0f);
			}
		}
		if(rigidbody.isKinematic){
			rigidbody.isKinematic = false;
		}
	}
	
	void DestroyBody() {
		Destroy(this.gameObject);
	}
}
