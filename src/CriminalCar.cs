/*
 * Enemy car run by the SmartAICar2_3 AI that loses HP from collisions, police rams and EMP hits,
 * and spins out on oil. Each damage path lowers HP, then refreshes the HP bar with HP/MaxHP and
 * the hurt effect with GetHurt. Once HP goes below zero, the car leaves the minimap and, if no
 * others remain, sets the win flag and schedules GameOver. On death the AI component is disabled
 * and the body tips over around the DOWNCOM centre of mass. Oil and EMP take the car off AI
 * control for five seconds, until InOilOver restores it.
 */
using UnityEngine;

public class CriminalCar : MonoBehaviour {
	
	public SmartAICar2_3 car;
	
	public bool isInvincible;

	public ParticleSystem smoke;
	
	public ChangeColor effect;
	public CarHpCtrl hpbar;
	public Transform DOWNCOM;
	public GameObject circleEffect;
	public GameObject hitCarEffect;
	
	public float HP = 100;
	float MaxHP = 50;
	public float ATT = 10;
	public float DEF = 20;
	
	public float hitDelayTime = 1.0f;
	
	public bool isdead;
	public bool ishitbynpc;
	
	/// <summary>
	/// Registers on the minimap and starts a two-second spawn invincibility during which
	/// OnCollisionEnter ignores hits.
	/// </summary>
	void Start () {
		MaxHP = HP;
		GameRunCtrl.GetSingle().ui.minimap.AddOtherPlayer(this.transform);
		isInvincible = true;
		Invoke("ReSetNoInvincible",2.0f);
	}
	
	public void ReSetHp(float rhp){
		HP = rhp;
		MaxHP = HP;
	}
	
	void ReSetNoInvincible(){
		isInvincible = false;
	}
	
	/// <summary>
	/// Damage fraction, 0 at full health; with MaxHP 100 and HP 75 it returns 0.25, and it exceeds
	/// 1 once HP is negative.
	/// </summary>
	public float GetHurt() {
		return (MaxHP - HP)/MaxHP;
	}
	
	/// <summary>
	/// Takes a quarter of MaxHP per hit, so a full-health car survives four EMPs and dies on the
	/// fifth, when HP drops below zero.
	/// </summary>
	public void EMP() {
		car.isUseAI = false;
		effect.HitEffect();
		HP -= MaxHP*0.25f;
		hpbar.SetHp(HP/MaxHP);
		effect.SetHurt(GetHurt());
		// Zeroing inputs and the centre of mass, launching upward at 8 and spinning randomly makes
		// the car tumble while AI is off.
		car.inputSteer = 0;
		car.inputTorque = 0;
		car.rigidbody.centerOfMass = new Vector3(0, 0, 0);
		Vector3 velocity = this.rigidbody.velocity;
		velocity.y = 8;
		car.rigidbody.velocity = velocity;
		car.rigidbody.angularVelocity = new Vector3(Random.Range(-50,50),Random.Range(-50,50),Random.Range(-50,50));
		Invoke("InOilOver",5.0f);
		if(HP<0) {
			GameRunCtrl.GetSingle().ui.minimap.RemovePlay(this.transform);
			if(GameRunCtrl.GetSingle().ui.minimap.otherPlayers.Count == 0){
				GameRunCtrl.GetSingle().iswin = true;
				Invoke("GameOver",5.0f);
			}
			isdead = true;
			GameRunCtrl.GetSingle().timeManager.SlowMotion(0.3f,2.0f,1.0f);
			
			car.Wheel_FL.motorTorque = 0.0f;
			car.Wheel_RR.motorTorque = 0.0f;
			car.Wheel_FR.motorTorque = 0.0f;
			car.Wheel_RL.motorTorque = 0.0f;
			circleEffect.SetActive(false);
			car.StopWheelParticleClear();
			
			car.enabled = false;
			// DOWNCOM's local position scaled per axis by this transform's scale, giving the
			// centre of mass the wrecked car settles around.
			rigidbody.centerOfMass = new Vector3(DOWNCOM.localPosition.x*transform.localScale.x,DOWNCOM.localPosition.y*transform.localScale.y,DOWNCOM.localPosition.z*transform.localScale.z);
			
			Main.Sington().Play2DSound("killone",1.0f,1,3f);
		}
	}
	
	void GameOver() {
		GameRunCtrl.GetSingle().mainCamera.GameOverFollow(this.transform);
		GameRunCtrl.GetSingle().GameWin();
	}
	
	/// <summary>
	/// A PlaySmoke call is scheduled every frame the smoke is not yet playing, so several may be
	/// pending; scheduling stops once smoke starts.
	/// </summary>
	void Update(){
		if(isdead){
			if(!smoke.isPlaying){
				Invoke("PlaySmoke",2.0f);
			}
		}
	}
	
	void PlaySmoke() {
		smoke.Play();
	}
	
	public void InOil() {
		if(Vector3.Distance(this.transform.position,GameRunCtrl.GetSingle().policeCar.transform.position)<35) {
			GameRunCtrl.GetSingle().mainCamera.FollowOther(this.transform,1.0f,5.0f);
		}
		car.isUseAI = false;
		// Integer Random.Range returns 0 to 9, so 6 to 9 (four in ten) steer right and the rest
		// steer left.
		if(Random.Range(0,10)>5){
			car.inputSteer = 1;
		} else {
			car.inputSteer = -1;
		}
		
		car.inputTorque = 0;
		car.rigidbody.centerOfMass = new Vector3(0, 0, 0);
		// Velocity along the car's facing at current speed plus 10, e.g. moving at 15 gives 25.
		car.rigidbody.velocity = transform.forward*(rigidbody.velocity.magnitude+10);
		Invoke("InOilOver",5.0f);
	}
	
