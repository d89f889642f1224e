/*
 * Runs one play session: it counts down a mission score as the player clicks mission items, banks
 * coins and collectible flags into ObscuredPrefs, and schedules enemy spawns on timers. Update
 * drives the frame loop, refreshing the score label, reloading the reward flag for the current
 * scene, handling clicks, checking health and polling Escape. A score of zero or below calls
 * Mission_Success, and health of zero or below calls Mission_Faild; both hide the play UI through
 * EndGame and clear Stat_flag so pausing is disabled. Pause and Resume toggle the same four UI
 * objects and Time.timeScale, and revival restores play for a Topaz price.
 */
using UnityEngine;
using System.Collections;

using CodeStage.AntiCheat.ObscuredTypes;
public class Playing_Manager : MonoBehaviour {
	
	//Componets
	
	public GameObject Interface_Set;
	
	public GameObject GUI_Camera;
	
	public GameObject Player_HUD;
	
	// UI Control
	
	public GameObject Anchor_Faild;
	
	public GameObject Anchor_Pause;
	
	/// <summary>
	/// Shared with Items_Input: filled by Physics.Raycast on each left click and read within the
	/// same call.
	/// </summary>
	public RaycastHit hit;
	
	public Ray ray;
	
	/// <summary>
	/// Rewritten every frame from Point_Count with the n0 format, so 1234 shows as 1,234 under a
	/// culture that groups digits with commas.
	/// </summary>
	public UILabel Score_Point;
	
	// Setting
	
	private int Game_Scene;
	
	private int Next_Mission;
	
	/// <summary>
	/// Set in Awake from the object tagged Respawn; Spawn_Enemy looks up its Spawn_Enemy component
	/// each time an enemy is due.
	/// </summary>
	private Transform Spawn_Point;
	
	/// <summary>
	/// Seconds FirspawnTime waits before the first spawn; the wait follows Time.timeScale.
	/// </summary>
	public int Firspawn_Time;
	
	/// <summary>
	/// Seconds RespawnTime waits before each later spawn; the wait also follows Time.timeScale.
	/// </summary>
	public int Respawn_Time;
	
	// GUI HUD Setting
	
	private int WaitForSecond = 13;
	
	/// <summary>
	/// Mission points still needed: it starts at the Spawn_Manager's Pre_Num, and each clicked
	/// mission item subtracts its Missions_amount. Once it is at zero or below, that click ends the
	/// mission as a success.
	/// </summary>
	private int Point_Count;
	
	public GameObject Anchor_Success;
	
	//Mission Items
	
	private AudioClip Sound_Missions;
	
	/// <summary>
	/// Running total saved under Mission_Count; it is loaded in Start, so pickups add to the stored
	/// value instead of starting from zero.
	/// </summary>
	private int Mission_Count;
	
	//Coins
	
	private int Coin;
	
	private int SilverCoins_Value;
	
	private AudioClip Sound_Coins;
	
	private int CumulCoin;
	
	//Collections
	
	private Transform Collections;
	
	/// <summary>
	/// Set from the last clicked collection item; Load_Collections and Save_Collections choose
	/// their key from it.
	/// </summary>
	private int Collections_Num;
	
	/// <summary>
	/// Stored flag for Collections_Num, refreshed by Load_Collections; 0 means not yet saved. For
	/// numbers outside 1 to 26 it keeps whatever value it had.
	/// </summary>
	private int Unlock_Collection;
	
	private AudioClip Sound_Collections;
	
	//HUD Indicator
	
	public GameObject Mission_HUD;
	
	public GameObject Coin_HUD;
	
	public GameObject Collect_HUD;
	
	//Bloody Player?
	
	public GameObject Attacked_HUD;
	
	// Hurt?? Health is Decreasing...
	
	public GameObject Hurt_HUD;
	
	//Run!! She's come!
	
	public GameObject Warning_HUD;
	
	public GameObject Anchor_HUD;
	
	/// <summary>
	/// Health checks this every frame: 50 or lower shows Hurt_HUD, 0 or lower fails the mission.
	/// revival sets it back to 100.
	/// </summary>
	public int Player_Health = 100;
	
	//Destroy Enemy
	
	private GameObject EnemyBody;
	
	//Reward
	
	private int Reward_Clear;
	
