/*
 * Handles a tap on one entry of the character selection list. An unlocked character is selected; a
 * locked one is unlocked either by spending 100 diamonds or by opening a social link. The choice
 * is stored in PlayerPrefs under characterPlayer. CreateCharacterList fills the public fields
 * after instantiating the button. The static flags on Player and MenuController signal those
 * scripts that the character changed.
 */
using UnityEngine;
using UnityEngine.UI;



public class CharacterButton : MonoBehaviour {

	// New character
	public string nameCharacter;
	public int numberCharacter;
	public GameObject characterIcon;
	public Image characterSprite;
	public GameObject lockedImage;
	/// <summary>
	/// 1 means locked; any other value counts as unlocked, both here and in Update.
	/// </summary>
	public int Locked;
	public float sizeX;
	public float sizeY;
	public bool useSocialToUnlock;
	public string socialUrl;

	//
	private int characterPlayer;
	private CreateCharacterList characterList;
	private AudioController audioController;

	[Header("Sounds")]
	public AudioClip unlockNewSound;
	public AudioClip lockedSound;
	public AudioClip selectCharacter;

	void Awake () {
		audioController = FindObjectOfType(typeof(AudioController)) as AudioController;
		characterList = FindObjectOfType (typeof(CreateCharacterList)) as CreateCharacterList;
	}

	void Start () {
		characterSprite.rectTransform.sizeDelta = new Vector2 (sizeX, sizeY);
	}

	void Update () {

		// Re-applied every frame, so the icon follows Locked as soon as an unlock sets it to 0.
		characterIcon.SetActive (Locked != 1);
		lockedImage.SetActive (Locked == 1);

	}
	public void SelectCharacter () {





		if (!useSocialToUnlock) { // NO SOCIAL------------
			if (Locked != 1) {
				//Select Character
				characterPlayer = numberCharacter;
				PlayerPrefs.SetInt ("characterPlayer", characterPlayer);
				PlayerPrefs.Save ();

				Player.changeOfPlayer = true;
				MenuController.changeOfCharacter = true;

				audioController.playSFX (selectCharacter);

			} else if (DiamondCount.diamontValue >= 100) {

				//Select Character unlocked
				foreach (Item item in characterList.itemList) {
					// Matches by name against the shared item list, so the unlock is also recorded
					// on the list entry. The PlayerPrefs key is the name, which
					// CreateCharacterList reads back as the saved lock state.
					if (nameCharacter == item.Name) {
						Locked = 0;
						item.Locked = 0;

						// setDiamondUpdate writes the new total and refreshes the labels; the Save
						// below persists it.
						DiamondCount.diamontValue -= 100;
						DiamondCount.Instancie.setDiamondUpdate ();

						PlayerPrefs.SetInt (item.Name, 0);
						PlayerPrefs.Save ();

						audioController.playSFX (unlockNewSound);
					}
				}
				//Select Character
				characterPlayer = numberCharacter;
				PlayerPrefs.SetInt ("characterPlayer", characterPlayer);
				PlayerPrefs.Save ();

				Player.changeOfPlayer = true;
				MenuController.changeOfCharacter = true;

			} else {
				// With fewer than 100 diamonds, the character stays locked and only the locked
				// sound plays.
				Debug.Log ("No tiene suficiente diamantes para desbloquear el personaje");
				audioController.playSFX (lockedSound);
			}
		} else if (Locked != 1) {


			//Select Character
			characterPlayer = numberCharacter;
			PlayerPrefs.SetInt ("characterPlayer", characterPlayer);
			PlayerPrefs.Save ();

			Player.changeOfPlayer = true;
			MenuController.changeOfCharacter = true;

			audioController.playSFX (selectCharacter);

		} else {//SOCIAL

			// useSocialToUnlockFunction returns true right after opening socialUrl, so the
			// character unlocks and is selected on that same tap.
			if (useSocialToUnlockFunction()) {

				//Select Character unlocked
				foreach (Item item in characterList.itemList) {
					if (nameCharacter == item.Name) {
						Locked = 0;
						item.Locked = 0;

						PlayerPrefs.SetInt (item.Name, 0);
						PlayerPrefs.Save ();

						audioController.playSFX (unlockNewSound);
					}
				}
				//Select Character
				characterPlayer = numberCharacter;
				PlayerPrefs.SetInt ("characterPlayer", characterPlayer);
				PlayerPrefs.Save ();

				Player.changeOfPlayer = true;
				MenuController.changeOfCharacter = true;
			}
		}


	}

	bool useSocialToUnlockFunction(){

		Application.OpenURL(socialUrl);

		return true;
	}


}
