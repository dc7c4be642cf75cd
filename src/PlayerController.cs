using UnityEngine;

public class PlayerController : MonoBehaviour {

	public static float yCoord;
	public float speed = 5f;
	public float jumpSpeed = 8f;
	public float fallLimit = -5f;//bottom of the screen
	public AudioClip jumpClip;

	// Update is called once per frame
	void Update () {
		//platforms below this turn solid
		yCoord = transform.position.y;

		//tilt on android, arrows on desktop
		float move = 0;
		if (Application.platform == RuntimePlatform.Android) {
			move = Input.acceleration.x;
		}
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
			move = Input.GetAxis("Horizontal");
		}
		rigidbody2D.velocity = new Vector2(move * speed, rigidbody2D.velocity.y);

		//fell off the screen
		if (transform.position.y < fallLimit) {
			LevelCamera.isTimeToShowMonster = true;
		}
	}

	void OnCollisionEnter2D (Collision2D coll) {
		//jump
		rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, jumpSpeed);
		if (GameController.isSoundON == 0) {
			AudioSource.PlayClipAtPoint(jumpClip, transform.position);
		}
	}
}
