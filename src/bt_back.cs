/*
 * Returns to the main menu scene when this collider is clicked.
 */
using UnityEngine;

public class bt_back : MonoBehaviour {

	void OnMouseDown() {
		Application.LoadLevel("main_menu");
	}
}
