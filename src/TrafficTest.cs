/*
 * Manages traffic along a set of splines. After startup it lays spawn markers every 30 units along
 * each road segment. It then spawns or recycles AI cars at those markers, capping the count and
 * reusing deactivated cars. Criminal and police cars are placed at markers chosen by index, and
 * those markers are flagged so they can no longer make cars.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrafficTest : MonoBehaviour {
	public GameObject makeCarPoint;
	public CurvySpline[] roads;
	public GameObject[] car;
	public CurvySpline way;
	public List<CurvySplineSegment> pointList=new List<CurvySplineSegment>();
	public List<NpcCarAI> carList;
	public List<GameObject> nousecar;
	public List<CarMakerPoint> makeList;
	/// <summary>
	/// Set in Start and read elsewhere, such as by TrafficCube for the small-way chance.
	/// </summary>
	public static TrafficTest single;//本类单例
	public int maxCars=10;//场景中最多车辆数
	public float chance=0.3f;//是否生成车辆的机率
	
	public float smallway=0.1f;//安全时可走小路的几率
	
	void Start () {
		single=this;
		// Init runs a tenth of a second later, after single is already assigned.
		Invoke("Init",0.1f);
	}
	
	private void Init(){
		for(int i=0;i<roads.Length;i++){
			for(int k=0;k<roads[i].ControlPoints.Count;k++){
				pointList.Add(roads[i].ControlPoints[k]);
			}
		}
		
		
		MakeCreatCarPoint();
		GameRunCtrl.GetSingle().mission.Init();
	}
	
	public void SetNoActive(GameObject setcar)
	{
		// Deactivated cars queue here for CreatCars to reuse once the car cap is hit.
		nousecar.Add(setcar);
		setcar.SetActive(false);
	}
	
	public CriminalCar CreatCriminal(int id ,GameObject criminalCar)
	{
		GameObject car=(GameObject)Instantiate(criminalCar,makeList[id].transform.position,Quaternion.Euler(0,0,0));
		car.GetComponent<SmartAICar2_3>().RefrashRoad(makeList[id].target.Spline);
		car.transform.position=makeList[id].transform.position;
		car.transform.forward=makeList[id].forwd;
		car.GetComponent<SmartAICar2_3>().currentWaypoint=makeList[id].target.ControlPointIndex;
		makeList[id].iscanmake=false;
		return car.GetComponent<CriminalCar>();
	}
	
	public void CreatPoliceCar(int id)
	{
		makeList[id].iscanmake=false;
		GameRunCtrl.GetSingle().policeCar.transform.position=makeList[id].transform.position+Vector3.up;
		GameRunCtrl.GetSingle().policeCar.transform.forward=makeList[id].forwd;
	}
	
	//生成车辆触发点
	public void CreatCars(Vector3 forward,Vector3 point,CurvySplineSegment target)
	{
		// With chance at 0.3, about seven in ten calls spawn nothing.
		if(Random.Range(0,1f)>chance)
		{
			return;	
		}
		if(!target)
		{
			return;	
		}
		// At the cap, a parked car is revived, given a new target and reset instead of a new one
		// being created; with none parked, nothing spawns.
		if(carList.Count==maxCars){
			if(nousecar.Count==0)
			{
				return;	
			}
			GameObject caruse=nousecar[0];
			nousecar.RemoveAt(0);
			caruse.SetActive(true);
			caruse.GetComponent<NpcCarAI>().trafficWay=target.Spline;
			caruse.GetComponent<NpcCarAI>().nowTarget=target.transform;
			caruse.transform.forward=forward;
			caruse.transform.position=point;
			caruse.GetComponent<NpcCarAI>().Init();
			caruse.GetComponent<NpcCarAI>().ResetCar();
			return;
		}
		// A random prefab spawns at the target point, then moves to the trigger point and takes
		// its heading.
		GameObject carai=(GameObject)Instantiate(car[Random.Range(0,car.Length)],target.transform.position,Quaternion.Euler(0,0,0));
		carai.GetComponent<NpcCarAI>().trafficWay=target.Spline;
		carai.GetComponent<NpcCarAI>().nowTarget=target.transform;
		carList.Add(carai.GetComponent<NpcCarAI>());
		carai.transform.forward=forward;
		carai.transform.position=point;
	}

	//生成道路上的车辆生成器
	private void MakeCreatCarPoint(){
		for(int n=0;n<roads.Length;n++)
		{
			for(int i=0;i<roads[n].ControlPoints.Count;i++){
				if(roads[n].ControlPoints[i].IsLastControlPoint)
				{
					continue;
				}
				else
				{
					Vector3 startpoint=roads[n].ControlPoints[i].transform.position;
					Vector3 endpoint=roads[n].ControlPoints[i+1].transform.position;
					float distance=0;
					Vector3 forward=(endpoint-startpoint).normalized;
					Vector3 position=startpoint;
					// Markers sit at 0, 30, 60 and so on along the segment while still short of
					// its end, so a segment 90 long gets three markers, at 0, 30 and 60.
					while(Vector3.Distance(startpoint,position)<Vector3.Distance(startpoint,endpoint))
					{
						GameObject makerPoint=(GameObject)Instantiate(makeCarPoint,position,Quaternion.Euler(0,0,0));
						distance+=30;
						position=startpoint+forward*distance;
						makerPoint.GetComponent<CarMakerPoint>().forwd=forward;
						makerPoint.GetComponent<CarMakerPoint>().target=roads[n].ControlPoints[i+1];
						makerPoint.transform.parent=transform;
						makeList.Add(makerPoint.GetComponent<CarMakerPoint>());
						// Each marker is named by its index in makeList, which is the id that
						// CreatCriminal and CreatPoliceCar take.
						makerPoint.name=string.Empty+(makeList.Count-1);
					}
				}
			}
		}
	}


	private void FixedUpdate() {

	}

}
