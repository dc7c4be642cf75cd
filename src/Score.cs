/*
 * Zeroes the shared static score on Start and draws it as a label every GUI pass.
 */
using UnityEngine;

public class Score : MonoBehaviour {

	public static int score;
	public GUIStyle labelStyle;

	// Use this for initialization
	void Start () {
		score = 0;
	}

	void OnGUI () {
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height * 0.1f), "Score: " + score, labelStyle);
	}
}
