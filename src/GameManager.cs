using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps the game's state across scene loads: the level, points, lives and whose turn it is. It
/// builds each level through the BoardManager beside it.
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager instance = null;
	public int level = 1;
	public int playerPoints = 0;
	public int playerLives = 3;
	public GameObject explosion;
	public float explosionTime = .5f;
	public float restartLevelDelay = 1f;
	[HideInInspector]
	public bool playersTurn = true;
	[HideInInspector]
	public bool failed;
	[HideInInspector]
	public bool justRewarded;
	[HideInInspector]
	public int savedLives;

	private BoardManager boardScript;
	private bool dying;

	void Awake () {
		// Only one GameManager may exist; it lasts across scene loads.
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
		DontDestroyOnLoad(gameObject);
		boardScript = GetComponent<BoardManager>();
	}

	void Start () {
		// Subscribed here, after the first scene has loaded, so only later loads count.
		SceneManager.sceneLoaded += OnSceneLoaded;
		InitGame();
	}

	/// <summary>
	/// Each load of the scene "Main" sets the level up: the next one when the exit was reached,
	/// the same one again after a failed attempt.
	/// </summary>
	void OnSceneLoaded (Scene scene, LoadSceneMode mode) {
		if (scene.name == "Main") {
			if (!failed)
				level++;
			InitGame();
		}
	}

	/// <summary>
	/// Starts the level with the player's turn and the GUI showing lives, points and no ladders.
	/// </summary>
	void InitGame () {
		dying = false;
		playersTurn = true;
		GUIManager.Instance.SetLivesCount(playerLives);
		GUIManager.Instance.SetPointsCount(playerPoints.ToString());
		GUIManager.Instance.SetLadderCount("Ladders 0");
		boardScript.SetupScene(level);
	}

	void Update () {
		// A finished ad gave the lives back; the level starts again.
		if (justRewarded) {
			justRewarded = false;
			InitGame();
		}
	}

	/// <summary>
	/// Shows an explosion at the object's position for a short while.
	/// </summary>
	public void PlayExplosion (GameObject obj) {
		GameObject instance = Instantiate(explosion, obj.transform.position, Quaternion.identity);
		Destroy(instance, explosionTime);
	}

	/// <summary>
	/// The nearest other active object with the same tag, or null.
	/// </summary>
	public GameObject FindClosestObject (GameObject obj) {
		GameObject closest = null;
		float distance = Mathf.Infinity;
		foreach (GameObject other in GameObject.FindGameObjectsWithTag(obj.tag)) {
			float otherDistance = Vector3.Distance(other.transform.position, obj.transform.position);
			if (other != obj && otherDistance < distance) {
				closest = other;
				distance = otherDistance;
			}
		}
		return closest;
	}

	/// <summary>
	/// Costs a life and marks the attempt failed. With lives left the scene is loaded again after
	/// a short delay; with none the ad screen offers more. The player's triggers may report one
	/// death more than once in a frame, so it counts once until the level is set up again.
	/// </summary>
	public void GameOver () {
		if (dying)
			return;
		dying = true;
		failed = true;
		playerLives--;
		GUIManager.Instance.SetLivesCount(playerLives);
		if (playerLives > 0) {
			Invoke("Restart", restartLevelDelay);
		} else {
			GUIManager.Instance.ShowAdScreen(true);
		}
	}

	/// <summary>
	/// Loads the scene "Main" again for another attempt at the level.
	/// </summary>
	void Restart () {
		SceneManager.LoadScene("Main");
	}
}
