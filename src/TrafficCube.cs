/*
 * Holds the roads that meet at a crossing, sorted into four sides, and picks which outgoing roads
 * a car may take next. Start drops entries that have no road. ReturnCanUseRoad then walks the
 * sides in order and gathers OUT roads, letting small ways through only by chance and discarding
 * the side the car arrived on.
 */
using UnityEngine;
using System.Collections.Generic;
public class TrafficCube : MonoBehaviour {
	public List <RoadData>up=new List<RoadData>();
	public List <RoadData>down=new List<RoadData>();
	public List <RoadData>right=new List<RoadData>();
	public List <RoadData>left=new List<RoadData>();
	// Use this for initialization
	void Start () {
	         // Each side list is rebuilt rather than filtered in place, keeping only entries whose
	         // road is set.
	         List<RoadData> list=new List<RoadData>();
		foreach(RoadData rd in up)
		{
			if(rd.road!=null)
				list.Add(rd);
		}
		up=list;
		list=new List<RoadData>();	
		foreach(RoadData rd in down)
		{
			if(rd.road!=null)
				list.Add(rd);
		}
		down=list;
		list=new List<RoadData>();	
		foreach(RoadData rd in right)
		{
			if(rd.road!=null)
				list.Add(rd);
		}
		right=list;
		list=new List<RoadData>();	
		foreach(RoadData rd in left)
		{
			if(rd.road!=null)
				list.Add(rd);
		}
		left=list;
	}
	
	//返回能用的能向外的路
	public List<CurvySpline> ReturnCanUseRoad(CurvySpline selfRoad)
	{
		List<CurvySpline> canUseRoad=new List<CurvySpline>();
		for(int i=0;i<up.Count;i++)
		{
			if(up[i].road==selfRoad)
			{
				// Reaching the car's own road removes every road of this side from the result and
				// skips the rest of the side, so the arriving side contributes nothing while
				// earlier sides keep theirs.
				for(int k=0;k<up.Count;k++)
				{
					canUseRoad.Remove(up[k].road);
				}
				break;	
			}
			if(up[i].roadType==RoadData.RoadType.OUT)
			{
				// A small way passes only when a draw in 0..1 is at or under
				// TrafficTest.single.smallway, so at 0.1 about one in ten pass; this needs that
				// singleton set.
				if(up[i].issmallway)
				{
					if(Random.Range(0,1f)<=TrafficTest.single.smallway)
					{
						canUseRoad.Add(up[i].road);	
					}
				}
				else
				{
					canUseRoad.Add(up[i].road);	
				}
			}
		}
		
		for(int i=0;i<down.Count;i++)
		{
			if(down[i].road==selfRoad)
			{
				for(int k=0;k<down.Count;k++)
				{
					canUseRoad.Remove(down[k].road);
				}
				break;	
			}
			if(down[i].roadType==RoadData.RoadType.OUT)
			{
				if(down[i].issmallway)
				{
					if(Random.Range(0,1f)<=TrafficTest.single.smallway)
					{
						canUseRoad.Add(down[i].road);	
					}
				}
				else
				{
					canUseRoad.Add(down[i].road);	
				}
			}
		}
		
		for(int i=0;i<right.Count;i++)
		{
			if(right[i].road==selfRoad)
			{
				for(int k=0;k<right.Count;k++)
				{
					canUseRoad.Remove(right[k].road);
				}
				break;	
			}
			if(right[i].roadType==RoadData.RoadType.OUT)
			{
				if(right[i].issmallway)
				{
					if(Random.Range(0,1f)<=TrafficTest.single.smallway)
					{
						canUseRoad.Add(right[i].road);	
					}
				}
				else
				{
					canUseRoad.Add(right[i].road);	
				}
			}
		}
		

		for(int i=0;i<left.Count;i++)
		{
			if(left[i].road==selfRoad)
			{
				for(int k=0;k<left.Count;k++)
				{
					canUseRoad.Remove(left[k].road);
				}
				break;	
			}
			if(left[i].roadType==RoadData.RoadType.OUT)
			{
				if(left[i].issmallway)
				{
					if(Random.Range(0,1f)<=TrafficTest.single.smallway)
					{
						canUseRoad.Add(left[i].road);	
					}
				}
				else
				{
					canUseRoad.Add(left[i].road);	
				}
			}
		}
		

		// The list can come back empty if no side offers an allowed OUT road.
		return canUseRoad;
	}

}
