/*
 * Creates the game and sound manager prefabs when loaded, unless each already has an instance.
 */
using UnityEngine;

public class Loader : MonoBehaviour {


	public GameObject gameManager;
	public GameObject soundManager;

	// Use this for initialization
	void Awake () {
		if (GameManager.instance == null) {
			Instantiate (gameManager);
		}
		if (SoundManager.instance == null) {
			Instantiate (soundManager);
		}
	}
}
