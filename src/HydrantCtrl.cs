/*
 * Stays kinematic until first hit, then launches upward spinning, detaches and plays its
 * particles, and removes both ten seconds later.
 */
using UnityEngine;

public class HydrantCtrl : MonoBehaviour {
	
	public ParticleSystem par;
	
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision collision) {
		if(rigidbody.isKinematic){
			rigidbody.isKinematic = false;
			rigidbody.velocity = new Vector3(0,15,0);
			rigidbody.angularVelocity = new Vector3(50,50,50);
			par.transform.parent = transform.parent;
			par.Play();
			Invoke("DestroyBody",10.0f);
		}
	}
	
	void DestroyBody() {
		Destroy(par.gameObject);
		Destroy(this.gameObject);
	}
}
