using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A traffic car: drives along trafficWay toward nowTarget, one control point after another, and
/// picks its next road at a junction.
/// </summary>
public class NpcCarAI : MonoBehaviour {
	public CurvySpline trafficWay;
	public Transform nowTarget;
	public float speed = 10;
	
	void Start () {
		Init();
	}
	
	public void Init() {
		transform.LookAt(nowTarget);
	}
	
	// Clears what the last trip left before a parked car is reused.
	public void ResetCar() {
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
	
	void Update () {
		Vector3 way = nowTarget.position - transform.position;
		if(way.magnitude > speed*Time.deltaTime) {
			transform.position += way.normalized*speed*Time.deltaTime;
			return;
		}
		transform.position = nowTarget.position;
		// At the last point it waits for the junction's trigger.
		CurvySplineSegment point = nowTarget.GetComponent<CurvySplineSegment>();
		if(point != null && !point.IsLastControlPoint) {
			nowTarget = trafficWay.ControlPoints[point.ControlPointIndex+1].transform;
			Init();
		}
	}
	
	void OnTriggerEnter(Collider other) {
		TrafficCube cube = other.GetComponent<TrafficCube>();
		if(cube == null) {
			return;
		}
		List<CurvySpline> roads = cube.ReturnCanUseRoad(trafficWay);
		if(roads.Count == 0) {
			TrafficTest.single.SetNoActive(gameObject);
			return;
		}
		trafficWay = roads[Random.Range(0,roads.Count)];
		nowTarget = trafficWay.ControlPoints[0].transform;
		Init();
	}
}
