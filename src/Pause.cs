using UnityEngine;

/// <summary>
/// Toggles pause on a tap inside pauseIconRect. The flag is written into timeScale every frame.
/// </summary>
public class Pause : MonoBehaviour {

	public static bool isPaused;

	public GameObject pausedMenu;
	public static Rect pauseIconRect;
	
	public Texture2D btnPauseTexture;
	public Texture2D btnPlayTexture;
	
	GUITexture pauseTexture;	

	// Use this for initialization
	void Start () {
		isPaused = false;
		pausedMenu.SetActive(false);
		
		// The rect below turns viewport position into pixels and reaches past the top-right, e.g.
		// x 0.9, scale 0.1 on 1920 gives left 1632.
		pauseTexture = GetComponent<GUITexture>();
		//create a rect out of the pause icon to know when it was pressed
		pauseIconRect = new Rect(Screen.width*(transform.position.x - transform.localScale.x/2), Screen.height*(transform.position.y-transform.localScale.y), Screen.width, Screen.height);
	}	
	
	// Update is called once per frame
	void Update () {
		
		
		//IS PAUSED?
		if(isPaused == false){ 
			
			// Once the player is dead the menu object is left as it is.
			if(!Health.playerDead){
				pausedMenu.SetActive(false);
			}
			
			pauseTexture.texture = btnPauseTexture;//GAME
			// Written every frame, so any other timeScale change is overwritten while this runs.
			Time.timeScale = 1;
				
		}else{ 
			
			if(!Health.playerDead){
				pausedMenu.SetActive(true);
			}
			
			pauseTexture.texture = btnPlayTexture;//PAUSE
			Time.timeScale = 0;
			
		}//endif
		
		
		//if android
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) {
				// Only the first touch's Began phase toggles. Locked after GameOver so the end
				// screen cannot be paused.
				if (pauseIconRect.Contains(Input.GetTouch(0).position) && !GameController.GameOver) {
					if (isPaused == false) {
						isPaused = true;
						
					} else {
						isPaused = false;
					}//end if
				}//end if	
			}//end if
		}//end if
		
		
		//if desktop - for testing
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
			// Windows and editor builds use the mouse in the same way as touch.
			if (Input.GetMouseButtonDown(0)) {
				if (pauseIconRect.Contains(Input.mousePosition) && !GameController.GameOver) {
					if (isPaused == false) {
						isPaused = true;
						
					} else {
						isPaused = false;
					}//end if
				}//end if	
			}//end if
		}//end if
	}
}
