/*
 * Scrolls a belt material's main and detail textures sideways in proportion to the rigidbody's
 * speed, and reverses direction when the body moves backward.
 */
using UnityEngine;

public class TankBeltControl : MonoBehaviour {
	public Rigidbody body;
	public Material beltMaterial;
	public Vector2 offset;
	public float angle;
	public float speedScale=0.00355f;//滚动速度的缩放值

	// Use this for initialization
	void Start () {
		Init();
	}
 	
	void Update () {
		angle=Vector3.Angle(body.velocity,body.transform.forward);//获得两者之间的夹角
		if(angle<90){
			offset.x+=speedScale*body.velocity.magnitude;
		}
		else{
			offset.x-=speedScale*body.velocity.magnitude;//判断速度方向以正确设置贴图滚动方向
		}
		// Repeat keeps the offset in 0..1, so 1.02 wraps to 0.02 and -0.01 wraps to 0.99.
		offset.x=Mathf.Repeat(offset.x,1);
		beltMaterial.SetTextureOffset("_MainTex",offset);
		beltMaterial.SetTextureOffset ("_Detail",offset);
	}
	
	//需要改变offset的值时可直接调用该方法初始化或重置
	public void Init(){
		offset = Vector2.zero;
		beltMaterial.SetTextureOffset("_MainTex",offset);
		beltMaterial.SetTextureOffset ("_Detail",offset);
	}
}
