using UnityEngine;

public class Intro : MonoBehaviour {
	
	private void Awake(){
		
		// Keeps the screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	void GoToMain(){
		
			Application.LoadLevel("001.Main");
		
	}
	
	
	void OnApplicationQuit() {
		// Releases the billing service bound elsewhere on quit.
		GoogleIAB.unbindService ();
	}

	
}