	/// <summary>
	/// While true, Escape and application pause open the pause menu. by_flag clears it when a
	/// mission ends; Resume sets it again.
	/// </summary>
	private bool Stat_flag = true;
	
	private bool flag_FstMission;
	
	/// <summary>
	/// Guards Mission_Faild so it runs once per failure, even though Health calls it every frame
	/// while health stays at 0 or below; revival re-arms it.
	/// </summary>
	private bool Faild_flag = true;
    
	/// <summary>
	/// Read from and saved to the Faild_Count pref; Mission_Success resets it to 0.
	/// </summary>
	private int Faild_Count;
    /// <summary>
    /// Shown by revival when fewer than 30 Topaz are stored.
    /// </summary>
    public GameObject lack_Menu;
	/// <summary>
	/// Shown after a paid revival succeeds.
	/// </summary>
	public GameObject SecondFaild_Menu;
	
	//Awake
	void Awake () {
		
		//_Find Player Spawn
		
		GameObject Spawn_Player = GameObject.FindGameObjectWithTag("Respawn");
		
		// Later spawns go through this transform. FindGameObjectWithTag returns null when no
		// object has the tag, so the scene needs one tagged Respawn.
		Spawn_Point = Spawn_Player.transform;
		
		// Clears the shared Game_Manager flag that EndGame and GoToMain set to true.
		Game_Manager.instance.EndGame = false;
	}
	
	void Start () {
		
		Mission_Count = ObscuredPrefs.GetInt("Mission_Count");
		
		//_Control Mission Point
		
		GameObject Point_Control = GameObject.FindGameObjectWithTag("Missions_Count");
		
		// The target score comes from the Spawn_Manager on the object tagged Missions_Count.
		Point_Count = Point_Control.GetComponent<Spawn_Manager>().Pre_Num;
		
		// Starts two timed coroutines: the GUI appears after WaitForSecond (13) seconds, and the
		// first enemy after Firspawn_Time seconds.
		Start_FadeIn();
		
		Start_Firspawn();
		
		Game_Manager.instance.Second_Status = 1;
		
		Game_Manager.instance.Scene_BGM_ = false;
	}
	
	void Update () {
		
		Score_Point.text = Point_Count.ToString("n0");
		
		// Runs every frame so Reward_Clear matches the stored flag for the current scene by the
		// time Mission_Success calls Unlock_Reward.
		Load_Reward();
		
		Items_Input();
		
		Health();
		
		// The enemy is looked up by tag every frame; EnemyBody is null while no object tagged
		// Enemy exists, which Mission_Success checks before destroying it.
		EnemyBody = GameObject.FindGameObjectWithTag ("Enemy");
		
		EscapePause();
	}
	
	/// <summary>
	/// Disables pausing from Escape and application pause until Resume runs.
	/// </summary>
	public void by_flag(){
		
		Stat_flag = false;
	}
	
	/// <summary>
	/// Opens the pause menu when the application is paused, unless a mission end has cleared
	/// Stat_flag.
	/// </summary>
	void OnApplicationPause(){
		
		if(Stat_flag){
			
			Anchor_Pause.active = true;
			
			Pause();
		}
	}
	
	void Start_FadeIn(){
		
		StartCoroutine(FadeIn());
	}
	
	public void Start_Firspawn (){
		
		StartCoroutine(FirspawnTime());
	}
	
	public void Start_Respawn (){
		
		StartCoroutine(RespawnTime());
	}
	
	public void Attacked_State (){
		
		StartCoroutine(Attacked());
	}
	
	IEnumerator FadeIn (){
		
		// WaitForSeconds follows Time.timeScale, so a Pause before this wait ends stretches it.
		yield return new WaitForSeconds(WaitForSecond);
		
		Debug.Log("Fade In GUI");
		
		GUI_Camera.active = true;
		
		Interface_Set.active = true;
	}
	
	IEnumerator FirspawnTime (){
		
		yield return new WaitForSeconds(Firspawn_Time);
		
		Spawn_Enemy();
		
		Debug.Log("Run! She's come!!");
	}
	
	IEnumerator RespawnTime (){
		
		// Start_Respawn is public; each call starts its own timer, so several calls queue several
		// spawns.
		yield return new WaitForSeconds(Respawn_Time);
		
		Spawn_Enemy();
		
		Debug.Log("Run! She's back!!");
	}
	
