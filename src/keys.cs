/*
 * Debug key bindings: D moves the sibling camera lerp to the next position, A moves it to the
 * previous one, and Space logs its index.
 */
using UnityEngine;

public class keys : MonoBehaviour {

	//for testing purposes
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.D))
		GetComponent<CorneaCameraLerping>().CameraLerpNext();
		
		if(Input.GetKeyDown(KeyCode.A))
		GetComponent<CorneaCameraLerping>().CameraLerpPrev();

		if(Input.GetKeyDown(KeyCode.Space))
		Debug.Log(GetComponent<CorneaCameraLerping>().GetCurrentIndex);
	}
}
