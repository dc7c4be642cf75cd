using UnityEngine;

public class bt_more_games : MonoBehaviour {
	
	void OnMouseDown(){
		//go to google play
		Application.OpenURL("market://search?q=pub:Example Studio");
	}

}
