/*
 * Pressing Space moves the sibling camera lerp to position index 2.
 */
using UnityEngine;

public class spacebar : MonoBehaviour {
	
		void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Space))
		GetComponent<CorneaCameraLerping>().CameraLerp(2);
	}
}
