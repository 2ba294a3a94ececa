/*
 * Sets its own time scale field at start from startType. Fast uses fastRate, Slow uses slowRate,
 * and Normal keeps the inspector value.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour {

	public enum StartType{
		Normal,Fast,Slow
	}

	[Range(0f,5f)]
	public float timeScale = 1f;

	public float fastRate = 3f;
	public float slowRate = 0.5f;

	public TimeManager.StartType startType = StartType.Fast;

	void Start () {
		switch (startType) {
		case StartType.Fast:
			timeScale = fastRate;
			break;
		case StartType.Slow:
			timeScale = slowRate;
			break;
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
