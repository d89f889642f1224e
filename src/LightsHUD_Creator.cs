/*
 * Runs once, at Start: it keeps the HUDFlash object whose index equals
 * Game_Manager.instance.NewLight_Num and destroys the other five. It runs only at Start, so later
 * changes to NewLight_Num do not change which object remains.
 */
using UnityEngine;

public class LightsHUD_Creator : MonoBehaviour {
	
	public GameObject HUDFlash_Num_000;
	public GameObject HUDFlash_Num_001;
	public GameObject HUDFlash_Num_002;
	public GameObject HUDFlash_Num_003;
	public GameObject HUDFlash_Num_004;
	public GameObject HUDFlash_Num_005;

	// Use this for initialization
	void Start () {
		LightHUD_Create();
	}
	
	void LightHUD_Create () {
		
		// The six checks are separate ifs on the same value, so at most one matches. A value
		// outside 0 to 5 matches none and leaves all six objects in place. Destroy takes effect at
		// the end of the frame.
		if (Game_Manager.instance.NewLight_Num == 0){
			Destroy(HUDFlash_Num_001);
			Destroy(HUDFlash_Num_002);
			Destroy(HUDFlash_Num_003);
			Destroy(HUDFlash_Num_004);
			Destroy(HUDFlash_Num_005);
		}
		
		if (Game_Manager.instance.NewLight_Num == 1){
			Destroy(HUDFlash_Num_000);
			Destroy(HUDFlash_Num_002);
			Destroy(HUDFlash_Num_003);
			Destroy(HUDFlash_Num_004);
			Destroy(HUDFlash_Num_005);
		}
		
		if(Game_Manager.instance.NewLight_Num == 2){
			Destroy(HUDFlash_Num_000);
			Destroy(HUDFlash_Num_001);
			Destroy(HUDFlash_Num_003);
			Destroy(HUDFlash_Num_004);
			Destroy(HUDFlash_Num_005);
		}
		
		if(Game_Manager.instance.NewLight_Num == 3){
			Destroy(HUDFlash_Num_000);
			Destroy(HUDFlash_Num_001);
			Destroy(HUDFlash_Num_002);
			Destroy(HUDFlash_Num_004);
			Destroy(HUDFlash_Num_005);
		}
		
		if(Game_Manager.instance.NewLight_Num == 4){
			Destroy(HUDFlash_Num_000);
			Destroy(HUDFlash_Num_001);
			Destroy(HUDFlash_Num_002);
			Destroy(HUDFlash_Num_003);
			Destroy(HUDFlash_Num_005);
		}
		
		if(Game_Manager.instance.NewLight_Num == 5){
			Destroy(HUDFlash_Num_000);
			Destroy(HUDFlash_Num_001);
			Destroy(HUDFlash_Num_002);
			Destroy(HUDFlash_Num_003);
			Destroy(HUDFlash_Num_004);
		}
		
		
	}
}
