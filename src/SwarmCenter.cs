using UnityEngine;

public class SwarmCenter : MonoBehaviour {

    public float speed;
	// Use this for initialization
	void Start () {
        // Random starting heading so separate swarms do not turn in step.
        transform.Rotate(new Vector3(0, Random.Range(0f, 360f), 0));
	}
	
	// Update is called once per frame
	void Update () {
        // Speed is in degrees per second about the Y axis.
        transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
	}
}
