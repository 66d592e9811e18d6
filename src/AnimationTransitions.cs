/*
 * Empty behaviour; its Start and Update do nothing.
 */
using UnityEngine;

public class AnimationTransitions : MonoBehaviour {

	
	void Start () {

	}
	void Update () {

	}
}
