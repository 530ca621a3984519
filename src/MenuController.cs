/*
 * Keeps the menu's character image and best-score label in step with PlayerPrefs. Update rereads
 * the saved character number every frame. In the main-menu or character-select state, it swaps the
 * image while the static changeOfCharacter flag is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuController : MonoBehaviour {

	private static MenuController instancie;

	public static bool changeOfCharacter = true;

	public Image currentCharacter;
	public Text bestScore;
	private CreateCharacterList characterList;

	private int characterSaved;

	public static MenuController Instancie
	{
		get { 
			if (instancie == null) {
				instancie = FindObjectOfType<MenuController> ();
			}
			return instancie;
		}
	}

	void Awake () {
		characterList = FindObjectOfType (typeof(CreateCharacterList)) as CreateCharacterList;

		currentCharacter.GetComponent<Image> ();
		bestScore.GetComponent<Text> ();
	}

	void Start(){
		setBestScore ();
	}

	void Update () {
		//obtener el personaje actual y comprobar si cambió, para actualizar la imagen del personaje
		//en la escena
		characterSaved = PlayerPrefs.GetInt ("characterPlayer", characterSaved);
		if (GameController.gameState == GameStates.MAINMENU || GameController.gameState == GameStates.SELECTCHARACTER) {
			if (changeOfCharacter == true) {
				ChangePlayer ();
			}
		}
	}

	private void ChangePlayer(){
		foreach (Item item in characterList.itemList) {
			if (characterSaved == item.Number) {
				currentCharacter.sprite = item.characterImagen;
				if (changeOfCharacter == true) {
					// The flag clears only when an item matches. With no match, the search repeats
					// every frame.
					changeOfCharacter = false;
				}
			}
		} 
	}

	public void setBestScore(){
		bestScore.text = "BEST:" + PlayerPrefs.GetInt ("Score").ToString();
	}
}
