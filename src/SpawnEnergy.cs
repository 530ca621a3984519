/*
 * Activates pooled energy objects on a timer. InitSpawn calls spawnerEnergy after time seconds and
 * then every repeatRate seconds, until StopSpawn cancels it.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnEnergy : MonoBehaviour {

	private static SpawnEnergy instancie;

	public float time;
	public float repeatRate;

	public List<GameObject> energyObject;


	public static SpawnEnergy Instancie
	{
		get { 
			if (instancie == null) {
				instancie = FindObjectOfType<SpawnEnergy> ();
			}
			return instancie;
		}
	}
	// spawner
	void spawnerEnergy(){
		// select object
		GameObject gameEnergy = energyObject[0];
		// The first entry is removed after it is taken, so the next call uses the following object
		// in the list.
		energyObject.Remove (gameEnergy);

		// Instantiate
		gameEnergy.SetActive (true);
		gameEnergy.transform.position = new Vector3(4.0f, 0.0f);
	}

	public void InitSpawn(){
		InvokeRepeating("spawnerEnergy", time, repeatRate);
	}

	public void StopSpawn(){
		CancelInvoke ("spawnerEnergy");
	}
}
