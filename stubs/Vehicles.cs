// Stand-ins for the vehicle controller plug-ins (SmartAICar2_3, the AI car, and CarControllerV1_9,
// the player's car): plain stand-ins of physics-driven cars. They hold their inputs; nothing
// drives the wheels, as no physics runs here.
using UnityEngine;

public class SmartAICar2_3 : MonoBehaviour
{
	public bool isUseAI = true;
	public float inputSteer, inputTorque;
	public WheelCollider Wheel_FL, Wheel_FR, Wheel_RL, Wheel_RR;
	public int currentWaypoint;
	public CurvySpline road;
	Vector3 massCenter;

	void Start()
	{
		massCenter = rigidbody.centerOfMass;
	}

	public void RefrashRoad(CurvySpline spline) { road = spline; }

	public void ResetMassCenter() { rigidbody.centerOfMass = massCenter; }

	public void StopWheelParticleClear() { }
}

public class CarControllerV1_9 : MonoBehaviour
{
	public bool engineStarted, mobileController, useAccelerometerForSteer;
	public float motorInput, steerInput, targetStreet;
}
