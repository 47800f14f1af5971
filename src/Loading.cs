using UnityEngine;

public class Loading : MonoBehaviour {
	public Transform loader;
	public string loadScene="Demo3_Mobile2";
	// Use this for initialization
	void Start () {
		// Shows the spinner for two seconds before loading loadScene.
		Invoke("Load",2);
	}
	
	// Update is called once per frame
	void Update () {
		// Spins the loader at 300 degrees per second.
		loader.Rotate(0,0,-300*Time.deltaTime);
	}
	// Leaves the game through this loader: shows it, and its Start loads scene.
	public void LeaveGame(string scene)
	{
		loadScene = scene;
		gameObject.SetActive(true);
	}
	void Load()
	{
		Application.LoadLevel(loadScene);
	}
}
