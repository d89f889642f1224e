using UnityEngine;

// On a collection item: its collection number and its pickup sound.
public class Collections_data : MonoBehaviour {
	public int Collect_Num;
	public AudioClip Sound_Collection;
}
