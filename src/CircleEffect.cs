using UnityEngine;

public class CircleEffect : MonoBehaviour {
    public Transform target;
    Vector3 point;

	
	// Update is called once per frame
	void Update () {

        point = target.position;
        // Follows the target in X and Z but stays pinned at height 0.1.
        point.y = 0.1f;
        transform.position = point;
	}
}
