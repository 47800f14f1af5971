/*
 * Loads its named scene when Change runs, whether a button sends it or StartChange invokes it
 * after a delay.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour {
	public string scene;
	
	// Loads scene after seconds of game time.
	public static void StartChange(string scene, float seconds = 0) {
		ChangeScene change = new GameObject("ChangeScene").AddComponent<ChangeScene>();
		change.scene = scene;
		change.Invoke("Change",seconds);
	}
	
	void Change() {
		Application.LoadLevel(scene);
	}
}
