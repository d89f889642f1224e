/*
 * At Start, sets up the main menu: it resets the time scale, may show a resolution prompt, skips
 * the title screen when Game_Manager.Second_Status is 1, restores the music checkbox and writes a
 * default rotation sensitivity. Settings live in ObscuredPrefs under string keys. The other
 * methods toggle music, record the resolution choice, clear or unlock saved data, load another
 * scene or open a web page.
 */
using UnityEngine;

public class Menu_Manager : MonoBehaviour {
	
	public GameObject MainMenu;
	public GameObject TitleScreen;
	public GameObject Button_On;
	public GameObject AutoRes_Window;
	private bool BGM_flag = true;
	private int saved_BGM;
	private int Topaz;
	
	private float Slider_input;
	private bool RotateSens_flag;
	
	private float _width;
	private float _height;
	
	// Use this for initialization
	private void Start () {
		// Restores normal game speed in case timeScale was left at another value before this scene
		// loaded.
		Time.timeScale = 1;
		
		//-------------------------------------------------------
		//オートレゾリューション
		//-------------------------------------------------------
		
		AutoResolution();
		
		// Escape_Manager sets Second_Status to 1 before calling GoToNavi; in that case the title
		// screen is skipped and the menu shows directly.
		if(Game_Manager.instance.Second_Status == 1){
			MainMenu.active = true;
			TitleScreen.active = false;
		}
		
		//-------------------------------------------------------
		//BCM Swich
		//-------------------------------------------------------
		
		saved_BGM = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("BGM_Swich");
		// BGM_swich stores 1 for music off and 0 for music on. Only a stored 1 clears BGM_flag and
		// ticks the Button_On checkbox; any other value keeps music on.
		if(saved_BGM == 1){
			BGM_flag = false;
			Button_On.GetComponent<UICheckbox>().isChecked = true;

		}
		

	//Settings----------------------------------------------------
	
	//Rotate Sence
	
	First_RotateSens();
		
	}
	
	void First_RotateSens(){
		
		RotateSens_flag = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("RotateSens_flag_001");
		
		// Runs while RotateSens_flag_001 reads false. It writes the default RotateSensitivity of
		// 1.1 and sets the flag, so later starts keep the saved value.
		if(!RotateSens_flag){
			
			Slider_input = 1.1f;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat("RotateSensitivity",Slider_input);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("RotateSens_flag_001",true);
			
		}
			
	}
	
	/// <summary>
	/// Flips BGM_flag and keeps Game_Manager's music and the stored BGM_Swich in step: turning
	/// music off stops it and saves 1, and turning it on restarts it and saves 0.
	/// </summary>
	private void BGM_swich(){
		
		if(BGM_flag){
			Debug.Log("BGM_Off");
			BGM_flag = false;
			Game_Manager.instance.StopBGM();
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("BGM_Swich",1);
		
		}else{
			Debug.Log("BGM_On");
			BGM_flag = true;
			Game_Manager.instance.GameBGM();
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("BGM_Swich",0);
		}
		
	}
	
	void AutoResolution() {
		
		_width = Screen.width;
		_height = Screen.height;
		
		bool Resolution_43 = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("Resolution_43");
		
		//1280 : 800  = 16:10
		if(_width == 1280 && _height == 800 && !Resolution_43){
			AutoRes_Window.active =true;
		}
		
		//1280:960    = 4:3
		if(_width == 1280 && _height == 960 && !Resolution_43){
			AutoRes_Window.active =true;
		}
		
		//1024 : 768  = 4:3
		if(_width == 1024 && _height == 768 && !Resolution_43){
			AutoRes_Window.active =true;
		}
		
	}
	
	void DeletePrefs(){
		
		// Clears every stored key, including RotateSens_flag_001, so the next Start writes the 1.1
		// sensitivity default again.
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteAll();
		
	}
	
	void WideScreen(){
		
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("Resolution_43", false);
		
		
	}
	
	void Res43Screen(){
		
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("Resolution_43", true);
		
	}
	
	void UnlockCollect () {
		
	// Sets all 26 keys, Collections_1 to Collections_26, to 1.
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_1", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_2", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_3", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_4", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_5", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_6", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_7", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_8", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_9", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_10", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_11", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_12", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_13", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_14", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_15", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_16", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_17", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_18", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_19", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_20", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_21", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_22", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_23", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_24", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_25", 1);
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Collections_26", 1);
	
	}
	
	void Series(){
		
		// Loads the scene by build index 41 rather than by name, so reordering scenes in the build
		// settings changes which scene opens.
		Application.LoadLevel(41);
		
	}
	
	void GoToLandarel(){
		
		// Passes the address to the platform, which opens it outside the game.
		Application.OpenURL("http://www.landarel.com");
		
	}
}
