/*
 * Drives a door in one of three modes. SIMPLE turns this object by OpenAngle about one axis,
 * AUTOMATIC slides doorBody by OpenDist, and DOUBLE_AUTOMATIC slides LeftDoor and RightDoor by
 * OpenDist in opposite directions. The open and close methods only set targets and play a clip,
 * and Update eases the transforms toward those targets each frame. Trigger events from colliders
 * whose tag is in tags either open the door at once or, with KeyPress, let LateUpdate toggle it on
 * the key button. SetUpDoor must run before any opening, because it captures the rest pose that
 * the targets are built from.
 */
using UnityEngine;

[AddComponentMenu("EasyDoors/DoorScript")]
[ExecuteInEditMode]
public class DoorScript : MonoBehaviour
{
	public doorType DoorType;
	public bool Lock;
	public float smooth=2.0f;
	public Vector3 OpenDistance=new Vector3(3,3,3);
	public AudioClip openAudio;
	public AudioClip closeAudio;
	public OpenStyle openStyle;
	public string key="Door";
	[HideInInspector]
	public int tagsSize=1;
	[HideInInspector]
	public bool tagsExpand;
	public string[] tags;
	[HideInInspector]
	public bool enter;
	
	/// <summary>
	/// Gives tags tagsSize slots, one by default, so the array exists before any tag is filled in.
	/// </summary>
	public DoorScript()
	{
		tags=new string[tagsSize];
	}
	
