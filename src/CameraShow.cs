/*
 * Does nothing: its Start and Update methods have empty bodies.
 */
using UnityEngine;

public class CameraShow : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
