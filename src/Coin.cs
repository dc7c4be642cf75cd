/*
 * Collects a coin when the object named Player enters its trigger: it plays a sound, spawns a star
 * effect, adds 10 score and removes itself.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

	public ParticleSystem starParticle;
	public AudioClip coinClip;

	void OnTriggerEnter2D(Collider2D myCollider){
		if(myCollider.gameObject.name == "Player"){
			//coin sound
			AudioSource.PlayClipAtPoint(coinClip, transform.position);
			//star instantiate and destroy
			Instantiate(starParticle, transform.position, transform.rotation);
			//coin scores
			Score.score += 10;
			Destroy(gameObject);
		}
	}
}
