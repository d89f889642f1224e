using UnityEngine;

// On a mission item: the points it takes off the mission and its pickup sound.
public class Missions_Data : MonoBehaviour {
	public int Missions_amount;
	public AudioClip Missions_Sound;
}
