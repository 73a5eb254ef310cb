using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The GUI of the scene: points, ladders and lives, the pause panel and the ad screen.
/// </summary>
public class GUIManager : MonoBehaviour {

	public static GUIManager Instance;
	public Text PointsText;
	public Text LaddersText;
	public Text LivesText;
	public GameObject PausePanel;
	public GameObject AdScreen;

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// The points must stay a plain integer: the scripts read them back with int.Parse.
	/// </summary>
	public void SetPointsCount (string points) {
		PointsText.text = points;
	}

	public void SetLadderCount (string ladders) {
		LaddersText.text = ladders;
	}

	public void SetLivesCount (int lives) {
		LivesText.text = "Lives " + lives;
	}

	public void SetPause (bool paused) {
		PausePanel.SetActive(paused);
	}

	public void ShowAdScreen (bool show) {
		AdScreen.SetActive(show);
	}
}
