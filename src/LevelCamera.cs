/*
 * Keeps the camera on the player at z -10 each physics step and stops it going below y 0. Once the
 * shared flag is set, it moves the monster to the camera every frame and sets health to -1, which
 * Health reads as death.
 */
using UnityEngine;

public class LevelCamera : MonoBehaviour {
	
	Transform player;
	public GameObject monster;
	public static bool isTimeToShowMonster;

	void Awake(){
		isTimeToShowMonster = false;
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	// Update is called once per frame
	void Update () {
		
		if(transform.position.y < 0){
			transform.position = new Vector3(transform.position.x, 0f, -10 );
		} 
		
		//show monster
		if(isTimeToShowMonster){
			ShowMonster();			
		}
	}
	
	void FixedUpdate(){ // camera follows player
		transform.position = new Vector3(player.transform.position.x, player.transform.position.y, -10);
	}
	
	void ShowMonster(){
		monster.transform.position = new Vector3(transform.position.x, transform.position.y, 0);
		monster.SetActive(true);
		Health.playerHealth = -1;		
	}
}
