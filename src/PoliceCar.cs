using UnityEngine;

/// <summary>
/// The player's car: siren, items, damage and the hits on criminals and traffic.
/// </summary>
public class PoliceCar : MonoBehaviour {
	public CarControllerV1_9 car;
	public GameObject siren;
	public GameObject oil;
	public GameObject emp;
	
	public float boostSpeed = 20;
	public float dropDistance = 4;
	
	public float HP = 100;
	float MaxHP = 100;
	// Hits at or below hurtSpeed cost no health; harder ones cost hurtRate of their speed.
	public float hurtSpeed = 10;
	public float hurtRate = 0.5f;
	public bool isDamage = true;
	public bool isdead;
	
	void Start () {
		MaxHP = HP;
		GameRunCtrl.GetSingle().mainCamera.FollowWithSmall(transform);
	}
	
	public void PlaySound() {
		siren.SetActive(true);
	}
	
	public void StopSound() {
		siren.SetActive(false);
	}
	
	public void Boost() {
		rigidbody.velocity += transform.forward*boostSpeed;
	}
	
	public void PutOil() {
		// CriminalCar only reacts to an object named exactly "Oil".
		GameObject o = (GameObject)Instantiate(oil,transform.position - transform.forward*dropDistance,transform.rotation);
		o.name = "Oil";
	}
	
	public void PutEMP() {
		Instantiate(emp,transform.position - transform.forward*dropDistance,transform.rotation);
	}
	
	public void SetDamageFlag(bool flag) {
		isDamage = flag;
	}
	
	public float GetHurt() {
		return (MaxHP - HP)/MaxHP;
	}
	
	void OnCollisionEnter(Collision collision) {
		string layer = LayerMask.LayerToName(collision.gameObject.layer);
		if(layer == "Criminal") {
			CriminalCar criminal = collision.gameObject.GetComponent<CriminalCar>();
			if(!criminal.isInvincible) {
				criminal.HitWithPoliceCar(collision);
			}
		}
		if(layer == "NPC") {
			GameRunCtrl.GetSingle().hircarTims++;
		}
		if(isDamage && !isdead && collision.relativeVelocity.magnitude > hurtSpeed) {
			HP -= collision.relativeVelocity.magnitude*hurtRate;
			if(HP < 0) {
				isdead = true;
				GameRunCtrl.GetSingle().GameOver();
			}
		}
	}
}
