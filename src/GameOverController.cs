/*
 * Runs the game-over screen. SetGameOver is called when a run ends. It records the score, saves
 * and reports a new best, and chooses which buttons to show. Each frame in the GAMEOVER state,
 * Update refreshes the diamond counter and the rewarded-video button. GiftButton pays a random
 * diamond reward through DiamondCount.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;

public class GameOverController : MonoBehaviour {

	private static GameOverController instancie;

	public Text currentDiamondsLabel;

	public GameObject earnDiamondsVideoButton;

	public GameObject unlockNewCharacterButton;
	public GameObject giftButton;
	public GameObject giftResultImagen;

	public Text giftResultText;

	public Text scoreText;
	public static int scoreGameOver;
	public Text bestScoreText;
	public static int scoreInGame;
	public int[] valuesGifts;

	private int diamondValue;

	public static GameOverController Instancie
	{
		get { 
			if (instancie == null) {
				instancie = FindObjectOfType<GameOverController> ();
			}
			return instancie;
		}
	}

	void Awake () {
		currentDiamondsLabel.GetComponent<Text> ();
		scoreText.GetComponent<Text> ();

		bestScoreText.GetComponent<Text> ();

		giftResultText.GetComponent<Text> ();
	}

	void Update(){
		if (GameController.gameState == GameStates.GAMEOVER) {
			if (GameController.showVideoAd && !GameController.showGift) {
				// The video button shows only at 100 diamonds or fewer and while Heyzap reports a
				// rewarded ad ready. For example, 120 diamonds hides it.
				earnDiamondsVideoButton.SetActive
				((PlayerPrefs.GetInt ("Diamonds") <= 100)
					&& HZIncentivizedAd.IsAvailable () && !GameController.showGift);
			} else {
				earnDiamondsVideoButton.SetActive (false);
			}

			diamondValue =PlayerPrefs.GetInt("Diamonds");

			currentDiamondsLabel.text = diamondValue.ToString () + "/100";
		}

	}
		
	public void SetGameOver(){
		scoreInGame = GameController.Instancie.getScoreGame;
		scoreGameOver = GameController.Instancie.getScoreGame;

		currentDiamondsLabel.text = diamondValue.ToString () + "/100";
		// The unlock button appears once the saved count reaches 100: 100 shows it, 99 hides it.
		unlockNewCharacterButton.SetActive(PlayerPrefs.GetInt("Diamonds") >= 100);

		bestScoreText.text = "BEST: " + PlayerPrefs.GetInt ("Score").ToString ();
		// Only a strictly higher score replaces the best. A tie keeps the stored value and skips
		// leaderboard and achievement reporting.
		if (scoreInGame > PlayerPrefs.GetInt ("Score")) {
			PlayerPrefs.SetInt ("Score", scoreInGame);
			bestScoreText.text = "BEST: " + PlayerPrefs.GetInt ("Score").ToString ();

			//cambiar puntuación del mejor de los jugadores
			MenuController.Instancie.setBestScore ();

			// The leaderboard id differs per platform, and other platforms report nothing.
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				Social.ReportScore (scoreInGame, "best_score", success => {});
			} else if (Application.platform == RuntimePlatform.Android) {
				Social.ReportScore (scoreInGame, "YOUR_LEADERBOARD_ID", success => {});
			}

			//Report Logros, si ya se registra al usuario entonces se manda llamar a la función, sino  sólo se registra y aparece
			//un logro

			if (Social.localUser.authenticated) {
				ReportArchivementsManager ();
			} else {
				// When not signed in, achievements are sent only if authentication succeeds in
				// this async callback. A failed sign-in sends none for this run.
				Social.localUser.Authenticate (success => {
					if (success) {
						ReportArchivementsManager ();
					}
				});
			}
		}

	     scoreText.text = scoreGameOver.ToString();


		// With a gift pending, the gift button shows only at 100 diamonds or fewer. Otherwise the
		// button and any earlier gift result are both hidden.
		if (GameController.showGift) {
			giftButton.SetActive (PlayerPrefs.GetInt ("Diamonds") <= 100);
		} else {
			giftButton.SetActive (false);
			giftResultImagen.SetActive (false);
		}
	}

	public void ShowVideoAd(){
		HeyZapAdsController.Instancie.ShowVideoAd();
	}

	/*Botón de recompensa por ver el video,
	 * si se cumple alguna de las condiciones de este juego(cuando el usuario muere) toma los valores
	 * del array y los asigna aleatoriamente.
	 * 
	 * **/
	public void GiftButton(){
		// Integer Random.Range excludes the upper bound, so any index from 0 to Length-1 can be
		// picked. For example, {5,10,20} yields 5, 10 or 20.
		int giftValue = valuesGifts [Random.Range (0, valuesGifts.Length)];
		DiamondCount.diamontValue += giftValue;
		DiamondCount.Instancie.setDiamondUpdate ();

		giftResultImagen.SetActive (true);
		giftResultText.text = "+" + giftValue.ToString ();
		giftButton.SetActive (false);
	}

	public void TestIntegrationsHeyzap(){
		HeyzapAds.ShowMediationTestSuite ();
	}

	public void ReportArchivementsManager(){

		// Thresholds are cumulative: a score of 30 reports the first three achievements, each at
		// 100 percent.
		if (scoreInGame >= 1) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_1", 100.0, success => {});
		}
		if (scoreInGame >= 10) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_2", 100.0, success => {});
		}
		if (scoreInGame >= 25) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_3", 100.0, success => {});
		}
		if (scoreInGame >= 50) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_4", 100.0, success => {});
		}
		if (scoreInGame >= 100) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_5", 100.0, success => {});
		}

	}
}
