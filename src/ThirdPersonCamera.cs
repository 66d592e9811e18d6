using UnityEngine;

public class ThirdPersonCamera : MonoBehaviour {

	 private Transform standardPos; // the usual position for the camera, specified by a transform in the game
	 private Transform sitPos; // the position when sitting for the camera, specified by a transform in the game
	private bool isSitting =  false;

	 public float smooth = 3f; // how smooth the camera movement is

	public bool IsSitting {
		set { isSitting = value; }
	}

	/// <summary>
	/// true picks the right sit anchor and false the left; anchors are found by scene object name.
	/// </summary>
	public void CameraDirection(bool flag){
		if(flag)
			sitPos = GameObject.Find ("MyPlayerChSitR").transform;
		else
			sitPos = GameObject.Find ("MyPlayerChSitL").transform;
	}

	public void PlayerFront (){
		standardPos = GameObject.Find ("MyPlayerChFront").transform;
	}

	 /// <summary>
	 /// Until PlayerFront is called, the camera follows MyPlayerCh.
	 /// </summary>
	 void Start (){
	 	standardPos = GameObject.Find ("MyPlayerCh").transform;
	}

	void FixedUpdate (){
		// Uses the sit anchor only after CameraDirection has set one; otherwise it keeps the
		// standard position.
		if(sitPos && isSitting){// lerp to the position needed for the current situation, always
			// Each step covers a fixed fraction of the remaining gap, so the camera nears the
			// target without an exact stop.
			transform.position = Vector3.Lerp (transform.position, sitPos.position, Time.deltaTime * smooth);
			transform.forward = Vector3.Lerp (transform.forward, sitPos.forward, Time.deltaTime * smooth);
		} else {
			transform.position = Vector3.Lerp (transform.position, standardPos.position, Time.deltaTime * smooth);
			transform.forward = Vector3.Lerp (transform.forward, standardPos.forward, Time.deltaTime * smooth);
		}
	}
}
