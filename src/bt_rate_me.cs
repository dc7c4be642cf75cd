/*
 * Opens the game's store page when this collider is clicked.
 */
using UnityEngine;

public class bt_rate_me : MonoBehaviour {
	
	void OnMouseDown(){
		Application.OpenURL ("market://details?id=com.examplestudio.scarygame");
	}

}
