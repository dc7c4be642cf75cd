using UnityEngine;

public class GameController : MonoBehaviour {

	public static bool GameOver;
	public static int isSoundON;
	float deadTimer;
	
	// Use this for initialization
	void Start () {
		deadTimer = 3f;
		isSoundON = PlayerPrefs.GetInt("isSoundON", isSoundON);
		GameOver = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Health.playerDead && !GameOver){
			// Uses scaled time, so pausing (timeScale 0) stalls this 3 second countdown.
			deadTimer -= Time.deltaTime;
		
		}
		
		if(deadTimer <= 0){
			GameOver = true;
		}
	}
}
