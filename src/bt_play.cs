/*
 * Starts the first level scene when this collider is clicked.
 */
using UnityEngine;

public class bt_play : MonoBehaviour {

	void OnMouseDown() {
		Application.LoadLevel("level1");
	}
}
