/*
 * Every frame, shows the HUDFlash object whose index equals Game_Manager.instance.NewLight_Num and
 * hides the rest by toggling active. The display follows changes to that value, and nothing is
 * destroyed.
 */
using UnityEngine;

public class LightsHUD_Menu : MonoBehaviour {
	
	public GameObject HUDFlash_Num_000;
	public GameObject HUDFlash_Num_001;
	public GameObject HUDFlash_Num_002;
	public GameObject HUDFlash_Num_003;
	public GameObject HUDFlash_Num_004;
	public GameObject HUDFlash_Num_005;
	/// <summary>
	/// Copy of NewLight_Num, refreshed at the start of each LightSelect call.
	/// </summary>
	private int _LightNum;

	// Update is called once per frame
	void Update () {
		LightSelect();
	}
	
	void LightSelect () {
		
		// Read again every frame, so a changed selection shows on the next Update.
		_LightNum = Game_Manager.instance.NewLight_Num;
		
		// Each branch writes all six flags, so after a match exactly one object is active. For a
		// value outside 0 to 5 no branch runs, and the objects keep whatever state the previous
		// frame left.
		if(_LightNum == 0){
			HUDFlash_Num_000.active =true;		
			HUDFlash_Num_001.active =false;
			HUDFlash_Num_002.active =false;
			HUDFlash_Num_003.active =false;
			HUDFlash_Num_004.active =false;
			HUDFlash_Num_005.active =false;
		}
		
		if(_LightNum == 1){
			HUDFlash_Num_001.active =true;

			HUDFlash_Num_002.active =false;
			HUDFlash_Num_003.active =false;
			HUDFlash_Num_004.active =false;
			HUDFlash_Num_005.active =false;
			HUDFlash_Num_000.active =false;
		}
		
		if (_LightNum == 2){
			HUDFlash_Num_002.active =true;

			HUDFlash_Num_003.active =false;
			HUDFlash_Num_004.active =false;
			HUDFlash_Num_005.active =false;
			HUDFlash_Num_000.active =false;
			HUDFlash_Num_001.active =false;
		}
		
		if (_LightNum == 3){
			HUDFlash_Num_003.active =true;
			HUDFlash_Num_004.active =false;
			HUDFlash_Num_005.active =false;
			HUDFlash_Num_000.active =false;
			HUDFlash_Num_001.active =false;
			HUDFlash_Num_002.active =false;
		}

		if (_LightNum == 4){
			HUDFlash_Num_004.active =true;
			HUDFlash_Num_005.active =false;
			HUDFlash_Num_000.active =false;
			HUDFlash_Num_001.active =false;
			HUDFlash_Num_002.active =false;
			HUDFlash_Num_003.active =false;
		}
		
		if (_LightNum == 5){
			HUDFlash_Num_005.active =true;
			HUDFlash_Num_000.active =false;
			HUDFlash_Num_001.active =false;
			HUDFlash_Num_002.active =false;
			HUDFlash_Num_003.active =false;
			HUDFlash_Num_004.active =false;
		}
	}
}