	public void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position,"DoorGizmo.png");
	}
	
	public void Start()
	{
	   // Undoes an editor preview first, because SetUpDoor records the present pose as the closed
	   // one; if the two calls were swapped, a door left previewed open would treat its open pose
	   // as rest.
	   testPosition_Close();
		SetUpDoor();
	}
	
	//SET UP COLLIDER
	public float OpenAngle=90;
	/// <summary>
	/// Key-press toggle state: 1 means the next press opens the door and 2 means it closes it;
	/// LateUpdate flips the value on each accepted press.
	/// </summary>
	private int simpleOpen=1;
	
	public void SetUpDoor()
	{
		if(DoorType==doorType.SIMPLE)
		{
			// The rest angles are kept so SimpleDoorOpen can add OpenAngle to them and
			// SimpleDoorClose can return to them.
			DefaultAngle.x=transform.eulerAngles.x;
			DefaultAngle.y=transform.eulerAngles.y;
			DefaultAngle.z=transform.eulerAngles.z;
			CurrentAngle=DefaultAngle;
			
			// A sphere trigger of radius OpenDistance.y sets how near a tagged object must come;
			// any box collider is removed at once with DestroyImmediate so the two shapes never
			// sit on the object together.
			if(transform.gameObject.GetComponent("SphereCollider")==null)gameObject.AddComponent("SphereCollider");
			if(transform.gameObject.GetComponent("BoxCollider")!=null)DestroyImmediate(GetComponent("BoxCollider"));
			SphereCollider aSphereCollider=GetComponent("SphereCollider") as SphereCollider;
			collider.isTrigger=true;
			aSphereCollider.radius=OpenDistance.y;
		}
		
		if(DoorType==doorType.AUTOMATIC)
		{
			if(doorBody!=null)
			{
				DefaultPosition=doorBody.transform.localPosition;
				CurrentPosition=DefaultPosition;
			}
		}
		
		if(DoorType==doorType.DOUBLE_AUTOMATIC)
		{
			if(LeftDoor!=null&&RightDoor!=null)
			{
				LDefaultPosition=LeftDoor.transform.localPosition;
				RDefaultPosition=RightDoor.transform.localPosition;
				LCurrentPosition=LDefaultPosition;
				RCurrentPosition=RDefaultPosition;
			}
		}
		
		if(DoorType==doorType.DOUBLE_AUTOMATIC||DoorType==doorType.AUTOMATIC)
		{
			// The automatic kinds use a box trigger centred on this object and sized by
			// OpenDistance, so the default (3,3,3) gives a 3-unit cube; any sphere collider is
			// removed first.
			if(transform.gameObject.GetComponent("BoxCollider")==null)gameObject.AddComponent("BoxCollider");
			if(transform.gameObject.GetComponent("SphereCollider")!=null)DestroyImmediate(GetComponent("SphereCollider"));
			BoxCollider aBoxCollider=GetComponent("BoxCollider") as BoxCollider;
			aBoxCollider.center=new Vector3(0,0,0);
			aBoxCollider.size=OpenDistance;
			collider.isTrigger=true;
		}
		
		// Every open and close method plays through this AudioSource, and playOnAwake is off so it
		// sounds only on those calls.
		if(transform.gameObject.GetComponent("AudioSource")==null)gameObject.AddComponent("AudioSource");
		audio.playOnAwake=false;
	}

	//AUTOMATIC SET
	public GameObject LeftDoor;
	public GameObject RightDoor;
	private Vector3 LDefaultPosition;
	private Vector3 LCurrentPosition;
	private Vector3 RDefaultPosition;
	private Vector3 RCurrentPosition;
	public float OpenDist;
	
	//OPEN DIRECTION
	public OpenDirection openDir;
	
	public GameObject doorBody;
	
	public void Update()
	{ 	
		// While locked no easing runs, so a door caught mid-swing stays where it is until unlocked
		// and then resumes toward its last target.
		if(Lock)return ;
		
		if(DoorType==doorType.SIMPLE)
		{
			Quaternion newRotation=default(Quaternion);
			
			// Only the chosen axis comes from CurrentAngle; the other two are copied from the
			// current rotation so they stay untouched.
			if(openDir==OpenDirection.x)newRotation=Quaternion.Euler(CurrentAngle.x,transform.eulerAngles.y,transform.eulerAngles.z);
			if(openDir==OpenDirection.y)newRotation=Quaternion.Euler(transform.eulerAngles.x,CurrentAngle.y,transform.eulerAngles.z);
			if(openDir==OpenDirection.z)newRotation=Quaternion.Euler(transform.eulerAngles.x,transform.eulerAngles.y,CurrentAngle.z);
			// With t = Time.deltaTime*smooth, each frame closes that fraction of the remaining
			// gap, so smooth 2 at 60 fps moves about 3.3% per frame and the motion eases out; the
			// slides below use the same rule.
			transform.rotation=Quaternion.Slerp(transform.rotation,newRotation,Time.deltaTime*smooth);
		}
		
		if(DoorType==doorType.AUTOMATIC&&doorBody!=null)
		doorBody.transform.localPosition = Vector3.Lerp(doorBody.transform.localPosition, CurrentPosition, Time.deltaTime * smooth);
	
		if(DoorType==doorType.DOUBLE_AUTOMATIC&&LeftDoor!=null&&RightDoor!=null)
		{
			LeftDoor.transform.localPosition=Vector3.Lerp(LeftDoor.transform.localPosition,LCurrentPosition,Time.deltaTime*smooth);
			RightDoor.transform.localPosition=Vector3.Lerp(RightDoor.transform.localPosition,RCurrentPosition,Time.deltaTime*smooth);
		}
	
	}
	
	[HideInInspector]
	public int objCount=0;
	
	public void LateUpdate()
	{
		// A press counts only when enter is set, meaning at least one tagged object is inside the
		// trigger, and the door is unlocked.
		if(openStyle==OpenStyle.KeyPress && !Lock  &&  Input.GetButtonDown(key) && enter)
		{
			switch(simpleOpen)
			{
			case 1:
				simpleOpen++;
				if(DoorType==doorType.SIMPLE)SimpleDoorOpen();
				if(DoorType==doorType.AUTOMATIC)AutomaticDoorOpen();
				if(DoorType==doorType.DOUBLE_AUTOMATIC)DoubleAutomaticDoorOpen();
				break;
				
			case 2:
				simpleOpen--;
				if(DoorType==doorType.SIMPLE)SimpleDoorClose();
				if(DoorType==doorType.AUTOMATIC)AutomaticDoorClose();
				if(DoorType==doorType.DOUBLE_AUTOMATIC)DoubleAutomaticDoorClose();
				break;
			}
		}
		
	}
	
	//TRIGGER
	public void OnTriggerEnter(Collider other)
	{	
		// Each matching tag entry counts once, so a tag listed twice counts a collider twice on
		// entry and, through the same loop in OnTriggerExit, twice on exit, which keeps the count
		// balanced.
		foreach(string aTag in tags)
		{
			if(other.CompareTag(aTag))
			{
				// Several tagged objects can be inside at once; the door opens only on the first
				// arrival and closes only when the last one leaves. They are counted, and the
				// key-press range tracked, while the door is locked too.
				objCount++;
				enter=true;
				
				if(objCount==1 && openStyle==OpenStyle.Automatic && !Lock)
				{
					if(DoorType==doorType.SIMPLE)SimpleDoorOpen();
					if(DoorType==doorType.AUTOMATIC)AutomaticDoorOpen();
					if(DoorType==doorType.DOUBLE_AUTOMATIC)DoubleAutomaticDoorOpen();
				}
			}
		}
	}
	
	public void OnTriggerExit(Collider other)
	{
		foreach(string aTag in tags)
		{
			if(other.CompareTag(aTag))
			{
				objCount--;
				enter=objCount>0;
				
				if(objCount==0 && openStyle==OpenStyle.Automatic && !Lock)
				{
					if(DoorType==doorType.SIMPLE)SimpleDoorClose();
					if(DoorType==doorType.AUTOMATIC)AutomaticDoorClose();
					if(DoorType==doorType.DOUBLE_AUTOMATIC)DoubleAutomaticDoorClose();
				}
			}
		}
	}
	
	//SIMPLE DOOR
	private Vector3 CurrentAngle;
	private Vector3 DefaultAngle;
	private float childObjectScaleX;

	public void SimpleDoorOpen()
	{
		// Offsets are built from DefaultAngle rather than the present target, so repeated opens
		// never stack: a rest y of 0 with OpenAngle 90 always targets 90.
		if(openDir==OpenDirection.x)CurrentAngle.x=DefaultAngle.x+OpenAngle;
		if(openDir==OpenDirection.y)CurrentAngle.y=DefaultAngle.y+OpenAngle;
		if(openDir==OpenDirection.z)CurrentAngle.z=DefaultAngle.z+OpenAngle;
		audio.clip=openAudio;
		audio.Play();
	}
	
	public void SimpleDoorClose()
	{
		CurrentAngle=DefaultAngle;
		audio.clip=closeAudio;
		audio.Play();
	}

	//AUTOMATIC DOOR
	private Vector3 DefaultPosition;
	private Vector3 CurrentPosition;

	public void AutomaticDoorOpen()
	{
		// The slide target is the rest position plus OpenDist on one axis, so a rest x of 2 with
		// OpenDist 1.5 gives 3.5; a negative OpenDist slides the other way.
		if(openDir==OpenDirection.x)CurrentPosition.x=DefaultPosition.x+(OpenDist);
		if(openDir==OpenDirection.y)CurrentPosition.y=DefaultPosition.y+(OpenDist);
		if(openDir==OpenDirection.z)CurrentPosition.z=DefaultPosition.z+(OpenDist);
		audio.clip=openAudio;
		audio.Play();
	}
	
	public void AutomaticDoorClose()
	{
		CurrentPosition=DefaultPosition;
		audio.clip=closeAudio;
		audio.Play();
	}
	
	//DOUBLE AUTOMATIC DOOR
	public void DoubleAutomaticDoorOpen()
	{
		// The left leaf gets +OpenDist and the right -OpenDist on the same local axis, so OpenDist
		// 1 on x with leaves at 0.5 and -0.5 targets 1.5 and -1.5.
		if(openDir==OpenDirection.x)
		{
			LCurrentPosition.x=LDefaultPosition.x+(OpenDist);
			RCurrentPosition.x=RDefaultPosition.x-(OpenDist);
		}
		if(openDir==OpenDirection.y)
		{
			LCurrentPosition.y=LDefaultPosition.y+(OpenDist);
			RCurrentPosition.y=RDefaultPosition.y-(OpenDist);		
		}
		if(openDir==OpenDirection.z)
		{
			LCurrentPosition.z=LDefaultPosition.z+(OpenDist);
			RCurrentPosition.z=RDefaultPosition.z-(OpenDist);		
		}
		audio.clip=openAudio;
		audio.Play();
	}
	
	public void DoubleAutomaticDoorClose()
	{
		LCurrentPosition=LDefaultPosition;
		RCurrentPosition=RDefaultPosition;
		audio.clip=closeAudio;
		audio.Play();
	}
																												
