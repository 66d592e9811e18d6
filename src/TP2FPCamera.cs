/*
 * Moves the camera smoothly between two markers. StartSmoothingProcess snaps to cameraFromTo[0],
 * then each physics step lerps position and facing toward cameraFromTo[1]. When the positions
 * match, the responder's ActivityPlayer is notified.
 */
using UnityEngine;

public class TP2FPCamera : MonoBehaviour {

	public GameObject[] cameraFromTo;
	public GameObject responderAfterSmoothing;
	public float smooth = 3f;
	private float smoothUseThis = 3f;
	private bool startProcess;

	public void StartSmoothingProcess () {
		smoothUseThis = smooth;
		transform.position = cameraFromTo[0].transform.position;
		transform.rotation = cameraFromTo[0].transform.rotation;
		startProcess = true;
	}

	private void EndSmoothingProcess () {
		startProcess = false;
		responderAfterSmoothing.GetComponent<ActivityPlayer>().AfterSmoothCameraMovement();
	}

	void FixedUpdate () {
		if(startProcess){
			transform.position = Vector3.Lerp(transform.position, cameraFromTo[1].transform.position, Time.deltaTime * smoothUseThis);
			transform.forward = Vector3.Lerp(transform.forward, cameraFromTo[1].transform.forward, Time.deltaTime * smoothUseThis);
			if(transform.position == cameraFromTo[1].transform.position){
				EndSmoothingProcess();
				return;
			}
			float dist = Vector3.Distance(transform.position, cameraFromTo[1].transform.position);
			if(dist < 0.2f) {
				// Within 0.2 units the rate grows by a quarter each step (3, 3.75, 4.69), which
				// speeds up the final approach.
				smoothUseThis += smoothUseThis/4;
			}
		}
	}
}
