/*
 * Clears the shared pause flag and restores normal time scale.
 */
using UnityEngine;

public class bt_resume : MonoBehaviour {

	void OnMouseDown() {
		Pause.isPaused = false;
		Time.timeScale = 1;
	}
}
