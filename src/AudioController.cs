/*
 * Plays a clip once through this object's AudioSource, without stopping other sounds.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {

	public void playSFX(AudioClip audioClip){
		GetComponent<AudioSource> ().PlayOneShot (audioClip);
	}
}
