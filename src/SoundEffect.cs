/*
 * Plays _Sound once, on the first frame the object tagged Player comes closer than _Distant units;
 * _flag stays true afterward, so leaving and returning never replays it.
 */
using UnityEngine;

public class SoundEffect : MonoBehaviour {
	
	public AudioClip _Sound;
	
	public int _Distant;
	
	private Transform Player_Target;
	
	private bool _flag;


	// Use this for initialization
	void Start () {
		
		GameObject GO_With_Tag = GameObject.FindGameObjectWithTag("Player");
		
		Player_Target = GO_With_Tag.transform;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Vector3.Distance(transform.position, Player_Target.position) < _Distant){
			
			if(!_flag){
				
				audio.clip = _Sound;
				
				audio.Play();
				
				_flag = true;
				
			}
			
			
		}
		
	}
}
