/*
 * Shakes the camera by re-randomising its position every 0.01 s for the given time, then puts it
 * back at restoreCamPos.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	public Camera mainCam;
	public Vector3 restoreCamPos;

	float shakeAmout;

	public void Shake(float amt,float lenght){
		shakeAmout = amt;
		InvokeRepeating ("DoShake", 0, 0.01f);
		Invoke ("StopShake", lenght);
	}

	void DoShake(){

		if (shakeAmout > 0) {

			Vector3 camPos = mainCam.transform.position;

			float offsetX = Random.value * shakeAmout * 2 - shakeAmout;
			float offsetY = Random.value * shakeAmout * 2 - shakeAmout;

			// X and y are replaced, not offset. For amt 0.08, each lands in [-0.08, 0.08] around
			// the world origin.
			camPos.x = offsetX;
			camPos.y = offsetY;

			mainCam.transform.position = camPos;
		}

	}

	void StopShake(){
		CancelInvoke ("DoShake");
		mainCam.transform.localPosition = restoreCamPos;
	}
}
