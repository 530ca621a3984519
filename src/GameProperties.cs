/*
 * Holds a speed value behind a plain get/set property, reached through a scene instance that is
 * looked up lazily.
 */
using UnityEngine;

public class GameProperties : MonoBehaviour {

	private static GameProperties instancie;

	private float speed ;

	public static GameProperties Instancie
	{
		get { 
			if (instancie == null) {
				instancie = FindObjectOfType<GameProperties> ();
			}
			return instancie;
		}
	}

	public float Speed {
		get {
			return this.speed;
		}
		set {
			speed = value;
		}
	}

	void Update(){
		
	}


}
