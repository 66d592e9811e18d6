/*
 * Empty behaviour; its Start and Update do nothing.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	
	void Start () {

	}
	
	void Update () {

	}
}
