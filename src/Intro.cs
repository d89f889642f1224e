using UnityEngine;

public class Intro : MonoBehaviour {
	
	private void Awake(){
		
		// -1 keeps the screen from dimming while the game runs.
		Screen.sleepTimeout = -1;
	}
	
	void GoToMain(){
		
			Application.LoadLevel("001.Main");
		
	}
	
	
	void OnApplicationQuit() {
		// Releases the billing service bound elsewhere on quit.
		GoogleIAB.unbindService ();
	}

	
}
