using UnityEngine;
using System.Collections.Generic;

public class Spawn_Manager : MonoBehaviour {

	
	public Transform[] spawnPoints;
	public GameObject Items;
	private int targetIndex;
	public int Pre_Num = 0;

	
	void Start () {
		Spawn_Points();
	}
	void Spawn_Points () {
		List<Transform> waypoints = new List<Transform>(spawnPoints);
		// Pre_Num must not exceed spawnPoints.Length, or Random.Range(0, 0) returns 0 and indexing
		// the emptied list throws.
		for (int i = 0; i < Pre_Num; ++i)
		{
			// Choose a waypoint.
			targetIndex = Random.Range(0, waypoints.Count);
			
			// Instantiate prefabs.
			Instantiate(Items, waypoints[targetIndex].position, waypoints[targetIndex].rotation);
			
			// Remove the waypoint from the list to prevent it from being chosen again.
			waypoints.Remove(waypoints[targetIndex]);
		}
		// The manager removes itself once the items are placed.
		Destroy (gameObject);
	}

}
