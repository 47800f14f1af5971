using UnityEngine;

/// <summary>
/// One level: its criminals, targets and reward, and its set-up on the traffic markers.
/// </summary>
public class MissionCtrl : MonoBehaviour {
	[System.Serializable]
	public class Mission {
		public string photoname = "c0";
		public string info = "";
		public GameObject criminal;
		public int point;
		public float hp = 100;
	}
	
	public Mission[] missionList;
	public int policePoint;
	
	public int money = 1000;
	public int bestTime = 60;
	public int bestAccidant = 3;
	public float bestHp = 0.5f;
	
	// Runs once the traffic markers exist: places the police car and the criminals.
	public void Init() {
		TrafficTest.single.CreatPoliceCar(policePoint);
		for(int i = 0 ; i < missionList.Length ; i++) {
			TrafficTest.single.CreatCriminal(missionList[i].point,missionList[i].criminal).ReSetHp(missionList[i].hp);
		}
		GameRunCtrl.GetSingle().ui.card.Show(missionList[0].info,missionList[0].photoname);
	}
	
	public void Skip() {
		GameRunCtrl.GetSingle().ui.card.Hide();
	}
}
