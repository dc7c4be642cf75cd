using UnityEngine;

public class PlatformController : MonoBehaviour {

	Collider2D col;
	
	// Use this for initialization
	void Start () {
		col = GetComponent<Collider2D>();
		// Starts without collision and is enabled once below PlayerController.yCoord, then never
		// disabled again.
		col.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(transform.position.y < PlayerController.yCoord){
			col.enabled = true;
		}
	}
}
