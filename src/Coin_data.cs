using UnityEngine;

// On a silver coin: its value and its pickup sound.
public class Coin_data : MonoBehaviour {
	public int Coins_Value;
	public AudioClip Sound_Coin;
}
