/*
 * At Start, spawns one copy of the light prefab selected by Game_Manager.instance.NewLight_Num and
 * parents it under m_projectileContainer. For selections 1 to 5 it also writes 0 to the matching
 * ObscuredPrefs key, light_1 to light_5; selection 0 writes no key.
 */
using UnityEngine;

public class Lights_Creator : MonoBehaviour {
	
	/// <summary>
	/// Parent for every spawned light. Assigning transform.parent keeps the clone at the world
	/// position it got from the prefab.
	/// </summary>
	public GameObject m_projectileContainer; // projectile container
	public GameObject Light_00;
	public GameObject Light_01;
	public GameObject Light_02;
	public GameObject Light_03;
	public GameObject Light_04;
	public GameObject Light_05;
	
	// Use this for initialization
	void Start () {
		Light_Create();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// This method is public, and each extra call adds another clone rather than replacing the
	/// first. A NewLight_Num outside 0 to 5 spawns nothing.
	/// </summary>
	public void Light_Create () {
		
		if (Game_Manager.instance.NewLight_Num == 0){
			Debug.Log ("Light_000 was made.");
			GameObject clone = Instantiate(Light_00) as GameObject;
			clone.transform.parent = m_projectileContainer.transform;

		}
		
		if(Game_Manager.instance.NewLight_Num == 1){
			Debug.Log ("Light_001 was made.");
			GameObject clone = Instantiate(Light_01) as GameObject;
			clone.transform.parent = m_projectileContainer.transform;
			// The key is written right after the light is spawned; for example, NewLight_Num 3
			// spawns Light_03 and stores light_3 = 0.
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("light_1", 0);
		}
		
		if(Game_Manager.instance.NewLight_Num == 2){
			Debug.Log ("Light_002 was made.");
			GameObject clone = Instantiate(Light_02) as GameObject;
			clone.transform.parent = m_projectileContainer.transform;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("light_2", 0);
		}
		
		if(Game_Manager.instance.NewLight_Num == 3){
			Debug.Log ("Light_003 was made.");
			GameObject clone = Instantiate(Light_03) as GameObject;
			clone.transform.parent = m_projectileContainer.transform;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("light_3", 0);
		}
		
		if(Game_Manager.instance.NewLight_Num == 4){
			Debug.Log ("Light_004 was made.");
			GameObject clone = Instantiate(Light_04) as GameObject;
			clone.transform.parent = m_projectileContainer.transform;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("light_4", 0);
		}
		
		if(Game_Manager.instance.NewLight_Num == 5){
			Debug.Log ("Light_005 was made.");
			GameObject clone = Instantiate(Light_05) as GameObject;
			clone.transform.parent = m_projectileContainer.transform;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("light_5", 0);
		}
	}
}
