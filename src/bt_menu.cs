/*
 * Restores normal time and clears the pause flag, then loads the main menu.
 */
using UnityEngine;

public class bt_menu : MonoBehaviour {

	void OnMouseDown() {
		Time.timeScale = 1f;
		Pause.isPaused = false;
		Application.LoadLevel("main_menu");
	}
}
