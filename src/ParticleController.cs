using UnityEngine;

public class ParticleController : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		//destroy particle if not alive
		if(!particleSystem.IsAlive()){
			// IsAlive turns false once every particle, including those of child systems, has
			// ended.
			Destroy(gameObject);
		}
	}
}
