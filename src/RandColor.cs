/*
 * Tints this object's sprite with a color picked at random from backgroundColors, at start and on
 * each ChangeColor call.
 */
using UnityEngine;

public class RandColor : MonoBehaviour {

	private static RandColor instancie;
	public Color[] backgroundColors;

	public static RandColor Instancie
	{
		get { 
			if (instancie == null) {
				instancie = FindObjectOfType<RandColor> ();
			}
			return instancie;
		}
	}

	void Start(){
		ChangeColor ();
	}

	public void ChangeColor(){
		GetComponent<SpriteRenderer> ().color = backgroundColors [Random.Range (0, backgroundColors.Length)];
	}
}
