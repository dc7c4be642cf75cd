/*
 * Opens a dialog on click: a rating prompt until the player has rated, then an exit prompt. The
 * rated flag persists in PlayerPrefs. The dialog starts above the screen and OnGUI slides it down
 * to the centre. Either No button moves it back above the screen.
 */
using UnityEngine;

public class bt_exit : MonoBehaviour {

	int isVoted;
	
	bool showVoteDialog;
	bool showExitDialog;
	
	float x,y,width,height;
	float max_y;
	float btWidth,btVoteWidth;
	float btBorder;
	
	public Texture2D icon_Yes;
	public Texture2D icon_No;
	
	public GUIStyle bgBox;
	public GUIStyle btYes;
	public GUIStyle btNo;
	
	// Use this for initialization
	void Start () {
		isVoted = PlayerPrefs.GetInt("isVoted", isVoted);
		showVoteDialog = false;
		showExitDialog = false;
		
		// All sizes come from half the screen height, cut to an integer. At 1920x1080: height 540,
		// width 1080, button 180, border 67.5, x 420, start y -270, max_y 270.
		height = Screen.height/2;
		width = height * 2f;
		
		btWidth = height/3;
		btVoteWidth = height/4;
		btBorder = height/8;
		
		x = Screen.width/2 - width/2;
		y = - height/2;
		
		max_y= Screen.height/2 - height/2;
		bgBox.fontSize = Mathf.CeilToInt(height/10);
	}
	
	void OnMouseDown() {
		// A dialog opens only when none is showing. A stored value other than 0 or 1 opens
		// neither.
		if(!showVoteDialog && !showExitDialog){
			//if didn't voted
			if (isVoted == 0){
				showVoteDialog = true;
			}
			//if voted
			if(isVoted == 1){
				showExitDialog = true;
			}//end if
		}//end if
	}
	
	void OnGUI(){
		//? dialog
		if(showVoteDialog && !showExitDialog){
			
			// Moves 20 pixels per OnGUI call, which can run several times a frame. It can stop up
			// to 20 past max_y: from -270 it reaches 270, then 290.
			if(y <= max_y ) {
				y += 20;
			}
			
			GUI.Box( new Rect(x,y,width,height), "Do you like the app?\nPlease rate it.", bgBox);
			
			if (GUI.Button (new Rect  (x + btBorder,y + height - btWidth - btBorder , btWidth, btWidth), new GUIContent("Yes", icon_Yes), btYes)){
				// Saving 1 makes later clicks open the exit prompt. This dialog stays open after
				// the store page opens.
				isVoted = 1;
				PlayerPrefs.SetInt("isVoted", isVoted);
				
				Application.OpenURL ("market://details?id=com.examplestudio.scarygame");
			}
			
			if (GUI.Button (new Rect  (x + width - btWidth - btBorder ,y + height - btWidth - btBorder , btWidth, btWidth), new GUIContent("No", icon_No), btNo)){
				
				showVoteDialog = false;
				//get back to start position
				y = -height/2;
				
				Application.Quit();
			}
		}
		
		//? dialog
		if(showExitDialog && !showVoteDialog){
			
			if(y <= max_y ) {
				y += 20;
			}
			
			GUI.Box( new Rect(x,y,width,height), "Exit game?", bgBox);
			
			if (GUI.Button (new Rect  (x + btBorder,y + height - btWidth - btBorder , btWidth, btWidth), new GUIContent("Yes", icon_Yes), btYes)){
				
				Application.Quit();
			}
			
			if (GUI.Button (new Rect  (x + width - btWidth - btBorder ,y + height - btWidth - btBorder , btWidth, btWidth), new GUIContent("No", icon_No), btNo)){
				
				showExitDialog = false;
				//get back to start position
				y = -height/2;
			}
		}
	}
}
