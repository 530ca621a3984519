/*
 * Runs the game's screen state machine and the start and end of each round. Other code sets the
 * static gameState and changeState, and the next Update applies them once. Applying a state
 * toggles the tagged object groups for that screen and, for gameplay or game over, starts the
 * spawners or counts ads and gifts. CallGameOver stops play at once; a coroutine switches to the
 * game-over screen a second later and returns pooled objects. The class also wraps Google Play
 * Games sign-in, leaderboard and achievements.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using System.Collections;
using System.Collections.Generic;

public enum GameStates{
	MAINMENU,
	GAMEPLAY,
	GAMEOVER,
	SELECTCHARACTER,
	INFORMATION
}

public class GameController : MonoBehaviour {
	
	static	GameController 	instancie = null;
	public static GameController Instancie{
		get{
			if (instancie == null){
				instancie = FindObjectOfType(typeof(GameController)) as GameController;
			}
			return instancie;
		}
	}

	public Text score;
	int scoreGame;

	/// <summary>
	/// Enemy adds to this and then calls SetScore, which is what updates the label.
	/// </summary>
	public int getScoreGame {
		get {
			return scoreGame;
		}
		set {
			scoreGame = value;
		}
	}

	public Image fadeImagen;
	public Animator animationFade;
	WaitForSeconds fadeTime = new WaitForSeconds(.15f);


	/// <summary>
	/// Read by other scripts; for example, EnergySlider drains only in GAMEPLAY.
	/// </summary>
	public static GameStates gameState;
	public static bool changeState;

	GameObject[] mainMenuObjects;
	GameObject[] gamePlayObjects;
	GameObject[] gameOverObjects;
	GameObject[] selectCharacterObjects;
	GameObject[] informationObjects;

	//Ads
	public static bool showVideoAd;
	public static bool showGift;


	//Call Scripts
	[Header("Call Scripts")]
	public EnergySlider energySlider;
	public Player player;
	public Niebla niebla;

	//Review URLS

	public string[] reviewURLS;



	// Use this for initialization
	void Awake (){
		
		PlayGamesPlatform.Activate ();
		PlayGamesPlatform.DebugLogEnabled = false;

		// vSync has to be off for targetFrameRate to take effect.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;


		score.GetComponent<Text>();

	



	}

	// Use this for initialization
	void Start () {
		
		Social.localUser.Authenticate((bool success) => {});



		// Must run before the first state change, because State iterates these arrays.
		// FindGameObjectsWithTag returns only active objects, so every tagged object has to be
		// active when Start runs.
		FindObjects ();
		gameState = GameStates.MAINMENU;
		changeState = true;
	}
	

	// Update is called once per frame
	void Update () {

		if (changeState == true) {
			// changeState makes each state's setup run once rather than every frame.
			GameStatesController ();
		}
		
	}

	void FindObjects(){
		mainMenuObjects = GameObject.FindGameObjectsWithTag ("MainMenu");
		gamePlayObjects = GameObject.FindGameObjectsWithTag ("GamePlay");
		gameOverObjects = GameObject.FindGameObjectsWithTag ("GameOver");
		selectCharacterObjects = GameObject.FindGameObjectsWithTag ("SelectCharacter");
		informationObjects = GameObject.FindGameObjectsWithTag ("Information");
	}

	void GameStatesController(){
		switch(gameState){
			case GameStates.MAINMENU :
			State ("MAINMENU", true);
			State ("GAMEPLAY", false);
			State ("GAMEOVER", false);
			State ("SELECTCHARACTER", false);
			State ("INFORMATION", false);
			break;

			case GameStates.GAMEPLAY :

			// Runs before the groups are switched, so the score and spawners are reset as the
			// gameplay screen appears.
			CallInitGame ();
			State ("MAINMENU", false);
			State ("GAMEPLAY", true);
			State ("GAMEOVER", false);
			State ("SELECTCHARACTER", false);
			State ("INFORMATION", false);
			break;

			case GameStates.GAMEOVER :

			// The counters live in PlayerPrefs, so the cadence carries across sessions. When
			// InterstitialCount reaches 12, 12 % 6 is 0 and an interstitial shows.
			if (AdsController.removeAdsOwned != true) {
				PlayerPrefs.SetInt ("InterstitialCount", PlayerPrefs.GetInt ("InterstitialCount") + 1);

				// interstitial
				int interstitialInterval = 6;
				if (PlayerPrefs.GetInt ("InterstitialCount") % interstitialInterval == 0) {
					Heyzap.HZInterstitialAd.Show();
				}

				// Video
				PlayerPrefs.SetInt ("VideoCount", PlayerPrefs.GetInt ("VideoCount") + 1);
				// Every third game over sets showVideoAd; otherwise it stays false.
				int videoInterval = 3;
				if (PlayerPrefs.GetInt ("VideoCount") % videoInterval == 0) {
					showVideoAd = true;
				} else {
					showVideoAd = false;
				}
			}else{
				showVideoAd = false;
			}

			// Counted even when ads are removed, so every 20th game over offers a gift.
			PlayerPrefs.SetInt ("GameOverCount", PlayerPrefs.GetInt ("GameOverCount") + 1);
			int giftInterval = 20;
			if (PlayerPrefs.GetInt ("GameOverCount") % giftInterval == 0) {
				showGift = true;
			} else {
				showGift = false;
			}
			// Fills the game-over screen once the gift and video offers for this game over are known.
			GameOverController.Instancie.SetGameOver ();


			State ("MAINMENU", false);
			State ("GAMEPLAY", false);
			State ("GAMEOVER", true);
			State ("SELECTCHARACTER", false);
			State ("INFORMATION", false);
			break;

			case GameStates.SELECTCHARACTER :


			State ("MAINMENU", false);
			State ("GAMEPLAY", false);
			State ("GAMEOVER", false);
			State ("SELECTCHARACTER", true);
			State ("INFORMATION", false);
			break;

			case GameStates.INFORMATION :


			State ("MAINMENU", false);
			State ("GAMEPLAY", false);
			State ("GAMEOVER", false);
			State ("SELECTCHARACTER", false);
			State ("INFORMATION", true);
			break;
			default:
			break;
		}
		// Cleared after every state, including the default case, so Update stops calling this
		// until the next change.
		changeState = false;
	}

	/// <summary>
	/// tag is the state name, not the Unity tag; unknown names do nothing.
	/// </summary>
	void State(string tag,bool active){
		switch(tag){
			case "MAINMENU":
			for (int i = 0; i < mainMenuObjects.Length; i++) {
				mainMenuObjects[i].SetActive(active);
			}

			break;

			case "GAMEPLAY":
			for (int i = 0; i < gamePlayObjects.Length; i++) {
				gamePlayObjects[i].SetActive(active);
			}

			break;

			case "GAMEOVER":
			for (int i = 0; i < gameOverObjects.Length; i++) {
				gameOverObjects[i].SetActive(active);
			}

			break;

			case "SELECTCHARACTER":
			for (int i = 0; i < selectCharacterObjects.Length; i++) {
				selectCharacterObjects[i].SetActive(active);
			}

			break;

			case "INFORMATION":
			for (int i = 0; i < informationObjects.Length; i++) {
				informationObjects[i].SetActive(active);
			}

			break;
		}
	}
	public void SetScore(){
		score.text = scoreGame.ToString ();

	}

	/// <summary>
	/// Starts a round: zeroes the score, enables the player, starts all three spawners and sets the
	/// shared movement and energy-drain flags that CallGameOver clears.
	/// </summary>
	void CallInitGame(){
		scoreGame = 0;
		SetScore ();

		Player.activePlayer = true;
		Spawn.Instancie.InitSpawn ();
		SpawnEnergy.Instancie.InitSpawn ();
		SpawnDiamond.Instancie.InitSpawn ();
		EnergySlider.rebajarEnergia = true;
		Enemy.movement = true;
		Energy.movement = true;
		Diamond.movement = true;
	}

	public void CallGameOver(){
		Player.activePlayer = false;
		Spawn.Instancie.StopSpawn ();
		SpawnEnergy.Instancie.StopSpawn ();
		SpawnDiamond.Instancie.StopSpawn ();
		EnergySlider.rebajarEnergia = false;
		Enemy.movement = false;
		Energy.movement = false;
		Diamond.movement = false;

		// During the one-second wait, the frozen scene stays visible, including the 0.35 s camera
		// shake from Enemy.
		StartCoroutine (callgameover());
	}

	IEnumerator callgameover(){
		yield return new WaitForSeconds (1f);
		gameState = GameStates.GAMEOVER;
		changeState = true;

		energySlider.RestoreEnergy ();
		player.RestorePlayer ();
		niebla.RestoreNiebla ();
		ResetSpawn ();
	}

	void ResetSpawn(){

		// FindObjectsOfType returns only active objects, so pool members that are already inactive
		// are not added twice.
		Enemy[] foundObjects = FindObjectsOfType(typeof(Enemy)) as Enemy[];

		foreach (Enemy en in foundObjects) {

			en.gameObject.SetActive (false);
			Spawn.Instancie.enemyObjects.Add (en.gameObject);
			Enemy.pass = false;
		}

		Energy[] foundEnergy = FindObjectsOfType (typeof(Energy))as Energy[];

		foreach(Energy e in foundEnergy){
			e.gameObject.SetActive(false);
			SpawnEnergy.Instancie.energyObject.Add (e.gameObject);
		}

		Diamond[] foundDiamond = FindObjectsOfType (typeof(Diamond))as Diamond[];

		foreach(Diamond e in foundDiamond){
			e.gameObject.SetActive(false);
			SpawnDiamond.Instancie.diamondObject.Add (e.gameObject);
		}

	}

	public void ChangeScene(int state){

		StartCoroutine (TransitionScene (state));
	}

	/// <summary>
	/// The state switches halfway through the fade, while the screen is dark. state is cast to the
	/// enum by position, so 1 is GAMEPLAY and 3 is SELECTCHARACTER.
	/// </summary>
	IEnumerator TransitionScene(int state){
		fadeImagen.enabled = true;
		animationFade.Play ("FadeBlack");
		yield return fadeTime;
		gameState = (GameStates)state;
		changeState = true;
		yield return fadeTime;
		fadeImagen.enabled = false;

	}

	//Open Google Play Leaderboard UI

	public void ShowLeaderBoardButton(){
		// When not signed in, a tap only starts sign-in; the leaderboard opens on a later tap.
		if (Social.localUser.authenticated) {
			PlayGamesPlatform.Instance.ShowLeaderboardUI ("YOUR_LEADERBOARD_ID");
		} else {
			Social.localUser.Authenticate((bool success) => {});
		}
	} 

	//Open Google Play Achievements UI
	public void ShowArchivements(){
		if (Social.localUser.authenticated) {
			Social.ShowAchievementsUI ();
		} else {
			Social.localUser.Authenticate((bool success) => {});
		}
	}

	public void ReviewApp () {

		// Uses the second entry, so reviewURLS needs at least two items.
		Application.OpenURL(reviewURLS[1]);

	}


}
