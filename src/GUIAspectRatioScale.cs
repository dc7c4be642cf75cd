/*
 * Scales this object once at start so its height follows the screen's width-to-height ratio; at
 * 1920x1080 the ratio is 1.78, so y scale is 0.178.
 */
using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour {

	public Vector2 scaleOnRatio1 = new Vector2(0.1f, 0.1f);
	private Transform myTrans;
	
	 public static float widthHeightRatio;
	
	void Start(){
		
		myTrans = transform;//get the transform
		SetScale();//set scale
	}
	
	void SetScale () {
		widthHeightRatio = ((float)Screen.width/Screen.height);
		myTrans.localScale = new Vector3(scaleOnRatio1.x, widthHeightRatio * scaleOnRatio1.y, 1f );//set the scale
	}
}
