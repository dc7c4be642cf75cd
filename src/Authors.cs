/*
 * Draws a credits label over the screen on every GUI pass, with its font sized once from screen
 * height.
 */
using UnityEngine;

public class Authors : MonoBehaviour
{
    private float originalWidth;
    private float originalHeight;
    private Vector3 scale;
    public GUIStyle labelStyle;

    private void Start()
    {
        // Integer division: a 720-pixel screen gives size 60.
        labelStyle.fontSize = Screen.height / 12;
    }

    private void OnGUI()
    {
        // Starts 5% down and fills the remaining height.
        GUI.Label(new Rect(0, Screen.height * 0.05f, Screen.width, Screen.height * 0.95f), "Authors:\nJordan Miller\nSam Carter \n\ngraphic arts: \nSam Carter \n\nmusic: incompetech.com \nsound effects: bfxr.net", labelStyle);
    }
}
