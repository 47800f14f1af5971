using UnityEngine;

/// <summary>
/// One road at a TrafficCube side: OUT roads lead away from the junction.
/// </summary>
[System.Serializable]
public class RoadData {
	public enum RoadType { IN, OUT }
	
	public CurvySpline road;
	public RoadType roadType;
	public bool issmallway;
}
