/*
 * Activates pooled diamonds on a timer. InitSpawn calls spawnerDiamond after time seconds and then
 * every repeatRate seconds, until StopSpawn cancels it.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnDiamond : MonoBehaviour {

	private static SpawnDiamond instancie;

	public float time;
	public float repeatRate;

	public List<GameObject> diamondObject;


	public static SpawnDiamond Instancie
	{
		get { 
			if (instancie == null) {
				instancie = FindObjectOfType<SpawnDiamond> ();
			}
			return instancie;
		}
	}
	// spawner
	void spawnerDiamond(){
		// select object
		GameObject gameDiamond = diamondObject[0];
		// The first entry is removed after it is taken, so the next call uses the following object
		// in the list.
		diamondObject.Remove (gameDiamond);

		// Instantiate
		gameDiamond.SetActive (true);
		gameDiamond.transform.position = new Vector3(4.0f, 0.0f);
	}

	public void InitSpawn(){
		InvokeRepeating("spawnerDiamond", time, repeatRate);
	}

	public void StopSpawn(){
		CancelInvoke ("spawnerDiamond");
	}
}
