using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Spawn : MonoBehaviour
{
	// Singleton
	private static Spawn instancie;

	public float firstTime;
	public float distanceTime;

	public Transform[] spawnPoints;

	public List<GameObject> enemyObjects;

	// Singleton getter
	public static Spawn Instancie
	{
		get
		{ 
			if (instancie == null)
			{ 
				instancie = FindObjectOfType<Spawn>();
			}
			return instancie;
		}
	}

	// Delegate for a method to call
	public delegate void MethodToCall();

	// Spawner method
	public void spawner()
	{
		// Random point selection
		int randomPoint = Random.Range(0, spawnPoints.Length);

		// Enemy selection
		GameObject enemyObject = enemyObjects[Random.Range(0, enemyObjects.Count)];
		// A spawned enemy leaves the pool, so each object spawns at most once; when the list is
		// empty, index 0 throws.
		enemyObjects.Remove(enemyObject);
		 
		// Instantiate 
		enemyObject.SetActive(true);
		// Position and rotation come from the same spawn point.
		enemyObject.transform.position = spawnPoints[randomPoint].position;
		enemyObject.transform.rotation = spawnPoints[randomPoint].rotation;
	}


	public void InitSpawn()
	{
		// InvokeRepeating finds spawner by name, so renaming the method stops spawning without a
		// compile error.
		InvokeRepeating("spawner", firstTime, distanceTime); // Start spawning
	}

	// Method to call back with a range between two floats
	private System.Collections.IEnumerator InvokeRepeatingRange(MethodToCall method, float firstTime, float rangeDistance)
	{
		yield return new WaitForSeconds(firstTime);

		while (true)
		{
			method();

			yield return new WaitForSeconds(rangeDistance);
		}
	}


	public void StopSpawn()
	{
		// Cancel the spawning
		CancelInvoke("spawner");
	}

}