	void Health (){
		
		// The condition amounts to health at 50 or below: 40 shows Hurt_HUD, while 60 leaves it as
		// it is.
		if(Player_Health <= 100 && Player_Health <= 50){
			
			Hurt_HUD.SetActiveRecursively(true);
			
			// Nested, so failure is checked only once health is already in the hurt range.
			if(Player_Health <= 0){
				
				Mission_Faild();
			}
		}
	}
	
	void revival (){
		
		// Costs 30 Topaz: with 45 stored, 15 is written back and play resumes; with 29, only
		// lack_Menu is shown.
		int Topaz_Count = ObscuredPrefs.GetInt("Topaz");
		
		if(Topaz_Count >=30){
			
			Topaz_Count -=30;
			
			ObscuredPrefs.SetInt("Topaz", Topaz_Count);
			
			Player_Health =  100;
			
			// Removes the enemy that the latest Update found by tag.
			EnemyBody.GetComponent<EnemyAI>().DestroyEnemy();
			
            // Re-arms Mission_Faild for the next death.
            Faild_flag = true;
			
			// Resume restores time scale, UI and Stat_flag; revivalGame repeats the UI and time
			// steps and also clears EndGame.
			Resume();
			
			revivalGame();
			
			Hurt_HUD.SetActiveRecursively(false);
			
			Anchor_Faild.active = false;
			
            lack_Menu.active = false;
			
            SecondFaild_Menu.active = true;
		}
		
        else{

            lack_Menu.active = true;
			
		}
	}
	
	void Spawn_Enemy (){
		
		// Spawning is handed to the Spawn_Enemy component on the Respawn object.
		Spawn_Point.GetComponent<Spawn_Enemy>().Enemy_Spawn();
	}
	
	
	void Mission_Faild (){
		
		if(Faild_flag){
			
			// Reads the stored count before adding one, so failures accumulate across sessions
			// until a success resets them.
			Faild_Count = ObscuredPrefs.GetInt("Faild_Count");
			
			Faild_Count ++;
			
			ObscuredPrefs.SetInt("Faild_Count", Faild_Count);
			
			Anchor_Faild.active = true;
			
			// by_flag runs first, so Escape cannot open the pause menu once the failure screen is
			// up.
			by_flag();
			
			Pause();
			
			Faild_flag = false;
			
			EndGame();
		}
	}
	
	void Mission_Success (){
		
		Next_Mission = ObscuredPrefs.GetInt("Next_Mission");
		
		Game_Scene = Game_Manager.instance.GameScene;
		
		Faild_Count = 0;
		
		ObscuredPrefs.SetInt("Faild_Count", Faild_Count);
		
		// Progress advances only when no next mission is stored (0) or the stored one is this
		// scene. Game_Scene += 1 changes the field before it is written, so for scene 7 with
		// Next_Mission 7 the second branch stores 8 in both Next_Mission and Mission_Clear.
		if(Next_Mission == 0){
			
			ObscuredPrefs.SetInt("Next_Mission", Game_Scene +=1);
			
			ObscuredPrefs.SetInt("Mission_Clear", Game_Scene);
			
			// Unlock_Reward reads GameScene from Game_Manager, not the incremented Game_Scene
			// field.
			Unlock_Reward();
		}
		
		if(Next_Mission == Game_Scene){
			
			ObscuredPrefs.SetInt("Next_Mission", Game_Scene +=1);
			
			ObscuredPrefs.SetInt("Mission_Clear", Game_Scene);
			
			Unlock_Reward();
		}
		
		// Unity's implicit bool on GameObject skips the destroy when no enemy was found.
		if(EnemyBody){
			
			EnemyBody.GetComponent<EnemyAI>().DestroyEnemy();
		}
		
		Anchor_Success.active = true;
		
		by_flag();
		
		EndGame();
	}
	
	/// <summary>
	/// Hides the play UI without touching Time.timeScale; Mission_Faild pauses before calling it,
	/// and Items_Input pauses after Mission_Success returns.
	/// </summary>
	void EndGame() {
		
		Anchor_HUD.active = false;
		
		GUI_Camera.SetActiveRecursively(false);
		
		Interface_Set.SetActiveRecursively(false);
		
		Player_HUD.SetActiveRecursively(false);
		
		Game_Manager.instance.EndGame = true;
	}
	
