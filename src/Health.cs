using UnityEngine;

public class Health : MonoBehaviour {
	
	public static int playerHealth;
	public static bool playerDead;
	public GameObject[] healthIcon;
	public AudioClip healthSound;
	int oldPlayerHealth;
	
	// Use this for initialization
	void Start () {
		// Three lives for each scene load, with every icon hidden at start.
		playerHealth = 3;// life health/icon
		playerDead = false;
		healthIcon[2].SetActive(false); //3rd
		healthIcon[1].SetActive(false); //2nd		
		healthIcon[0].SetActive(false); //1st
	}
	
	// Update is called once per frame
	void Update () {
		// Any value at or below zero counts, including the -1 set when the monster shows. Nothing
		// here clears the flag until the next Start.
		if(playerHealth <= 0){
			playerDead = true; //player dead
		}
	}
}
