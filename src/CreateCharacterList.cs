/*
 * Builds the character selection list. For each configured Item, it instantiates the button
 * prefab, copies the item's data into its CharacterButton and parents the button under
 * contentPanel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[System.Serializable]
public class Item{

	public string Name;
	public int Number;

	public Sprite characterImagen;
	public int Locked;

	public float sizeX;
	public float sizeY;

	public bool useSocialToUnlock;
	public string socialUrl;
	public Sprite socialIcon;
}

public class CreateCharacterList : MonoBehaviour {


	public GameObject characterButton;
	public Transform contentPanel;
	public List<Item> itemList;
	CharacterButton character;

	void Start () {

		List ();

	}


	void List(){

		foreach (Item i in itemList) {

			GameObject newButton = Instantiate (characterButton);
			character = newButton.GetComponent<CharacterButton> ();

			character.nameCharacter = i.Name;
			character.numberCharacter = i.Number;
			character.characterSprite.sprite = i.characterImagen;
			// A value saved under the character's name wins over the Item's default, so unlocks
			// made by CharacterButton survive restarts.
			character.Locked = PlayerPrefs.GetInt (i.Name, i.Locked);

			character.characterIcon.SetActive (character.Locked != 1);
			character.lockedImage.SetActive (character.Locked == 1);

			character.sizeX = i.sizeX;
			character.sizeY = i.sizeY;

			character.useSocialToUnlock = i.useSocialToUnlock;
			character.socialUrl = i.socialUrl;
			// Social-unlock entries show their socialIcon in place of the usual lock image.
			if (i.useSocialToUnlock) {
				character.lockedImage.GetComponent<Image> ().sprite = i.socialIcon;
			}

			// Passing false keeps the prefab's local layout instead of preserving its world
			// position.
			newButton.transform.SetParent (contentPanel, false);
		}

	}

	
}
