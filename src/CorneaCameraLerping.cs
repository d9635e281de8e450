/*
 * Moves the camera this component sits on toward one of a list of target transforms, easing its
 * position and, optionally, its rotation. CameraLerp, CameraLerpNext and CameraLerpPrev set
 * CurrentIndex and then assign StartLerp. The StartLerp setter restarts the timer, marks the move
 * active and runs a first step at once. Update then runs Lerping each frame until Lerping clears
 * IsActive.
 */
using UnityEngine;

public class CorneaCameraLerping : MonoBehaviour {

	public static CorneaCameraLerping Instance;

	[Tooltip("Assign empty gameobject transforms to the fields. These will act as the camera places")]
	public Transform[] CameraPositions;
	[HideInInspector]
	public float lerpTime = 5;
	[Tooltip("The amount of time it takes for rotation lerping to occur. Example: 300 is 3 seconds and so on")]
	[HideInInspector]
	public float QuatLerpTime = 5;

	[Tooltip("Should Cornea rotate the camera as well")]
	[HideInInspector]
	public bool LerpRotation = true;


	private bool _lerp;
	private Vector3 StartPos;
	private Vector3 EndPos;
	private float currentLerpTime = 0;

	[HideInInspector]
	private int CurrentIndex = 0;
	private bool IsActive = false;
	private float perc;
	private float QuatPerc;
	bool ShouldStopLerp = false;
	bool ShouldStopQuatLerp = false;


	void Awake()
	{
		// Each instance that wakes overwrites Instance, so it holds the last one awakened.
		Instance = this;
	}

	void Start () 
	{
		if(!GetComponent<Camera>())
		{
			Debug.LogError("Cornea - Camera Lerping should only be added to a camera");
		}	
	}
	
	void Update () 
	{
		 if(IsActive)
		 {
		 	Lerping(CurrentIndex);
		 }
	}

	//This is the public function that Cornea will call to do lerping
	public void CameraLerp(int StateIndex)
	{	
		// Same as StateIndex < Length: with three positions, index 2 is accepted and 3 is logged
		// and ignored.
		if(StateIndex + 1 <= CameraPositions.Length)
		{
			CurrentIndex = StateIndex;
			StartLerp = true;
		}
		else
		{
			Debug.Log("Camera Lerping can't go to stated index. It is out of bounds!");
		}
		
	}

	public void CameraLerpNext()
	{	
		if(CurrentIndex + 1 < CameraPositions.Length)
		{
			CurrentIndex++;
			StartLerp = true;
		}
		else
		{
			Debug.Log("Camera Lerping can't go next. Index is out of bounds!");
		}	
	}

	public void CameraLerpPrev()
	{	
		if(CurrentIndex > 0)
		{
			CurrentIndex--;
			StartLerp = true;
		}
		else
		{
			Debug.Log("Camera Lerping can't go previous. Index is out of bounds!");
		}		
	}

	bool StartLerp
	{
		get
		{
			return _lerp;
		}
		set
		{
			 _lerp = value;
			// The timer restarts only on true, but any assignment reactivates the move and clears
			// both stop flags.
			if(_lerp)
			{
				currentLerpTime = 0f;
			}
			IsActive = true;
			ShouldStopLerp = false;
			ShouldStopQuatLerp = false;

			Lerping(CurrentIndex);
		}
	}

	public float GetCurrentIndex
	{
		get
		{
			return CurrentIndex;
		}
	}

	//Where all the magic happens
	void Lerping(int index)
	{
		// Each step lerps from the current position, so the camera closes a growing fraction of
		// the remaining gap. With lerpTime 5, after 1 second perc is 0.2; once the clamp holds at
		// 5, perc is 1 and the camera lands on the target.
		currentLerpTime += Time.deltaTime;
		if (currentLerpTime > lerpTime) 
		{
			currentLerpTime = lerpTime;
		}
		
		perc = currentLerpTime / lerpTime;
		QuatPerc = currentLerpTime / QuatLerpTime;

		//position
		if(!ShouldStopLerp)
		transform.position = Vector3.Lerp(transform.position,CameraPositions[index].position,  perc);

		//rotation
		if(LerpRotation)
		{

			if(!ShouldStopQuatLerp)
			transform.rotation = Quaternion.Lerp(transform.rotation,CameraPositions[index].rotation, QuatPerc);
		}

		//this stops lerping when my cameras reach upto 0.1 decimal point
		if(Vector3.Distance(transform.position,CameraPositions[index].position) < 0.1)
		{
			// With rotation enabled, the move stays active until the angle also falls under 0.1
			// degrees, so only rotation keeps updating.
			ShouldStopLerp = true;

			if(LerpRotation)
			{
				if(Quaternion.Angle(transform.rotation,CameraPositions[index].rotation) < 0.1)
				{
					ShouldStopQuatLerp = true;
					IsActive = false;
				}
			}
			else
			{
					IsActive = false;
			}
		}




	}

	void Reset()
	{
		if(!GetComponent<Camera>())
		{
			Debug.LogError("Cornea - Camera Lerping should only be added to a camera");
		}	
	}

}
