using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does and drives it through the stand-in's input.</summary>
static class Play
{
	public static GameHost Host;

	public static BoardManager Board { get { return GameManager.instance.GetComponent<BoardManager>(); } }
	public static GameObject PlayerObject { get { return GameObject.FindGameObjectWithTag("Player"); } }
	public static Vector3 PlayerAt { get { return PlayerObject.transform.position; } }
	public static GUIManager Gui { get { return GUIManager.Instance; } }

	/// <summary>
	/// Starts the level and clears its random objects, leaving the walls and the top row, the
	/// player at (playerX, 0) and the exit at (12, 0).
	/// </summary>
	public static void Bare(float playerX = 2f, int level = 1)
	{
		Host = GameHost.Start(level);
		foreach (GameObject go in Engine.SceneObjects)
			if (go.transform.parent != null && go.transform.parent.name == "Board" && !go.name.StartsWith("Wall"))
				Object.Destroy(go);
		Frames(1);
		PlayerObject.transform.position = new Vector3(playerX, 0f, 0f);
		GameObject.FindGameObjectWithTag("Exit").transform.position = new Vector3(12f, 0f, 0f);
	}

	public static GameObject Spawn(GameObject prefab, float x, float y)
	{
		return Object.Instantiate(prefab, new Vector3(x, y, 0f), Quaternion.identity);
	}

	public static void Frames(int count) { Host.Frames(count); }

	/// <summary>Holds a named button for the frames, then lets go for one more.</summary>
	public static void Hold(string button, int frames = 1)
	{
		Input.SetButton(button, true);
		Frames(frames);
		Input.SetButton(button, false);
		Frames(1);
	}

	/// <summary>Holds a keyboard axis; a turn comes every third frame.</summary>
	public static void Axis(string axis, float value, int frames)
	{
		Input.SetAxis(axis, value);
		Frames(frames);
		Input.SetAxis(axis, 0f);
	}

	/// <summary>Runs the frames and gives each object's lowest and highest position on the way.</summary>
	public static (Vector3 low, Vector3 high)[] Track(int frames, params GameObject[] watched)
	{
		(Vector3 low, Vector3 high)[] spans = watched.Select(go => (go.transform.position, go.transform.position)).ToArray();
		for (int frame = 0; frame < frames; frame++)
		{
			Frames(1);
			for (int i = 0; i < watched.Length; i++)
			{
				Vector3 at = watched[i].transform.position;
				spans[i] = (new Vector3(Mathf.Min(spans[i].low.x, at.x), Mathf.Min(spans[i].low.y, at.y), 0f), new Vector3(Mathf.Max(spans[i].high.x, at.x), Mathf.Max(spans[i].high.y, at.y), 0f));
			}
		}
		return spans;
	}

	public static int Count(string prefabName)
	{
		return Engine.SceneObjects.Count(go => go.name.Replace("(Clone)", "") == prefabName);
	}
}
