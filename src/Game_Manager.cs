using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The game's shared state, kept across level loads, with the menu music on its AudioSource. It is
/// created once, in the first scene.
/// </summary>
public class Game_Manager : MonoBehaviour {
	
	public static Game_Manager instance;
	
	public int MenuScene;
	public int Second_Status;
	public int NewLight_Num;
	public int GameScene;
	public int Topaz_Count;
	public int Coin_Count;
	
	// Enemies on; _EnemyResponOn is set while an enemy is in the level.
	public bool _Enemy_flag = true;
	public bool _EnemyResponOn;
	
	public bool DistantHUD_flag;
	public int DistantHUD;
	public bool EndGame;
	
	// Scene_BGM_ is false while a level plays; both true ask for the menu music again.
	public bool Scene_BGM_ = true;
	public bool Default_BGM_ = true;
	
	void Awake () {
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
		
		// The saved balances are the real ones: revival writes "Topaz" alone.
		Topaz_Count = ObscuredPrefs.GetInt("Topaz");
		Coin_Count = ObscuredPrefs.GetInt("Coin");
		
		if(!Scene_BGM_ && audio.isPlaying){
			StopBGM();
		}
		
		if(Scene_BGM_ && Default_BGM_){
			Default_BGM_ = false;
			// A saved 1 is Menu_Manager's "off".
			if(ObscuredPrefs.GetInt("BGM_Swich") != 1){
				GameBGM();
			}
		}
	}
	
	public void StopBGM () {
		audio.Stop();
	}
	
	public void GameBGM () {
		audio.Play();
	}
	
	public void GoToMain () {
		Application.LoadLevel("001.Main");
	}
	
	public void GoToNavi () {
		Application.LoadLevel("001.Main");
	}
}
