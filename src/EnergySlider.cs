/*
 * Drains the player's energy during gameplay and shows it on a slider. Turns the fog on when
 * energy runs out and off once it recovers.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergySlider : MonoBehaviour {

	public Slider sliderEnergy;
	public Image fillImage;
	public Color fullEnergyColor;
	public Color zeroEnergyColor;

	static public bool rebajarEnergia;

	static public float startEnergyPlayer = 100.0f;
	static public float currentEnergyPlayer;

	//call scripts
	Niebla niebla;

	//sound
	public AudioSource audioController;
	public AudioClip nieblaAlarm;
	bool audioActive = true;

	// Use this for initialization
	void Awake () {
		niebla = FindObjectOfType(typeof(Niebla)) as Niebla;
		sliderEnergy.GetComponent<Slider>();
	}
	
	void OnEnable(){
		currentEnergyPlayer = startEnergyPlayer;

	}

	// Update is called once per frame
	void Update () {

		if (GameController.gameState == GameStates.GAMEPLAY) {

			sliderEnergy.value = currentEnergyPlayer;
		
			if (rebajarEnergia) {
				// Drains 7 units per second, so a full 100 lasts about 14.3 s.
				currentEnergyPlayer -= Time.deltaTime * 7;
			}

		
			// audioActive limits the alarm and fog start to once per empty spell. It is reset only
			// when energy climbs back to 50 or RestoreEnergy runs.
			if (currentEnergyPlayer <= 0 && rebajarEnergia && audioActive == true) {
				currentEnergyPlayer = 0;
				Niebla.iniciarNeblina = true;
				audioController.PlayOneShot(nieblaAlarm);
				audioActive = false;
			}else if(Niebla.iniciarNeblina == true && currentEnergyPlayer >= 50.0f){
				Niebla.iniciarNeblina = false;
				niebla.RestoreNiebla ();
				audioActive = true;
				audioController.Stop();
			}

			if (currentEnergyPlayer >= 100) {
				currentEnergyPlayer = 100;
			}

		}

	}

	//Restore
	public void RestoreEnergy(){
		currentEnergyPlayer = startEnergyPlayer;
		niebla.RestoreNiebla ();
		audioActive = true;
	}
}
