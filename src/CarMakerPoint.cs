/*
 * Spawns traffic cars through TrafficTest when the camera controller enters this trigger while it
 * is empty; bodys counts overlapping colliders, so no spawn happens while anything else is already
 * inside.
 */
using UnityEngine;

public class CarMakerPoint : MonoBehaviour {
    public Vector3 forwd;
    public CurvySplineSegment target;

	public int bodys;

    public bool iscanmake = true;
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (!iscanmake)
            return;


        if (bodys != 0)
        {
            bodys++;
            return;
        }

        if (other.gameObject.name == "CameraCtrl")
        {
            TrafficTest.single.CreatCars(forwd, transform.position, target);
        }

        bodys++;
    }
    void OnTriggerExit(Collider other)
    {
        bodys--;
        if (bodys <= 0)
        {
            bodys = 0;
        }
    }


}