	/// <summary>
	/// The reverse of EndGame, plus restoring normal time; revival runs it after Resume.
	/// </summary>
	void revivalGame(){
		
		Time.timeScale = 1;
		
		Anchor_HUD.active = true;
		
		GUI_Camera.SetActiveRecursively(true);
		
		Interface_Set.SetActiveRecursively(true);
		
		Player_HUD.SetActiveRecursively(true);
		
		Game_Manager.instance.EndGame = false;
	}
	
	public void Pause () {
		
		Anchor_HUD.active = false;
		
		GUI_Camera.SetActiveRecursively(false);
		
		Interface_Set.SetActiveRecursively(false);
		
		Player_HUD.SetActiveRecursively(false);
		
		// Near zero rather than zero: one second of game time takes 10,000 real seconds, so timed
		// coroutines are effectively held.
		Time.timeScale = 0.0001f;
	}
	
	public void Resume () {
		
		Time.timeScale = 1;
		
		Anchor_HUD.active = true;
		
		GUI_Camera.SetActiveRecursively(true);
		
		Interface_Set.SetActiveRecursively(true);
		
		Player_HUD.SetActiveRecursively(true);
		
		Stat_flag = true;
		
	}
	
	/// <summary>
	/// Sets NewLight_Num before calling Game_Manager.GoToMain, and the music and EndGame flags
	/// after it.
	/// </summary>
	void GoToMain (){
		
		Game_Manager.instance.NewLight_Num = 0;
		
		Game_Manager.instance.GoToMain();
		
		Game_Manager.instance.Scene_BGM_ = true;
		
		Game_Manager.instance.Default_BGM_ = true;
		
		Game_Manager.instance.EndGame = true;
	}
	
	void EscapePause() {
		
		// GetKeyUp fires once on release, so holding Escape opens the menu only once.
		if(Input.GetKeyUp(KeyCode.Escape)){
			
			if(Stat_flag){
				
				Anchor_Pause.active = true;
				
				Pause();
			}
		}
	}
	
	public void Warning (){
		
		StartCoroutine(_Warning_HUD());
	}
	
	/// <summary>
	/// GameScene is set to 40 before the scene named 004.Loading is loaded.
	/// </summary>
	void Ending (){
		
		Game_Manager.instance.GameScene = 40;
		
		Application.LoadLevel("004.Loading");
	}
	
	/// <summary>
	/// TweenAlpha.Begin takes target, duration and alpha: the warning jumps to full alpha, stays
	/// for one second, then fades out over one second.
	/// </summary>
	IEnumerator _Warning_HUD(){
		
		//Fade in HUD
		TweenAlpha.Begin(Warning_HUD, 0,1);
		
		yield return new WaitForSeconds(1);
		
		//Fade out HUD
		TweenAlpha.Begin(Warning_HUD, 1,0);
	}
	
