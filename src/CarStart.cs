using UnityEngine;

public class CarStart : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // Needs a CarControllerV1_9 on the same object.
        GetComponent<CarControllerV1_9>().engineStarted = true;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
