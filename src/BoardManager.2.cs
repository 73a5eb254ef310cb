using System;
using Random = UnityEngine.Random;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.UI;

public partial class BoardManager : MonoBehaviour {

	public void SetupScene (int level) {
		// Destroy is deferred to frame end, so the old board still exists while the new one is
		// built.
		if(GameObject.Find("Board") != null) {
		Object.Destroy(GameObject.Find("Board"));
		// The exit and player are cleared only when a board already exists.
		Object.Destroy(GameObject.FindGameObjectWithTag("Exit"));
		Object.Destroy(GameObject.FindGameObjectWithTag("Player"));
	}
		BoardSetup (level);
		InitialiseList ();
		LevelSetup (level);
	}
}
