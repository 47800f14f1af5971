/*
 * Quit prompt placed 0.5 z-units beyond the tk2d camera; Yes quits the app, No destroys the
 * prompt.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Vector3 camPosition = GameObject.Find("tk2dCamera").transform.position;
        camPosition.z += 0.5f;
        transform.position = camPosition;
    }
	public void Yes()
	{
		Application.Quit();
	}
	public void No()
	{
		Destroy(gameObject);
	}
}
