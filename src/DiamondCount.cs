/*
 * Holds the diamond total in a static field that any script can change. Mirrors the total to
 * PlayerPrefs under Diamonds and to two labels. Instancie looks up the scene object on first use.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiamondCount : MonoBehaviour {
	private static DiamondCount instancie;
	public Text selectCharacterDiamondLabel;
	public Text informationDiamondLabel;

	public static int diamontValue;

	public static DiamondCount Instancie{
		get{
			if(instancie == null){
				instancie = FindObjectOfType<DiamondCount> ();
			}
			return instancie;
		}
	}

	// Use this for initialization
	void Awake () {
		selectCharacterDiamondLabel.GetComponent<Text> ();
		informationDiamondLabel.GetComponent<Text> ();
	}

	// Use this for initialization
	void Start () {

		diamontValue = PlayerPrefs.GetInt ("Diamonds", diamontValue);
		// The "/ 100" matches the price CharacterButton charges to unlock a character.
		selectCharacterDiamondLabel.text = PlayerPrefs.GetInt ("Diamonds").ToString () + " / 100";
		informationDiamondLabel.text = PlayerPrefs.GetInt ("Diamonds").ToString ();

	}

	public void setDiamondUpdate(){

		// Writes but does not save; callers that need the value persisted call PlayerPrefs.Save
		// afterwards, as CharacterButton does.
		PlayerPrefs.SetInt ("Diamonds", diamontValue);
		selectCharacterDiamondLabel.text = PlayerPrefs.GetInt ("Diamonds").ToString () + " / 100";
		informationDiamondLabel.text = PlayerPrefs.GetInt ("Diamonds").ToString ();

	}

}
