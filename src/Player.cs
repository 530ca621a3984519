/*
 * Moves the player and flips gravity on tap. During gameplay the player slides toward x = -1.3. A
 * tap while grounded switches gravity between down and up with an impulse, a sound and an
 * animation. The saved character sprite is applied while changeOfPlayer is set. GameOverCall
 * freezes the body, and RestorePlayer resets it.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	private static Player instancie;

	//Partículas cuando toco el suelo
	public ParticleSystem particlesTop;
	public ParticleSystem particlesDown;

	//Animator controller
	public Animator animatorController;

	public float normalForce;
	public float reverseForce;

	[Range(1f,5f)]
	public float speed;

	public GameObject deadTextObject;

	public Transform startPositionPlayer;// Posición inicial del jugador
	public static bool activePlayer;
	private Rigidbody2D rb;

	public SpriteRenderer mySprite;

	private bool reverseGravity;

	//Cambiar el personaje viendo el player pref de qué número de los personajes creados fue elegido y poner la imagen mediante el character list
	private int characterSaved;
	private CreateCharacterList characterList;

	public static bool changeOfPlayer = true;

	//Parte de los sonidos

	[Header("Sounds")]
	AudioController audioController;
	public AudioClip jumpSFX;

	private bool inFloor;


	[Header("Check Ground Properties")] 
	public Transform checkFloor;
	public float radius;
	public LayerMask mask;




	private int counterToChangeBackgroundColor;


	public static Player Instancie
	{
		get { 
			if (instancie == null) {
				instancie = FindObjectOfType<Player> ();
			}
			return instancie;
		}
	}
	void Awake () {
		rb = GetComponent<Rigidbody2D>();

		characterList  = FindObjectOfType (typeof(CreateCharacterList)) as CreateCharacterList;

		mySprite.GetComponent<SpriteRenderer> ();

		audioController = FindObjectOfType (typeof(AudioController)) as AudioController;
	}

	void FixedUpdate(){

		// Any collider on the mask layers within radius of checkFloor counts as ground. The tap in
		// Update reads the result of the latest physics step.
		inFloor = Physics2D.OverlapCircle (checkFloor.transform.position, radius, mask);

	}

	//change Player

	public void ChangePlayer(){
		foreach (Item item in characterList.itemList) {
			if (characterSaved == item.Number) {
				mySprite.sprite = item.characterImagen;
				if (changeOfPlayer == true) {
					changeOfPlayer = false;
				}
			}
		}
	}

	void Update () {
		
		// Passing the current value as the default keeps the last number if the key is missing.
		characterSaved = PlayerPrefs.GetInt ("characterPlayer", characterSaved);

		if (changeOfPlayer == true) {
			ChangePlayer ();
		}

		//Avoid player move when the game is stop;
		if (GameController.gameState == GameStates.GAMEPLAY) {
			// Moves along x only, at up to 2.5 units per second, keeping y. The player eases back
			// to x = -1.3 and stops there.
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (-1.3f, transform.position.y), 2.5f * Time.deltaTime );
		}

		//fuerza del jugador
		if (activePlayer && Input.GetMouseButtonDown (0) && inFloor) {
			if (!reverseGravity) {
				audioController.playSFX (jumpSFX);
				// A negative gravity scale pulls upward, and normalForce is applied as an instant
				// impulse along y. reverseGravity records which way gravity now points.
				rb.gravityScale = -1;
				rb.AddForce (new Vector2 (0, normalForce), ForceMode2D.Impulse);
				reverseGravity = true;
				animatorController.Play ("JumpUp");
			} else {
				
				audioController.playSFX (jumpSFX);
				// Restores downward gravity. reverseForce is applied the same way, so its sign
				// sets the direction of the push.
				rb.gravityScale = 1;
				rb.AddForce (new Vector2 (0, reverseForce), ForceMode2D.Impulse);
				reverseGravity = false;
				animatorController.Play ("JumpDown");
			}
		}
	}

	//Main controller Method

	public void GameOverCall(){
		// Turning off simulation stops all physics on the body, so the player stays in place.
		rb.simulated = false;
		deadTextObject.SetActive (true);
		
	}

	public void RestorePlayer(){
		mySprite.enabled = true;
		transform.position = startPositionPlayer.transform.position;

		if (!rb.simulated) {
			rb.simulated = true;
		} 
		rb.gravityScale = 1;
		reverseGravity = false;
		if (mySprite.enabled == false) {
			mySprite.enabled = true;
		}
		deadTextObject.SetActive (false);
	}

	void OnCollisionEnter2D(Collision2D other){
		// Floor contacts play the particles on the side gravity points to: top when reversed,
		// bottom otherwise.
		if (other.gameObject.CompareTag("Floor")) {
			if (reverseGravity) {
				particlesTop.Play ();
			} else {
				particlesDown.Play ();
			}
		} 
	}
}
