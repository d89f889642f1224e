/*
 * Runs per-frame distance checks for a light of Lights_Type 5 or 6. Both types play or stop the
 * Flash_Light_005 animation by distance to Mission-tagged objects. Type 6 also loops an alert near
 * the Enemy-tagged object and, while within Enemy_RangeHUD, passes the distance to Game_Manager
 * for the HUD.
 */
using UnityEngine;

public class Sp_Lights : MonoBehaviour {
	
	public int Lights_Type;
	public int Enemy_RangeHUD = 26;
	public int Enemy_Range;
	public int Lights_Range;
	private bool Default_ = true;
	public bool Enemy_flag = true;
	private Transform Enemy_Target;
	private Transform Mission_Target;
	private GameObject[] Mission_Items;
	public AudioClip Alert_Clip;
	
	// Update is called once per frame
	void Update () {
		
		if(Lights_Type == 6){
			
			Mission ();
			
			
			// Copied from Game_Manager every frame, so any value set in the Inspector is
			// overwritten.
			Enemy_flag = Game_Manager.instance._Enemy_flag;

			
			if(Enemy_flag && Game_Manager.instance._EnemyResponOn){
				Enemy();
			}
			
			if(!Enemy_flag){
				audio.Stop();
				if(!Default_){
					Default_ = true;
				}
				
				Game_Manager.instance.DistantHUD_flag = false;
				
			}
		}
		
		if(Lights_Type == 5){
			
			Mission ();
			
		}
	}
	
	void Mission () {
		
		Mission_Items = GameObject.FindGameObjectsWithTag("Mission");
		
		foreach (GameObject Mission_Item in Mission_Items)
		{
		
		// Every item plays or stops the same animation, so with several items the last one found
		// decides the result. At exactly Lights_Range, neither branch runs.
		if(Vector3.Distance(transform.position, Mission_Item.transform.position) < Lights_Range)
		{
			animation.Stop("Flash_Light_005");
			
		}
		
		if(Vector3.Distance(transform.position, Mission_Item.transform.position) > Lights_Range)
		{
			
			animation.Play("Flash_Light_005");
			
		}
		
		}
		
	}
	
	void Enemy () {
		
		GameObject Enemy = GameObject.FindGameObjectWithTag("Enemy");
		Enemy_Target = Enemy.transform;
		
		if(Vector3.Distance(transform.position, Enemy_Target.position) < Enemy_Range)
		{
			// Default_ acts as a latch, so the alert starts once on entering Enemy_Range rather
			// than restarting every frame. Leaving the range resets it.
			if(Default_){
				
				audio.clip = Alert_Clip;
				audio.loop = true;
					audio.Play();
				
				Default_ = false;
				Debug.Log("Jingle, Jingle!!");
				
			}
		}
		
		if(Vector3.Distance(transform.position, Enemy_Target.position) > Enemy_Range)
		{
			audio.Stop();
			if(!Default_){
				Default_ = true;
			}
		}
	
		
		if(Vector3.Distance(transform.position, Enemy_Target.position) < Enemy_RangeHUD){
			
			// HUD表示のリクエスト
			Game_Manager.instance.DistantHUD_flag = true;
			// 計算した距離を見えるようにする
			float distance = Vector3.Distance(transform.position, Enemy_Target.position);
			// The distance is truncated to whole units; for example, 12.7 shows as 12.
			Game_Manager.instance.DistantHUD = (int)distance;

			
			
		}
		
		if(Vector3.Distance(transform.position, Enemy_Target.position) > Enemy_RangeHUD){
			// HUD非表示のリクエスト
			Game_Manager.instance.DistantHUD_flag = false;
			
		}
		
	}
}
