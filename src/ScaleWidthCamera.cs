/*
 * Keeps a fixed view width, even in edit mode. For example, 640 wide on a 1080x1920 screen gives
 * height 1138 and orthographic size 5.69.
 */
using UnityEngine;
[ExecuteInEditMode]
public class ScaleWidthCamera : MonoBehaviour {


	public int targetWidth = 640;
	public float pixelsToUnits = 100f;

	void Update()
	{
		int Height = Mathf.RoundToInt((float)targetWidth / Screen.width * Screen.height);
		GetComponent<Camera>().orthographicSize = Height / pixelsToUnits / 2;
	}
}
