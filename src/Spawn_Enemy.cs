using UnityEngine;
using System.Collections.Generic;


public class Spawn_Enemy : MonoBehaviour {

	
	public Transform[] spawnPoints;
	public GameObject Enemy;
	private int targetIndex;
	public int Distant = 0;
	Transform Player_Target;

	

	void Awake (){
		
		// Throws if no object is tagged "Player" when this wakes.
		GameObject Player = GameObject.FindGameObjectWithTag("Player");
		Player_Target = Player.transform;
				
	}
	public void Enemy_Spawn () {
		
		List<Transform> waypoints = new List<Transform>(spawnPoints);
		for (int i = 0; i < 1 && waypoints.Count > 0; ++i)
		{
			
			targetIndex = Random.Range(0, waypoints.Count);
			
			// Only points farther than Distant from the player qualify; if none do, nothing spawns.
			if (Vector3.Distance(waypoints[targetIndex].position, Player_Target.position) > Distant)
			{
				Instantiate(Enemy, waypoints[targetIndex].position, waypoints[targetIndex].rotation);
			}
			else
			{
				Debug.Log("Random Spawn is Failed!! Try to reaction.");
				// Retries with a new random pick among the points not yet tried.
				waypoints.RemoveAt(targetIndex);
				--i;
			}

		}

	}

}
