/*
 * Loads the authors scene when this object's collider is clicked.
 */
using UnityEngine;

public class bt_authors : MonoBehaviour {

	void OnMouseDown() {
		Application.LoadLevel("authors");
	}
}
