/*
 * Runs a tutorial by switching prepared objects on and calling the Playing_Manager component on
 * the object tagged PlayingManager. Start finds that object and calls its by_flag method.
 * StartTutorial pauses it and shows Tutorial_Start, and DestroyTutorial resumes it and destroys
 * Tutorial_Start. Each NextSequence method activates one object together with its children.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

	Transform Playing_Manager;

	public GameObject Tutorial_Start;
	public GameObject Button_Finish;
	public GameObject Button_Sequence_001;
	public GameObject Button_Sequence_002;
	public GameObject Button_Sequence_003;
	public GameObject Button_Sequence_004;
	public GameObject Button_Sequence_005;
	public GameObject Button_Sequence_006;
	public GameObject Button_Start_006;

	void Start () {
		// If no object carries this tag, the next line throws.
		GameObject Playing_manager = GameObject.FindGameObjectWithTag("PlayingManager");
		Playing_Manager = Playing_manager.transform;
		Playing_Manager.GetComponent<Playing_Manager>().by_flag();
	
	}
	void NextSequence_001 () {
		Button_Sequence_001.SetActiveRecursively(true);
		// The first step also activates Button_Finish along with its own object.
		Button_Finish.SetActiveRecursively(true);

	}
	void NextSequence_002 () {
		Button_Sequence_002.SetActiveRecursively(true);
	}
	void NextSequence_003 () {
		Button_Sequence_003.SetActiveRecursively(true);
	}
	void NextSequence_004 () {
		Button_Sequence_004.SetActiveRecursively(true);
	}
	void NextSequence_005 () {
		Button_Sequence_005.SetActiveRecursively(true);
	}
	void NextSequence_006 () {
		Button_Sequence_006.SetActiveRecursively(true);
	}
	void NextSequence_007 () {
		Button_Start_006.SetActiveRecursively(true);
	}
	void StartTutorial () {
		Playing_Manager.GetComponent<Playing_Manager>().Pause();
		Tutorial_Start.active = true;
	}
	void DestroyTutorial () {
		Playing_Manager.GetComponent<Playing_Manager>().Resume();
		// Once Tutorial_Start is destroyed, StartTutorial can no longer show it again.
		Destroy (Tutorial_Start);
	}
}
