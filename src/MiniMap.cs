using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tracks the living criminals and shows each as a marker placed by its offset from the police car.
/// </summary>
public class MiniMap : MonoBehaviour {
	public Transform policeCar;
	public GameObject marker;
	public float mapScale = 0.01f;
	public List<Transform> otherPlayers = new List<Transform>();
	public List<Transform> markers = new List<Transform>();
	
	public void AddOtherPlayer(Transform player) {
		otherPlayers.Add(player);
		Transform m = ((GameObject)Instantiate(marker)).transform;
		m.parent = transform;
		markers.Add(m);
	}
	
	public void RemovePlay(Transform player) {
		int i = otherPlayers.IndexOf(player);
		if(i < 0) {
			return;
		}
		Destroy(markers[i].gameObject);
		markers.RemoveAt(i);
		otherPlayers.RemoveAt(i);
	}
	
	void Update () {
		if(!policeCar) {
			return;
		}
		for(int i = 0 ; i < otherPlayers.Count ; i++) {
			Vector3 offset = otherPlayers[i].position - policeCar.position;
			markers[i].localPosition = new Vector3(offset.x*mapScale,offset.z*mapScale,0);
		}
	}
}