	/// <summary>
	/// Unlike OnCollisionEnter, this checks neither isInvincible nor a minimum speed; it only
	/// returns early for a dead car.
	/// </summary>
	public void HitWithPoliceCar(Collision collision) {
		if(isdead){
			return;
		}
		
		// Local z above zero means the contact is ahead of the car's centre; front hits cost 0.3 ×
		// relative speed and rear hits 0.7 ×, so at speed 20 that is 6 or 14 HP.
		float contactZ = transform.InverseTransformPoint(collision.contacts[0].point).z;
		if(contactZ>0){
			HP -= 0.3f*collision.relativeVelocity.magnitude;
		} 
		if(contactZ<=0) {
			HP -= 0.7f*collision.relativeVelocity.magnitude;
		}
		
		effect.HitEffect();
		hpbar.SetHp(HP/MaxHP);
		effect.SetHurt(GetHurt());
		isInvincible = true;
		Invoke("ReSetNoInvincible",hitDelayTime);
		if(HP<0) {
			GameRunCtrl.GetSingle().ui.minimap.RemovePlay(this.transform);
			if(GameRunCtrl.GetSingle().ui.minimap.otherPlayers.Count == 0){
				GameRunCtrl.GetSingle().iswin = true;
				Invoke("GameOver",5.0f);
			}
			
			GameRunCtrl.GetSingle().mainCamera.FollowOther(this.transform,2.0f,10.0f);
			
			// Knock-back opposite the relative velocity with a fixed upward part: a relative
			// velocity along +x gives (-1, 0.5, 0) × 20 = (-20, 10, 0).
			Vector3 forcehit = -collision.relativeVelocity.normalized;
			forcehit.y = 0.5f;
			forcehit *= 20;
			rigidbody.velocity = forcehit;
			isdead = true;
			GameRunCtrl.GetSingle().timeManager.SlowMotion(0.3f,2.0f,1.0f);
			
			car.Wheel_FL.motorTorque = 0.0f;
			car.Wheel_RR.motorTorque = 0.0f;
			car.Wheel_FR.motorTorque = 0.0f;
			car.Wheel_RL.motorTorque = 0.0f;
			circleEffect.SetActive(false);
			car.StopWheelParticleClear();
			
			car.enabled = false;
			rigidbody.centerOfMass = new Vector3(DOWNCOM.localPosition.x*transform.localScale.x,DOWNCOM.localPosition.y*transform.localScale.y,DOWNCOM.localPosition.z*transform.localScale.z);
			
			Main.Sington().Play2DSound("killone",1.0f,1,3f);
		} else { Main.Sington().Play2DSound("PoliceHit",1.0f,1,0.5f); }
	}
	
	void InOilOver() {
		car.isUseAI = true;
		car.ResetMassCenter();
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.name == "Oil") {
			InOil();
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		if(isdead){
			return;
		}
		// No damage from contacts slower than 5, contacts while invincible, or any contact after
		// death.
		if(collision.relativeVelocity.magnitude<5){
			return;
		}
		if(isInvincible){
			return;
		}
		
		
		// NPC hits count only when ishitbynpc is set; NPC and EyeCamLayer cost 0.2 × relative
		// speed and Default 0.1 ×, so a speed-30 hit costs 6 or 3 HP; other layers cost nothing.
		if(LayerMask.LayerToName(collision.gameObject.layer) == "NPC" && ishitbynpc){
			HP -= 0.2f*collision.relativeVelocity.magnitude;
			effect.HitEffect();
			hpbar.SetHp(HP/MaxHP);
			effect.SetHurt(GetHurt());
			isInvincible = true;
			GameObject eff = Instantiate(hitCarEffect,collision.contacts[0].point,Quaternion.Euler(0,0,0)) as GameObject;
			eff.transform.parent = transform;
			Invoke("ReSetNoInvincible",hitDelayTime);
		}
		
		if(LayerMask.LayerToName(collision.gameObject.layer) == "Default"){
			HP -= 0.1f*collision.relativeVelocity.magnitude;
			effect.HitEffect();
			hpbar.SetHp(HP/MaxHP);
			effect.SetHurt(GetHurt());
			isInvincible = true;
			if(collision.contacts.Length>0){
				GameObject eff = Instantiate(hitCarEffect,collision.contacts[0].point,Quaternion.Euler(0,0,0)) as GameObject;
				eff.transform.parent = transform;
			}
			Invoke("ReSetNoInvincible",hitDelayTime);
		}
		
		if(LayerMask.LayerToName(collision.gameObject.layer) == "EyeCamLayer") {
			HP -= 0.2f*collision.relativeVelocity.magnitude;
			effect.HitEffect();
			hpbar.SetHp(HP/MaxHP);
			effect.SetHurt(GetHurt());
			isInvincible = true;
			GameObject eff = Instantiate(hitCarEffect,collision.contacts[0].point,Quaternion.Euler(0,0,0)) as GameObject;
			eff.transform.parent = transform;
			Invoke("ReSetNoInvincible",hitDelayTime);
		}
	}
}
