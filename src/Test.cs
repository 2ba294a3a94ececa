/*
 * Polls the A and B keys each frame; neither branch takes action.
 */
using UnityEngine;

public class Test : MonoBehaviour {
    protected CustomAnimator cus;

    void Start() {

    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.A)) {
        }
        if (Input.GetKeyDown(KeyCode.B)) {
        }
    }
}
