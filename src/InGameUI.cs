/*
 * Converts on-screen gas, brake, left and right button presses into motodir and steerdir values of
 * -1, 0 or 1, shows a time label, and positions UI elements over objects in the scene.
 */
using UnityEngine;

public class InGameUI : MonoBehaviour {

	public CarUICtrl carDir;

	public WinMenu winmenu;

	public Camera uicamera;

	public Card card;

	public Transform inUI;

	public Transform pause;

	public LoseInfo loseinfo;

	public MiniMap minimap;

	public tk2dUIItem gasButton;

	public tk2dUIItem breakButton;

	public tk2dUIItem leftButton;

	public tk2dUIItem rightButton;

	public int motodir = 0;
	public int steerdir = 0;

	public EasyFontTextMesh timeTxt;

	public tk2dUIToggleButton lightButton;


	void Start () {
	}

	public void ShowSceneUI(Transform target,Transform targetui,Vector3 offset)
	{
		// Projects the offset target through the main camera to screen space, then back into the
		// UI camera's world space.
		Vector3 worldPosition = uicamera.ScreenToWorldPoint (Camera.main.WorldToScreenPoint (target.position +offset));
		// Keeps the UI element 100 units along z from the UI camera.
		worldPosition.z = uicamera.transform.position.z + 100;	
		targetui.rotation = Quaternion.Euler(0,0,0);
		targetui.position = worldPosition;
	}
		
	public void SetTime(int stime)
	{
		// For example, 42 shows "42s".
		this.timeTxt.Text =  stime + "s";
	}

	void DownLeft()
	{
		steerdir = -1;
	}

	void UpLeft()
	{
		steerdir = 0;
	}

	void UpRight()
	{
		steerdir = 0;
	}

	void DownRight()
	{
		steerdir = 1;
	}

	void DownGas()
	{
		motodir = 1;
	}

	void UpGas()
	{
		// If brake is still held when gas is released, motodir falls back to -1 instead of 0;
		// UpBreak mirrors this for gas.
		motodir = breakButton.IsPressed ? -1 : 0;
	}

	void DownBreak()
	{
		motodir = -1;
	}

	void UpBreak()
	{
		motodir = gasButton.IsPressed ? 1 : 0;
	}
}
