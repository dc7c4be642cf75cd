using UnityEngine;

public class BgMusic : MonoBehaviour {

	int isMusicON;
	
	// Use this for initialization
	void Start () {
		// A missing key falls back to 0, and 0 means music on.
		isMusicON = PlayerPrefs.GetInt("isMusicON", isMusicON);
		
		if(isMusicON == 0){
			audio.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
	//stop music after player dies, gameover
		if(Health.playerDead){
			audio.Stop();
		}
	}
}
