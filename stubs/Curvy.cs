// Stand-in for the Curvy spline plug-in, a small replacement: a spline's control points are its
// child objects that carry a CurvySplineSegment, in child order. No curve is computed.
using System.Collections.Generic;
using UnityEngine;

public class CurvySpline : MonoBehaviour
{
	public List<CurvySplineSegment> ControlPoints
	{
		get
		{
			List<CurvySplineSegment> points = new List<CurvySplineSegment>();
			foreach (Transform child in transform.children)
				if (child.GetComponent<CurvySplineSegment>()) points.Add(child.GetComponent<CurvySplineSegment>());
			return points;
		}
	}
}

public class CurvySplineSegment : MonoBehaviour
{
	public CurvySpline Spline { get { return transform.parent.GetComponent<CurvySpline>(); } }
	public int ControlPointIndex { get { return Spline.ControlPoints.IndexOf(this); } }
	public bool IsLastControlPoint { get { return ControlPointIndex == Spline.ControlPoints.Count - 1; } }
}
