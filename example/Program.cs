// Starts the game on the stand-in engine: typed commands in, the board as text out.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Reads one command per line from standard input; each command runs its frames and the board is
/// printed again.
/// </summary>
static class Program
{
	/// <summary>
	/// The commands that press the named button; any other word outside the left, right, up, down,
	/// touch, wait and ad cases is rejected.
	/// </summary>
	private static readonly string[] Buttons = { "ArrowLeft", "ArrowRight", "ArrowUp", "ArrowDown", "FireButton", "LadderButton", "PauseButton", "PauseSplash", "ResetButton" };

	/// <summary>One character a kind of object, by prefab name; the first listed shows in a shared cell.</summary>
	private static readonly string[,] Legend = {
		{ "@", "Player" }, { "X", "Explosion" }, { "-", "Bullet" }, { "+", "Points" },
		{ "g", "GreenFire" }, { "j", "Jellyfish" }, { "w", "Worm" }, { "l", "Log" }, { "v", "Bird" }, { "k", "Crab" },
		{ "*", "Gem" }, { "b", "LadderBag" }, { "E", "Exit" }, { "^", "Spike" }, { "T", "Teleporter" }, { "H", "Ladder" },
		{ "~", "Cloud" }, { "m", "MovableBlock" }, { "_", "Floor" }, { "%", "InnerBlock" }, { "#", "Wall" },
	};

	static void Main(string[] args)
	{
		int level = 1, seed = 0, width = 1080, height = 1920;
		// Arguments are read in pairs, so a last flag with no value is ignored, and an unknown
		// flag is skipped along with its value.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--level")
				level = int.Parse(args[i + 1]);
			else if (args[i] == "--seed")
				seed = int.Parse(args[i + 1]);
			else if (args[i] == "--screen")
			{
				// "--screen 720x1280" gives width 720 and height 1280.
				width = int.Parse(args[i + 1].Split('x')[0]);
				height = int.Parse(args[i + 1].Split('x')[1]);
			}
		}
		// Start has already run two frames, so the first print shows the level after setup.
		GameHost host = GameHost.Start(level, seed, width, height);
		Console.Write("Legend:");
		for (int i = 0; i < Legend.GetLength(0); i++)
			Console.Write(" " + Legend[i, 0] + " " + Legend[i, 1]);
		Console.WriteLine(" (O open exit, = solid floor)");
		Print();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
				continue;
			// Blank lines were skipped above, so words[0] always exists; repeated spaces give no
			// empty words.
			if (!Run(host, line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
			{
				Console.WriteLine("cannot read: " + line);
				continue;
			}
			Console.WriteLine("> " + line.Trim());
			Print();
		}
	}

	/// <summary>Runs one command for its frames; false when the line cannot be read.</summary>
	private static bool Run(GameHost host, string[] words)
	{
		string command = words[0];
		// The count of frames, where given, ends the line: after the command, or after touch's X and Y.
		int counted = command == "touch" ? 3 : 1;
		int frames = 1;
		// "left 5": counted 1, 2 words, 5 frames. "touch 1.5 2": 3 words, 1 frame. "left 0" and
		// "touch 1" are rejected.
		if (words.Length < counted || words.Length > counted + 1 || (words.Length == counted + 1 && !(int.TryParse(words[counted], out frames) && frames > 0)))
			return false;
		switch (command)
		{
			case "left": case "right": case "up": case "down":
				string axis = command == "left" || command == "right" ? "Horizontal" : "Vertical";
				// Left and down push the axis to -1, right and up to +1; the axis goes back to 0
				// afterwards so the move is not still held on the next command.
				Input.SetAxis(axis, command == "left" || command == "down" ? -1f : 1f);
				host.Frames(frames);
				Input.SetAxis(axis, 0f);
				return true;
			case "touch":
				// The invariant culture reads "1.5" the same whatever the machine's locale.
				if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
					|| !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
					return false;
				Input.SetTouches(new Vector2(x, y));
				host.Frames(frames);
				Input.SetTouches();
				return true;
			case "wait":
				host.Frames(frames);
				return true;
			case "ad":
				if (words.Length > 1)
					return false;
				// The click happens only while the ad screen shows and the button is interactable;
				// a frame runs either way.
				if (host.adButton.gameObject.activeInHierarchy && host.adButton.interactable)
					host.adButton.onClick.Invoke();
				host.Frames(1);
				return true;
		}
		if (Array.IndexOf(Buttons, command) < 0)
			return false;
		// Held for its frames, then let go in one more frame, so both edges are seen.
		Input.SetButton(command, true);
		host.Frames(frames);
		Input.SetButton(command, false);
		host.Frames(1);
		return true;
	}

	/// <summary>The board from x -1 to 14 and y 14 down to -1, then the status line.</summary>
	private static void Print()
	{
		char[,] cells = new char[16, 16];
		int[,] ranks = new int[16, 16];
		Sprite openExit = Resources.LoadAll<Sprite>("Exit")[1];
		foreach (GameObject go in Engine.SceneObjects)
		{
			// Only clones are drawn: other objects start at the legend's end and are skipped. The
			// first legend name the clone's name starts with wins, so "WallTop(Clone)" shows as
			// '#'.
			int rank = go.name.EndsWith("(Clone)") ? 0 : Legend.GetLength(0);
			while (rank < Legend.GetLength(0) && !go.name.StartsWith(Legend[rank, 1]))
				rank++;
			// Positions round to the nearest cell: x -1 gives column 0 and x 14 column 15; y 3.4
			// gives row 14 - 3 = 11.
			int column = (int)Math.Floor(go.transform.position.x + .5f) + 1;
			int row = 14 - (int)Math.Floor(go.transform.position.y + .5f);
			// An earlier legend entry replaces a later one in a shared cell; on equal rank the
			// first object drawn stays.
			if (rank == Legend.GetLength(0) || column < 0 || column > 15 || row < 0 || row > 15 || (cells[row, column] != 0 && ranks[row, column] <= rank))
				continue;
			char shown = Legend[rank, 0][0];
			// The second sprite loaded from "Exit" counts as the open exit.
			if (shown == 'E' && go.GetComponent<SpriteRenderer>().sprite == openExit)
				shown = 'O';
			if (shown == '_' && go.layer == LayerMask.NameToLayer("BlockingLayer"))
				shown = '=';
			cells[row, column] = shown;
			ranks[row, column] = rank;
		}
		for (int row = 0; row < 16; row++)
		{
			char[] text = new char[16];
			for (int column = 0; column < 16; column++)
				text[column] = cells[row, column] == 0 ? '.' : cells[row, column];
			Console.WriteLine(new string(text));
		}
		GUIManager gui = GUIManager.Instance;
		// The effects source's last clip, or "-" when nothing has played yet.
		AudioClip sound = SoundManager.instance.efxSource.lastPlayed;
		Console.WriteLine("Level " + GameManager.instance.level + "  Points " + gui.PointsText.text + "  " + gui.LaddersText.text + "  " + gui.LivesText.text
			+ (gui.PausePanel.activeSelf ? "  PAUSED" : "") + (gui.AdScreen.activeSelf ? "  AD SCREEN" : "")
			+ "  Camera " + Camera.main.orthographicSize.ToString("0.0", CultureInfo.InvariantCulture) + "  Sound " + (sound == null ? "-" : sound.name));
	}
}