	void Save_Collections (){
		
		// Load_Collections runs first so Unlock_Collection holds the stored flag for this number;
		// an item already saved is not written again.
		Load_Collections();
		
		if(Unlock_Collection == 0){
			
			// Numbers 1 to 26 are written here, as Load_Collections reads them. Any other number
			// stores nothing.
			switch(Collections_Num){
				
				case 1:
				ObscuredPrefs.SetInt("Collections_1", 1);
				break;
				
				case 2:
				ObscuredPrefs.SetInt("Collections_2", 1);
				break;
				
				case 3:
				ObscuredPrefs.SetInt("Collections_3", 1);
				break;
				
				case 4:
				ObscuredPrefs.SetInt("Collections_4", 1);
				break;
				
				case 5:
				ObscuredPrefs.SetInt("Collections_5", 1);
				break;
				
				case 6:
				ObscuredPrefs.SetInt("Collections_6", 1);
				break;
				
				case 7:
				ObscuredPrefs.SetInt("Collections_7", 1);
				break;
				
				case 8:
				ObscuredPrefs.SetInt("Collections_8", 1);
				break;
				
				case 9:
				ObscuredPrefs.SetInt("Collections_9", 1);
				break;
				
				case 10:
				ObscuredPrefs.SetInt("Collections_10", 1);
				break;
				
				case 11:
				ObscuredPrefs.SetInt("Collections_11", 1);
				break;
				
				case 12:
				ObscuredPrefs.SetInt("Collections_12", 1);
				break;
				
				case 13:
				ObscuredPrefs.SetInt("Collections_13", 1);
				break;
				
				case 14:
				ObscuredPrefs.SetInt("Collections_14", 1);
				break;
				
				case 15:
				ObscuredPrefs.SetInt("Collections_15", 1);
				break;
				
				case 16:
				ObscuredPrefs.SetInt("Collections_16", 1);
				break;
				
				case 17:
				ObscuredPrefs.SetInt("Collections_17", 1);
				break;
				
				case 18:
				ObscuredPrefs.SetInt("Collections_18", 1);
				break;
				
				case 19:
				ObscuredPrefs.SetInt("Collections_19", 1);
				break;
				
				case 20:
				ObscuredPrefs.SetInt("Collections_20", 1);
				break;
				
				case 21:
				ObscuredPrefs.SetInt("Collections_21", 1);
				break;
				
				case 22:
				ObscuredPrefs.SetInt("Collections_22", 1);
				break;
				
				case 23:
				ObscuredPrefs.SetInt("Collections_23", 1);
				break;
				
				case 24:
				ObscuredPrefs.SetInt("Collections_24", 1);
				break;
				
				case 25:
				ObscuredPrefs.SetInt("Collections_25", 1);
				break;
				
				case 26:
				ObscuredPrefs.SetInt("Collections_26", 1);
				break;
				
				default:
				break;
			}
		}	
	}
	
	void Load_Collections (){
		
		// Each case reads the key whose suffix equals Collections_Num; for example, 12 reads
		// Collections_12.
		switch(Collections_Num){
		
			case 1:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_1");
			break;
			
			case 2:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_2");
			break;
			
			case 3:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_3");
			break;
			
			case 4:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_4");
			break;
			
			case 5:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_5");
			break;
			
			case 6:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_6");
			break;
			
			case 7:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_7");
			break;
			
			case 8:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_8");
			break;
			
			case 9:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_9");
			break;
			
			case 10:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_10");
			break;
			
			case 11:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_11");
			break;
			
			case 12:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_12");
			break;
			
			case 13:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_13");
			break;
			
			case 14:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_14");
			break;
			
			case 15:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_15");
			break;
			
			case 16:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_16");
			break;
			
			case 17:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_17");
			break;
			
			case 18:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_18");
			break;
			
			case 19:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_19");
			break;
			
			case 20:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_20");
			break;
			
			case 21:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_21");
			break;
			
			case 22:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_22");
			break;
			
			case 23:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_23");
			break;
			
			case 24:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_24");
			break;
			
			case 25:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_25");
			break;
			
			case 26:
			Unlock_Collection = ObscuredPrefs.GetInt("Collections_26");
			break;
			
			default:
			break;
		}
	}
	
	void Load_Reward (){
		
		// For scenes 5 to 34 the key number is the scene minus 4 (scene 9 reads 005). Scenes 35 to
		// 40 reuse keys 001, 007, 013, 019, 025 and 030, and any other scene leaves Reward_Clear
		// unchanged.
		switch(Game_Manager.instance.GameScene){
		
			case 5:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_001");
			break;
			
			case 6:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_002");
			break;
			
			case 7:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_003");
			break;
			
			case 8:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_004");
			break;
			
			case 9:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_005");
			break;
			
			case 10:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_006");
			break;
			
			case 11:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_007");
			break;
			
			case 12:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_008");
			break;
			
			case 13:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_009");
			break;
			
			case 14:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_010");
			break;
			
			case 15:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_011");
			break;
			
			case 16:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_012");
			break;
			
			case 17:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_013");
			break;
			
			case 18:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_014");
			break;
			
			case 19:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_015");
			break;
			
			case 20:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_016");
			break;
			
			case 21:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_017");
			break;
			
			case 22:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_018");
			break;
			
			case 23:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_019");
			break;
			
			case 24:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_020");
			break;
			
			case 25:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_021");
			break;
			
			case 26:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_022");
			break;
			
			case 27:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_023");
			break;
			
			case 28:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_024");
			break;
			
			case 29:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_025");
			break;
			
			case 30:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_026");
			break;
			
			case 31:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_027");
			break;
			
			case 32:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_028");
			break;
			
			case 33:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_029");
			break;
			
			case 34:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_030");
			break;
			
			case 35:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_001");
			break;
			
			case 36:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_007");
			break;
			
			case 37:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_013");
			break;
			
			case 38:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_019");
			break;
			
			case 39:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_025");
			break;
			
			case 40:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_030");
			break;
			
			default:
			break;
		}
	}
	
