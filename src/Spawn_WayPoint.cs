using UnityEngine;
using System.Collections.Generic;

public class Spawn_WayPoint : MonoBehaviour {

	
	public Transform[] spawnPoints;
	private int targetIndex;
	public Vector3 Target_Point;

	



	// Use this for initialization
	void Start () {
		Way_Points();
	}
	
	public void Way_Points () {
		List<Transform> waypoints = new List<Transform>(spawnPoints);
		// Runs once, so the removal below never affects a later pick.
		for (int i = 0; i < 1 ; ++i)
		{
			// Choose a waypoint.
			targetIndex = Random.Range(0, waypoints.Count);
			
			Target_Point = waypoints[targetIndex].position;
			
			
			// Remove the waypoint from the list to prevent it from being chosen again.
			waypoints.Remove(waypoints[targetIndex]);
		}
	}
}
