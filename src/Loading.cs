/*
 * Shows one randomly chosen loading screen, then asynchronously loads the scene whose build index
 * is Game_Manager.GameScene. Start is a coroutine that waits for that load.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Loading : MonoBehaviour {

	private int GameScene_Num;
	public GameObject[] LoadingSet;
	private int targetIndex;
	private GameObject Selected_Loading;
	
	// Use this for initialization
	IEnumerator Start () {
		
		Start_Loading();
		
		GameScene_Num = Game_Manager.instance.GameScene;
		
		AsyncOperation async = Application.LoadLevelAsync(GameScene_Num);
		
		yield return async;
		
		Debug.Log("Loading complete");
	}
	

	public void Start_Loading (){
		
		
		List<GameObject> sampleList = new List<GameObject>(LoadingSet);
		
		
		// The loop runs once, so exactly one entry of LoadingSet is activated. Random.Range with
		// int arguments excludes the upper bound.
		for(int i=0;i<1;i++)
		{
			targetIndex = Random.Range(0, sampleList.Count);
			Selected_Loading = sampleList[targetIndex];
			Selected_Loading.SetActiveRecursively(true);
			sampleList.Remove(sampleList[targetIndex]);
		}
		
	}
	
}