	void Unlock_Reward() {
		
		// A stored 2 blocks the write; otherwise the scene's key is set to 1. Scenes 35 to 40 have
		// no case here, so nothing is stored for them.
		if(Reward_Clear != 2){
			
			switch(Game_Manager.instance.GameScene){
			
				case 5:
				ObscuredPrefs.SetInt("Reward_Mission_001", 1);
				break;
				
				case 6:
				ObscuredPrefs.SetInt("Reward_Mission_002", 1);
				break;
				
				case 7:
				ObscuredPrefs.SetInt("Reward_Mission_003", 1);
				break;
				
				case 8:
				ObscuredPrefs.SetInt("Reward_Mission_004", 1);
				break;
				
				case 9:
				ObscuredPrefs.SetInt("Reward_Mission_005", 1);
				break;
				
				case 10:
				ObscuredPrefs.SetInt("Reward_Mission_006", 1);
				break;
				
				case 11:
				ObscuredPrefs.SetInt("Reward_Mission_007", 1);
				break;
				
				case 12:
				ObscuredPrefs.SetInt("Reward_Mission_008", 1);
				break;
				
				case 13:
				ObscuredPrefs.SetInt("Reward_Mission_009", 1);
				break;
				
				case 14:
				ObscuredPrefs.SetInt("Reward_Mission_010", 1);
				break;
				
				case 15:
				ObscuredPrefs.SetInt("Reward_Mission_011", 1);
				break;
				
				case 16:
				ObscuredPrefs.SetInt("Reward_Mission_012", 1);
				break;
				
				case 17:
				ObscuredPrefs.SetInt("Reward_Mission_013", 1);
				break;
				
				case 18:
				ObscuredPrefs.SetInt("Reward_Mission_014", 1);
				break;
				
				case 19:
				ObscuredPrefs.SetInt("Reward_Mission_015", 1);
				break;
				
				case 20:
				ObscuredPrefs.SetInt("Reward_Mission_016", 1);
				break;
				
				case 21:
				ObscuredPrefs.SetInt("Reward_Mission_017", 1);
				break;
				
				case 22:
				ObscuredPrefs.SetInt("Reward_Mission_018", 1);
				break;
				
				case 23:
				ObscuredPrefs.SetInt("Reward_Mission_019", 1);
				break;
				
				case 24:
				ObscuredPrefs.SetInt("Reward_Mission_020", 1);
				break;
				
				case 25:
				ObscuredPrefs.SetInt("Reward_Mission_021", 1);
				break;
				
				case 26:
				ObscuredPrefs.SetInt("Reward_Mission_022", 1);
				break;
				
				case 27:
				ObscuredPrefs.SetInt("Reward_Mission_023", 1);
				break;
				
				case 28:
				ObscuredPrefs.SetInt("Reward_Mission_024", 1);
				break;
				
				case 29:
				ObscuredPrefs.SetInt("Reward_Mission_025", 1);
				break;
				
				case 30:
				ObscuredPrefs.SetInt("Reward_Mission_026", 1);
				break;
				
				case 31:
				ObscuredPrefs.SetInt("Reward_Mission_027", 1);
				break;
				
				case 32:
				ObscuredPrefs.SetInt("Reward_Mission_028", 1);
				break;
				
				case 33:
				ObscuredPrefs.SetInt("Reward_Mission_029", 1);
				break;
				
				case 34:
				ObscuredPrefs.SetInt("Reward_Mission_030", 1);
				break;
				
				default:
				break;
			}
		}
	}
	
	/// <summary>
	/// A short flash on Attacked_HUD: it fades to 0.8 alpha over 0.1 s, then back to 0 over another
	/// 0.1 s. Each call to Attacked_State starts a new one.
	/// </summary>
	IEnumerator Attacked (){
		
		//Fade in HUD
		TweenAlpha.Begin(Attacked_HUD, 0.1f,0.8f);
		
		yield return new WaitForSeconds(0.1f);
		
		//Fade out HUD
		TweenAlpha.Begin(Attacked_HUD, 0.1f,0);
	}
	
