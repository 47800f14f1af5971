using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Camera rig with three modes picked by cameraType: 0 trails the target, 1 trails the target while
/// the child camera turns toward target2, 2 orbits the target slowly after game over.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	public  BlurEffect cameraBlur;
	
	// The target we are following
	public Transform target;
	public Transform target2;
	
	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	public int cameraType;
	public Transform scamera;
	public float rotateAngle;
	public Texture image;
	public float nowalpha;
	private Quaternion saveangle;
	private Quaternion saveangle2;
	
	private float cameraRotateSpeed;
	
	
	private Transform savetarget;
	private void Start()
	{
		// The screen starts covered by the overlay texture and is uncovered after 0.3 seconds,
		// provided nowalpha was left non-zero in the inspector.
		Invoke("SetNoBlak",0.3f);
	}
	
	private void SetNoBlak()
	{
		nowalpha =0;	
	}
	
	public void SetBlur()
	{
		cameraBlur.enabled=true;
	}
	
	public void SetNoBlur()
	{
		cameraBlur.enabled=false;
	}
	
	public void FollowWithLarge(Transform ntarget)
	{
		// Both presets swap the trigger radius along with distance and height, so the collider
		// size always goes with the chosen framing.
		GetComponent<SphereCollider>().radius=100;
		distance = 23.0f;
		height = 34;
		heightDamping = 2.0f;
		// A low rotation damping makes the wide view swing around slowly behind the target.
		rotationDamping = 0.27f;	
		target=ntarget;
	}
	
	public void FollowWithSmall(Transform ntarget)
	{
		GetComponent<SphereCollider>().radius=83;
		distance = 14.1f;
		height = 16;
		heightDamping = 2.0f;
		rotationDamping = 2f;	
		target=ntarget;
	}
	
	//追镇爆地点
	public void  FollowOther(Transform other,float usetime=2,float speed =2)
	{
		// The timed FollowOver call narrows the view to 35 degrees and later resets it to 68 and
		// switches back to mode 0; a second call before that fires queues another reset.
		cameraType=1;
		cameraRotateSpeed = speed;
		target2=other;
		HOTween.To( scamera.gameObject.camera, 0.5f,new TweenParms().Prop( "fieldOfView",35));
		Invoke("FollowOver",usetime);	
	}
	
	public void GameOverFollow(Transform other)
	{
		savetarget=other;
		// The overlay fades in to 1 and back out over two yoyo loops, and the view switches at 0.3
		// seconds while the screen is mostly covered.
		HOTween.To(this, 0.5f, new TweenParms().Prop("nowalpha",1).Loops(2,LoopType.YoyoInverse));
		Invoke("ChangeToGameOver",0.3f);	
	}
	
	private void ChangeToGameOver()
	{
		FollowWithLarge(savetarget);
		cameraType=2;
		// Very high damping makes the camera almost lock onto the orbit angle each step.
		rotationDamping = 40;	
	}
	
	private void FollowOver()
	{
		HOTween.To( scamera.gameObject.camera, 0.5f,new TweenParms().Prop( "fieldOfView",68));
		cameraType=0;
	}
	
	public void OnGUI()
	{
		// Skips all drawing while the overlay is fully transparent.
		if(nowalpha==0)
			return;
		GUI.depth=0;
		Color oldColor = GUI.color;
		GUI.color = new Color(1,1,1,nowalpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), image);
		// Restoring GUI.color keeps the alpha from leaking into other OnGUI drawing.
		GUI.color = oldColor;
	}
	
	private void FixedUpdate()
	{
		//追目标
		if(cameraType==0)
		{
			// Early out if we don't have a target
			if (!target)
				return;
			
			// Calculate the current rotation angles
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;
			
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			
			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			
			// Convert the angle into a rotation
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			// Example: with a yaw of 0 and distance 10, the camera sits 10 units behind on world
			// -Z before its height is set.
			transform.position -= currentRotation * Vector3.forward * distance;
			
			// Set the height of the camera
			Vector3 pos = transform.position;
			pos.y =currentHeight;
			transform.position = pos;
			
			// Always look at the target
			transform.LookAt (target);
			
			// Eases the child camera back to a level local rotation after a blast-site look.
			scamera.transform.localRotation=Quaternion.Lerp(scamera.transform.localRotation,Quaternion.Euler(0,0,0),cameraRotateSpeed*Time.deltaTime);
		}	
		
		//追镇爆地
		if(cameraType==1)
		{
			// Early out if we don't have a target
			if (!target)
				return;
			
			// Calculate the current rotation angles
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;
			
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			
			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			
			// Convert the angle into a rotation
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			transform.position -= currentRotation * Vector3.forward * distance;
			
			// Set the height of the camera
			Vector3 pos = transform.position;
			pos.y =currentHeight;
			transform.position = pos;
			
			// Always look at the target
			transform.LookAt (target);
			
			// Reads the full look rotation toward target2, then restores the old one so the camera
			// only turns part of the way each step.
			saveangle = scamera.rotation;
			scamera.LookAt (target2);
			saveangle2 = scamera.rotation;
			
			scamera.transform.rotation = saveangle;
			scamera.transform.rotation=Quaternion.Lerp(scamera.transform.rotation,saveangle2,cameraRotateSpeed*Time.deltaTime);
		}
		
		//追镇GameOver
		if(cameraType==2)
		{
			if (!target)
				return;
			
			// The orbit angle grows by 20 degrees per second without bound; LerpAngle handles the
			// wrap-around.
			rotateAngle += Time.deltaTime*20;
			
			// Calculate the current rotation angles
			float wantedRotationAngle = rotateAngle;
			float wantedHeight = target.position.y + height;
			
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			
			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			
			// Convert the angle into a rotation
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			transform.position -= currentRotation * Vector3.forward * distance;
			
			// Set the height of the camera
			Vector3 pos = transform.position;
			pos.y =currentHeight;
			transform.position = pos;
			
			// Always look at the target
			transform.LookAt (target);
			
			scamera.transform.localRotation=Quaternion.Lerp(scamera.transform.localRotation,Quaternion.Euler(0,0,0),cameraRotateSpeed*Time.deltaTime);
		}			
	}
	
}
