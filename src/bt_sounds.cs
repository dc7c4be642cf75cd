/*
 * Toggles sound effects on click and saves the flag under the key GameController reads into
 * isSoundON at start, where 0 means sound is on. Update redraws the icon every frame, and each
 * toggle is logged.
 */
using UnityEngine;

public class bt_sounds : MonoBehaviour {
	
	int isSoundON;
	
	public Texture2D btSoundOnTexture;
	public Texture2D btSoundOffTexture;
	
	GUITexture soundTexture;
	
	void Start () {
		isSoundON = PlayerPrefs.GetInt("isSoundON", isSoundON);
		soundTexture = GetComponent<GUITexture>();
	}
	
	void Update () {
		
		if(isSoundON == 0){
			soundTexture.texture = btSoundOnTexture;
		}else{
			soundTexture.texture = btSoundOffTexture;
		}
			
	}
	
	void OnMouseDown() {
		if(isSoundON == 0){
			soundTexture.texture = btSoundOffTexture;
			isSoundON = 1;
			PlayerPrefs.SetInt("isSoundON", isSoundON);
		}else{
			soundTexture.texture = btSoundOnTexture;
			isSoundON = 0;//sound is on
			PlayerPrefs.SetInt("isSoundON", isSoundON);
		}
		Debug.Log("isSoundON = " + isSoundON);
	}
	
	
}
