/*
 * Clears the pause flag and restores normal time, then reloads the first level.
 */
using UnityEngine;

public class bt_restart : MonoBehaviour {

	void OnMouseDown() {
		Pause.isPaused = false;
		Time.timeScale = 1;
		Application.LoadLevel("level1");
	}
}