	/// <summary>
	/// Same shape as _Warning_HUD, for the mission, coin and collection HUDs that Items_Input
	/// starts after a pickup.
	/// </summary>
	IEnumerator Active_MissionHUD () {
		
		//Fade in HUD
		TweenAlpha.Begin(Mission_HUD, 0,1);
		
		yield return new WaitForSeconds(1);
		
		//Fade out HUD
		TweenAlpha.Begin(Mission_HUD, 1,0);
	}
	
	IEnumerator Active_CoinHUD () {
		
		//Fade in HUD
		TweenAlpha.Begin(Coin_HUD, 0,1);
		
		yield return new WaitForSeconds(1);
		
		//Fade out HUD
		TweenAlpha.Begin(Coin_HUD, 1,0);
	}
	
	IEnumerator Active_CollectHUD (){
		
		//Fade in HUD
		TweenAlpha.Begin(Collect_HUD, 0,1);
		
		yield return new WaitForSeconds(1);
		
		//Fade out HUD
		TweenAlpha.Begin(Collect_HUD, 1,0);
	}
	
	void Items_Input(){
		
		// Acts only in the frame the left button goes down.
		if (Input.GetMouseButtonDown(0)){
			
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			// The ray reaches only 2 units, so items must be within 2 units of the main camera to
			// be picked up.
			if (Physics.Raycast(ray, out hit, 2)) {
				
				// The tags are checked in turn; a hit object has one tag, so at most one branch
				// runs.
				if(hit.collider.tag == "Mission"){
					
					// The same Missions_amount lowers the remaining target and raises the saved
					// total: an amount of 3 takes Point_Count from 10 to 7 and Mission_Count from
					// 20 to 23.
					Point_Count -= hit.transform.gameObject.GetComponent<Missions_Data>().Missions_amount;
					
					Sound_Missions = hit.transform.gameObject.GetComponent<Missions_Data>().Missions_Sound;
					
					//_Save_Data , Saving
					
					Mission_Count += hit.transform.gameObject.GetComponent<Missions_Data>().Missions_amount;
					
					ObscuredPrefs.SetInt("Mission_Count", Mission_Count);
					
					Score_Point.text = Point_Count.ToString("n0");
					
					StartCoroutine(Active_MissionHUD());
					
					Destroy(hit.transform.gameObject);
					
					//_Change Sound
					
					audio.clip = Sound_Missions;
					
					audio.Play();
				}
				
				if(hit.collider.tag == "SilverCoin"){
					
					//_Get Value
					
					SilverCoins_Value = hit.transform.gameObject.GetComponent<Coin_data>().Coins_Value;
					
					Sound_Coins = hit.transform.gameObject.GetComponent<Coin_data>().Sound_Coin;
					
					//_Save_Data , Saving
					
					Game_Manager.instance.Coin_Count += SilverCoins_Value;
					
		            // Game_Manager holds the running coin total, and the Coin pref is written from
		            // it after each pickup.
		            Coin = Game_Manager.instance.Coin_Count;
					
					ObscuredPrefs.SetInt("Coin", Coin);
					
					StartCoroutine(Active_CoinHUD());
					
					Destroy(hit.transform.gameObject);
					
					//_Change Sound
					
					audio.clip = Sound_Coins;
					
					audio.Play();
				}
				
				if(hit.collider.tag == "Collections_Item"){
					
					Collections_Num = hit.transform.gameObject.GetComponent<Collections_data>().Collect_Num;
					
					Sound_Collections = hit.transform.gameObject.GetComponent<Collections_data>().Sound_Collection;
					
					StartCoroutine(Active_CollectHUD());
					
					// Save_Collections uses the Collections_Num set just above.
					Save_Collections();
					
					Destroy(hit.transform.gameObject);
					
					audio.clip = Sound_Collections;
					
					audio.Play();
				}
			}
			
			//_Check Missions
			
			if(Point_Count <= 0){
				
				// This check runs on every left click, hit or not, after any subtraction above;
				// Mission_Success hides the UI, and Pause then slows time.
				Mission_Success();
				
				Pause();
				
				Debug.Log("Mission Clear!");
			}
		}
	}
}
