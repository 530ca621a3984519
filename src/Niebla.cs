/*
 * Fades in a white fog sprite once the static iniciarNeblina flag is set, and ends the run when
 * the sprite is fully opaque. RestoreNiebla resets it for a new run.
 */
using UnityEngine;

public class Niebla : MonoBehaviour {
	public SpriteRenderer niebla;
	public static bool iniciarNeblina = false;

	private GameController gameController;
	private Player player;

	public AudioSource myAudioSource;
	// Use this for initialization

	void Awake(){
	
		myAudioSource.GetComponent<AudioSource> ();
		niebla.GetComponent<SpriteRenderer> ();

		gameController = FindObjectOfType (typeof(GameController)) as GameController;
		player = FindObjectOfType (typeof(Player)) as Player;
	}
	void Update () {
		if (iniciarNeblina) {
			niebla.enabled = true;
			// Alpha rises by 0.5 per second, so from 0 it reaches 1 after about two seconds, when
			// game over fires once.
			niebla.color += new Color (1f, 1f, 1f, 0.5F * Time.deltaTime);
		}

		if (iniciarNeblina && niebla.color.a >= 1f) {
			iniciarNeblina = false;
			gameController.CallGameOver ();
			player.GameOverCall ();
		}
	}

	public void RestoreNiebla(){
		iniciarNeblina = false;
		niebla.color = new Color (1f, 1f, 1f, 0f);
		niebla.enabled = false;
		myAudioSource.Stop ();
	}
}