/////UPDATE FOR SCENE EDITOR

	[HideInInspector]
	public bool opened=false;

	/// <summary>
	/// Editor preview that moves the transforms directly by the open offset from their present
	/// pose, not from recorded rest values; opened stops a second call from adding the offset
	/// again.
	/// </summary>
	public void testPosition_Open()
	{
		if(!opened)
		{
			if(DoorType==doorType.SIMPLE)
			{
				Vector3 angles=transform.eulerAngles;
				if(openDir==OpenDirection.x){angles.x=transform.eulerAngles.x+OpenAngle;transform.eulerAngles=angles;}
				if(openDir==OpenDirection.y){angles.y=transform.eulerAngles.y+OpenAngle;transform.eulerAngles=angles;}
				if(openDir==OpenDirection.z){angles.z=transform.eulerAngles.z+OpenAngle;transform.eulerAngles=angles;}
			}
			if(DoorType==doorType.AUTOMATIC)
			{
				Vector3 bodyPosition=doorBody.transform.localPosition;
				if(openDir==OpenDirection.x){bodyPosition.x=doorBody.transform.localPosition.x+OpenDist;doorBody.transform.localPosition=bodyPosition;}
				if(openDir==OpenDirection.y){bodyPosition.y=doorBody.transform.localPosition.y+OpenDist;doorBody.transform.localPosition=bodyPosition;}
				if(openDir==OpenDirection.z){bodyPosition.z=doorBody.transform.localPosition.z+OpenDist;doorBody.transform.localPosition=bodyPosition;}
			}
			if(DoorType==doorType.DOUBLE_AUTOMATIC)
			{
				Vector3 leftPosition=LeftDoor.transform.localPosition;
				Vector3 rightPosition=RightDoor.transform.localPosition;
				if(openDir==OpenDirection.x){leftPosition.x=LeftDoor.transform.localPosition.x+OpenDist;LeftDoor.transform.localPosition=leftPosition;}
				if(openDir==OpenDirection.x){rightPosition.x=RightDoor.transform.localPosition.x-OpenDist;RightDoor.transform.localPosition=rightPosition;}
				if(openDir==OpenDirection.y){leftPosition.y=LeftDoor.transform.localPosition.y+OpenDist;LeftDoor.transform.localPosition=leftPosition;}
				if(openDir==OpenDirection.y){rightPosition.y=RightDoor.transform.localPosition.y-OpenDist;RightDoor.transform.localPosition=rightPosition;}
				if(openDir==OpenDirection.z){leftPosition.z=LeftDoor.transform.localPosition.z+OpenDist;LeftDoor.transform.localPosition=leftPosition;}
				if(openDir==OpenDirection.z){rightPosition.z=RightDoor.transform.localPosition.z-OpenDist;RightDoor.transform.localPosition=rightPosition;}
			}
		}
		opened=true;
	}
	
	/// <summary>
	/// Reverses testPosition_Open by subtracting the same offset, and acts only when opened is set.
	/// </summary>
	public void testPosition_Close()
	{
		if(opened)
		{
			if(DoorType==doorType.SIMPLE)
			{
				Vector3 angles=transform.eulerAngles;
				if(openDir==OpenDirection.x){angles.x=transform.eulerAngles.x-OpenAngle;transform.eulerAngles=angles;}
				if(openDir==OpenDirection.y){angles.y=transform.eulerAngles.y-OpenAngle;transform.eulerAngles=angles;}
				if(openDir==OpenDirection.z){angles.z=transform.eulerAngles.z-OpenAngle;transform.eulerAngles=angles;}
			}
			if(DoorType==doorType.AUTOMATIC)
			{
				Vector3 bodyPosition=doorBody.transform.localPosition;
				if(openDir==OpenDirection.x){bodyPosition.x=doorBody.transform.localPosition.x-OpenDist;doorBody.transform.localPosition=bodyPosition;}
				if(openDir==OpenDirection.y){bodyPosition.y=doorBody.transform.localPosition.y-OpenDist;doorBody.transform.localPosition=bodyPosition;}
				if(openDir==OpenDirection.z){bodyPosition.z=doorBody.transform.localPosition.z-OpenDist;doorBody.transform.localPosition=bodyPosition;}
			}
			if(DoorType==doorType.DOUBLE_AUTOMATIC)
			{
				Vector3 leftPosition=LeftDoor.transform.localPosition;
				Vector3 rightPosition=RightDoor.transform.localPosition;
				if(openDir==OpenDirection.x){leftPosition.x=LeftDoor.transform.localPosition.x-OpenDist;LeftDoor.transform.localPosition=leftPosition;}
				if(openDir==OpenDirection.x){rightPosition.x=RightDoor.transform.localPosition.x+OpenDist;RightDoor.transform.localPosition=rightPosition;}
				if(openDir==OpenDirection.y){leftPosition.y=LeftDoor.transform.localPosition.y-OpenDist;LeftDoor.transform.localPosition=leftPosition;}
				if(openDir==OpenDirection.y){rightPosition.y=RightDoor.transform.localPosition.y+OpenDist;RightDoor.transform.localPosition=rightPosition;}
				if(openDir==OpenDirection.z){leftPosition.z=LeftDoor.transform.localPosition.z-OpenDist;LeftDoor.transform.localPosition=leftPosition;}
				if(openDir==OpenDirection.z){rightPosition.z=RightDoor.transform.localPosition.z+OpenDist;RightDoor.transform.localPosition=rightPosition;}
			}
		}
		opened=false;
	}
}

/// <summary>
/// Selects which of the three mechanisms SetUpDoor and Update drive.
/// </summary>
public enum doorType
{
	SIMPLE=0,AUTOMATIC=1,DOUBLE_AUTOMATIC=2
}

/// <summary>
/// Axis of the swing (Euler angles) or of the slide (local position).
/// </summary>
public enum OpenDirection
{
 x=0,y=1,z=2
}

/// <summary>
/// Automatic opens on the first tagged entry and closes on the last exit; KeyPress toggles on the
/// key button while a tagged object is inside.
/// </summary>
public enum OpenStyle
{
 Automatic=0,KeyPress=1
}
