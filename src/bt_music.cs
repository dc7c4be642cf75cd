/*
 * Toggles background music on click and saves the flag under the key BgMusic reads at start, where
 * 0 means music plays. Update redraws the icon from the flag every frame.
 */
using UnityEngine;

public class bt_music : MonoBehaviour {
	
	int isMusicON;
	
	public Texture2D btMusicOnTexture;
	public Texture2D btMusicOffTexture;
	
	GUITexture musicTexture;
	
	void Start () {
		isMusicON = PlayerPrefs.GetInt("isMusicON", isMusicON);
		musicTexture = GetComponent<GUITexture>();
	}
	
	void Update () {
		
		if(isMusicON == 0){
			musicTexture.texture = btMusicOnTexture;
		}else{
			musicTexture.texture = btMusicOffTexture;
		}
	}
	
	void OnMouseDown() {
		if(isMusicON == 0){
			musicTexture.texture = btMusicOffTexture;
			isMusicON = 1;
			PlayerPrefs.SetInt("isMusicON", isMusicON);
		}else{
			musicTexture.texture = btMusicOnTexture;
			isMusicON = 0;//music is on
			PlayerPrefs.SetInt("isMusicON", isMusicON);
		}
	}
}
