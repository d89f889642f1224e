/*
 * Releasing Escape opens Escape_Window when Game_Manager.MenuScene is 0; otherwise it sets
 * Second_Status to 1, resets MenuScene to 0 and calls GoToNavi.
 */
using UnityEngine;

public class Escape_Manager : MonoBehaviour {
	
	public GameObject Escape_Window;
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyUp(KeyCode.Escape)){
			
			if(Game_Manager.instance.MenuScene == 0){
				Escape_Window.active =true;
			}else{
				Game_Manager.instance.Second_Status = 1;
				Game_Manager.instance.MenuScene =0;
				Game_Manager.instance.GoToNavi();
			}
		}
		
	}
	
	void Escape(){
		
		Application.Quit();
		
	}
	
}
