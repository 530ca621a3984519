/*
 * Moves a pooled obstacle left, scores one point when it passes x -1.3 and returns itself to the
 * Spawn pool once past x -5. Touching the Player ends the game.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	/// <summary>
	/// Shared by every enemy, so GameController starts and stops them all at once.
	/// </summary>
	static	public bool movement = false;

	// Movement
	Transform myTransform;
	public Vector2 restorePosition;
	int scoreValue = 1;

	/// <summary>
	/// Also shared: after one enemy scores, no enemy can score again until one is restored or
	/// ResetSpawn clears it.
	/// </summary>
	static public bool pass;

	// Sounds
	public AudioClip collisionSFX;

	//call scripts
	[Header("Call Scripts")]
	public Niebla niebla;
	public CameraShake cameraShake;
	public AudioController audioController;

	
	// Use this for initialization
	void Start () {

		myTransform =  transform; 
		
	}
	
	void FixedUpdate () {

		if (movement) {
			myTransform.position += new Vector3 (GameProperties.Instancie.Speed * Time.fixedDeltaTime, 0);
		}



	}

	// Update is called once per frame
	void Update () {

		if (movement) {
			// While moving, any speed above -7.5 (slower or positive) is forced to -7.5. When
			// stopped, negative speed becomes 0.
			if (GameProperties.Instancie.Speed > -7.5f) {
				GameProperties.Instancie.Speed = -7.5f;
			}
		} else {
			if (GameProperties.Instancie.Speed < 0) {
				GameProperties.Instancie.Speed = 0;
			}
		}

		if (gameObject.transform.position.x < -1.3f && !pass) {
			GameController.Instancie.getScoreGame += scoreValue;
			GameController.Instancie.SetScore ();
			pass = true;
		}


		if (myTransform.position.x < -5.0f) {
			Restore ();
		}

	}

	void Restore(){
		gameObject.SetActive (false);
		gameObject.transform.position =  restorePosition;
		Spawn.Instancie.enemyObjects.Add (gameObject);
		pass = false;
	}

	void OnCollisionEnter2D(Collision2D other){
		if (other.gameObject.CompareTag("Player")) {

			// Both branches end the game the same way; with fog active, the fog is also reset
			// first.
			if (Niebla.iniciarNeblina) {
				niebla.RestoreNiebla ();
				GameController.Instancie.CallGameOver ();
				Player.Instancie.GameOverCall ();
				cameraShake.Shake (.08f, 0.35f);
				audioController.playSFX (collisionSFX);

			} else {
				GameController.Instancie.CallGameOver ();
				Player.Instancie.GameOverCall ();
				cameraShake.Shake (.08f, 0.35f);
				audioController.playSFX (collisionSFX);
			}
		}
	}
}
