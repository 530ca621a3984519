/*
 * Shows a coloured line of text with the FadeText animation, then destroys its own GameObject half
 * a second later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CountText : MonoBehaviour {


	public Animator animationText;
	public Text text;

	public void CreateText(string Text,Color colorText){
		text.text = Text;
		animationText.Play ("FadeText");
		text.color = colorText;
		StartCoroutine (CreateTextUpdate ());
	}

	IEnumerator CreateTextUpdate(){
		
		yield return new WaitForSeconds (0.5f);
		Destroy (this.gameObject);
	}
	
}
