/*
 * Drives the whole game through xUnit facts: each test first builds a game with GameHost.Start,
 * Bare or the program's entry point, feeds input through Axis, Hold, touches or typed console
 * lines, advances Frames, then asserts on scene objects, GUI text and GameManager fields. The
 * helpers and shared state come in through the static import of Play, and several tests assign its
 * Host before reading Gui or GameManager.instance. Checks such as creature == null go through
 * UnityEngine.Object equality, where a destroyed object compares equal to null.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using static Play;

/// <summary>Each part of play, through the game as the example joins it.</summary>
public class GameplayTests
{
	/// <summary>
	/// The level-one board is expected to hold 44 walls of style Wall0 and 16 of WallTop, and the
	/// GUI to start at 0 points, 0 ladders and 3 lives.
	/// </summary>
	[Fact]
	public void Start_BuildsOneOfEachManager_AndTheLevelOneBoard()
	{
		Host = GameHost.Start();
		Assert.Single(Engine.SceneObjects, go => go.GetComponent<GameManager>() != null);
		Assert.Single(Engine.SceneObjects, go => go.GetComponent<SoundManager>() != null);
		Assert.Equal(44, Count("Wall0"));
		Assert.Equal(16, Count("WallTop"));
		// Every object whose name starts with Wall, WallTop included, must be a child of Board;
		// one with no parent would throw here and fail the test.
		Assert.All(Engine.SceneObjects.Where(go => go.name.StartsWith("Wall")), go => Assert.Equal("Board", go.transform.parent.name));
		Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Exit"));
		Assert.Equal("0", Gui.PointsText.text);
		Assert.Equal("Ladders 0", Gui.LaddersText.text);
		Assert.Equal("Lives 3", Gui.LivesText.text);
	}

	[Fact]
	public void Example_OnTypedInput_PlaysLevelOneThroughToLevelTwo_AndSkipsAnUnreadableLine()
	{
		// Twenty-five lines in all; the first, jump, is the one expected to be rejected.
		string[] lines = { "jump", "right 18", "LadderButton", "wait 10", "ArrowUp 54", "left 3", "FireButton", "left 3",
			"wait 60", "left 48", "LadderButton", "ArrowUp 12", "left 6", "wait 20", "left 6", "right 6",
			"LadderButton", "wait 12", "ArrowUp 66", "right 6", "wait 60", "right 6", "wait 20", "right 36", "wait 25" };
		StringWriter output = new StringWriter();
		TextReader input = Console.In;
		TextWriter screen = Console.Out;
		// Both console streams are swapped for the run and put back in the finally block, so a
		// throwing entry point cannot leave later tests reading or writing these strings.
		Console.SetIn(new StringReader(string.Join("\n", lines)));
		Console.SetOut(output);
		try
		{
			// The argument array holds one empty string array, matching a Main that takes args.
			typeof(GameHost).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
		}
		finally
		{
			Console.SetIn(input);
			Console.SetOut(screen);
		}
		string[] printed = output.ToString().Split('\n');
		Assert.Contains("cannot read: jump", printed);
		// One line starting with Level is expected per input line, 25 in all, the unreadable one
		// included.
		Assert.Equal(lines.Length, printed.Count(line => line.StartsWith("Level ")));
		// Split leaves an empty string after the final newline, so the last status line is the
		// second-to-last element; level one is expected to end with 30 points and 3 lives.
		Assert.StartsWith("Level 2  Points 30  Ladders 0  Lives 3", printed[printed.Length - 2]);
	}

	[Fact]
	public void WallBands_UseTheirStyle_AndAboveThirtyOnlyTheTopRow()
	{
		// Levels 7 to 9 share the Wall2 style and level 30 uses Wall10, each with 44 walls.
		foreach (int level in new[] { 7, 8, 9 })
		{
			Host = GameHost.Start(level);
			Assert.Equal(44, Count("Wall2"));
		}
		Host = GameHost.Start(30);
		Assert.Equal(44, Count("Wall10"));
		Host = GameHost.Start(31);
		// From level 31 only the 16 WallTop pieces remain, counted here as names starting with
		// Wall but not WallTop.
		Assert.Equal(0, Engine.SceneObjects.Count(go => go.name.StartsWith("Wall") && !go.name.StartsWith("WallTop")));
		Assert.Equal(16, Count("WallTop"));
	}

	[Fact]
	public void Walking_ByAxisButtonAndTouch_StepsHalfAUnitATurn_AndStopsAtAWall()
	{
		Bare(2f);
		// Three frames of axis input must leave the player at 2.5; six frames of ArrowLeft then
		// take it one unit back to 1.5 and mirror it through a negative x scale.
		Axis("Horizontal", 1f, 3);
		Assert.Equal(new Vector3(2.5f, 0f, 0f), PlayerAt);
		Assert.True(Player.facingRight);
		Hold("ArrowLeft", 6);
		Assert.Equal(1.5f, PlayerAt.x);
		Assert.False(Player.facingRight);
		Assert.True(PlayerObject.transform.localScale.x < 0f);
		// The ArrowRight object in the upright camera's view, in screen pixels.
		Input.SetTouches(new Vector2(371f, 285f));
		// Three frames with that touch bring x back to 2 facing right; the touch is lifted before
		// the next input.
		Frames(3);
		Input.SetTouches();
		Assert.Equal(2f, PlayerAt.x);
		Assert.True(Player.facingRight);
		// At the rate above, 30 frames would move 5 units, from 2 to -3, so x ending at exactly 0
		// shows the wall stops the player.
		Axis("Horizontal", -1f, 30);
		Assert.Equal(0f, PlayerAt.x);
	}

	[Fact]
	public void Falling_StopsOnABlock_ButNotWhileOnALadder()
	{
		Bare(2f);
		// With a block at y 2, the player dropped from y 8 must rest at y 3, one unit above it,
		// after 40 frames.
		Spawn(Board.innerBlock, 5f, 2f);
		PlayerObject.transform.position = new Vector3(5f, 8f, 0f);
		Frames(40);
		Assert.Equal(new Vector3(5f, 3f, 0f), PlayerAt);
		Spawn(PlayerObject.GetComponent<Player>().LadderPrefab.gameObject, 9f, 0f);
		Frames(15);
		// Placed at y 6 in the column of the ladder spawned at x 9, the player must still be at y
		// 6 after 20 frames.
		PlayerObject.transform.position = new Vector3(9f, 6f, 0f);
		Frames(20);
		Assert.Equal(new Vector3(9f, 6f, 0f), PlayerAt);
	}

	[Fact]
	public void Ladders_BagCountsOne_ButtonPlacesALadderThatGrows_AndThePlayerClimbsIt()
	{
		Bare(2f);
		Spawn(Board.ladderBag, 3f, 0f);
		Spawn(Board.innerBlock, 3f, 5f);
		// Six frames of walking right take the player one unit onto the bag at x 3, which is then
		// counted and removed.
		Axis("Horizontal", 1f, 6);
		Assert.Equal("Ladders 1", Gui.LaddersText.text);
		Assert.Equal(0, Count("LadderBag"));
		Hold("LadderButton");
		Assert.Equal("Ladders 0", Gui.LaddersText.text);
		Frames(10);
		// Ladder( matches only placed ladder pieces such as Ladder(Clone), not LadderBag; five
		// pieces at y 0 to 4 show the ladder grew up to the block at y 5 and stopped below it.
		Assert.Equal(new[] { 0f, 1f, 2f, 3f, 4f }, Engine.SceneObjects.Where(go => go.name.StartsWith("Ladder(")).Select(go => go.transform.position.y).OrderBy(y => y));
		// Climbing ends at y 4, the top piece under the block; twelve frames down then leave the
		// player at y 2.
		Hold("ArrowUp", 30);
		Assert.Equal(new Vector3(3f, 4f, 0f), PlayerAt);
		Hold("ArrowDown", 12);
		Assert.Equal(2f, PlayerAt.y);
	}

	[Fact]
	public void Shooting_FliesTheFacingWay_AndKillsCreaturesForPointsAndAnExplosion()
	{
		Bare(8f);
		// Three frames of walking left turn the player, so the bullet starts below x 7.5 and must
		// compare equal to null within 20 frames.
		Axis("Horizontal", -1f, 3);
		Hold("FireButton");
		GameObject bullet = GameObject.FindGameObjectWithTag("Bullet");
		Assert.True(bullet.transform.position.x < 7.5f);
		Frames(20);
		Assert.True(bullet == null);
		PlayerObject.transform.position = new Vector3(2f, 0f, 0f);
		Axis("Horizontal", 1f, 3);
		int points = 0;
		// Each creature, spawned at x 6 under a block at y 1, takes the listed number of shots,
		// one for green fire and two for jellyfish and worm; each kill adds 10 points.
		foreach ((GameObject prefab, int shots) in new[] { (Board.greenFire, 1), (Board.jellyfish, 2), (Board.worm, 2) })
		{
			GameObject block = Spawn(Board.innerBlock, 6f, 1f);
			GameObject creature = Spawn(prefab, 6f, 0f);
			for (int shot = 0; shot < shots; shot++)
			{
				Assert.True(creature != null);
				Hold("FireButton");
				Frames(12);
			}
			Assert.True(creature == null);
			points += 10;
			Assert.Equal(points.ToString(), Gui.PointsText.text);
			Assert.Equal(points, GameManager.instance.playerPoints);
			// Exactly one explosion may exist, so the previous kill's explosion must be gone
			// within the 12 frames run at the end of the last pass.
			Assert.Single(GameObject.FindGameObjectsWithTag("Explosion"));
			Object.Destroy(block);
			Frames(12);
		}
	}

	[Fact]
	public void Gem_GivesTenPointsAPopupAndItsSound_AndTheLastOneOpensTheExit()
	{
		Bare(2f);
		Spawn(Board.gem, 3f, 0f);
		Frames(2);
		SpriteRenderer door = GameObject.FindGameObjectWithTag("Exit").GetComponent<SpriteRenderer>();
		// While a gem is left the exit shows exit_0; once the last one is taken it must show
		// exit_1.
		Assert.Equal("exit_0", door.sprite.name);
		Axis("Horizontal", 1f, 6);
		Assert.Equal("10", Gui.PointsText.text);
		Assert.Equal(0, Count("Gem"));
		Assert.Equal("gem", SoundManager.instance.efxSource.lastPlayed.name);
		// The popup Points(Clone) must rise after one frame and be destroyed within ten more.
		GameObject popup = Engine.SceneObjects.Single(go => go.name == "Points(Clone)");
		float startY = popup.transform.position.y;
		Frames(1);
		Assert.True(popup.transform.position.y > startY);
		Frames(10);
		Assert.True(popup == null);
		Assert.Equal("exit_1", door.sprite.name);
	}

	[Fact]
	public void Exit_WhenOpen_BuildsTheNextLevelKeepingThePoints_WhenClosedDoesNothing()
	{
		Bare(10f);
		GameObject gem = Spawn(Board.gem, 5f, 6f);
		// The gem at (5, 6) stays out of reach, so after walking to (12, 0) and waiting 30 frames
		// the level is still 1.
		Axis("Horizontal", 1f, 12);
		Frames(30);
		Assert.Equal(new Vector3(12f, 0f, 0f), PlayerAt);
		Assert.Equal(1, GameManager.instance.level);
		Object.Destroy(gem);
		// With the only gem now at x 11, six frames left collect it and six frames right return to
		// x 12, where level 2 is expected to start with the 10 points kept.
		Spawn(Board.gem, 11f, 0f);
		Axis("Horizontal", -1f, 6);
		Axis("Horizontal", 1f, 6);
		Frames(30);
		Assert.Equal(2, GameManager.instance.level);
		Assert.Equal("10", Gui.PointsText.text);
		// The new level must not double the managers or the player, and level 2 still uses the
		// Wall0 style.
		Assert.Single(Engine.SceneObjects, go => go.GetComponent<GameManager>() != null);
		Assert.Single(Engine.SceneObjects, go => go.GetComponent<SoundManager>() != null);
		Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
		Assert.Equal(44, Count("Wall0"));
	}

	[Fact]
	public void Death_ByACreatureASpikeOrAnExplosion_CostsALife_AndLoadsTheSameLevelAfresh()
	{
		Bare(2f);
		string[] lives = { "Lives 2", "Lives 1" };
		GameObject[] killers = { Board.bird, Board.spike };
		// Each pass kills the player with a bird, then a spike, one unit to its right; the ladder
		// spawned at x 9 must be gone from the reloaded level.
		for (int i = 0; i < 2; i++)
		{
			// PlayerObject is read again each pass, because the previous player was destroyed and
			// replaced.
			GameObject player = PlayerObject;
			player.transform.position = new Vector3(2f, 0f, 0f);
			GameObject killer = Spawn(killers[i], 3f, 0f);
			Spawn(player.GetComponent<Player>().LadderPrefab.gameObject, 9f, 0f);
			Axis("Horizontal", 1f, 6);
			Assert.True(player == null);
			Object.Destroy(killer);
			Assert.Equal(lives[i], Gui.LivesText.text);
			Frames(25);
			Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
			Assert.Equal(0f, PlayerAt.y);
			Assert.Single(GameObject.FindGameObjectsWithTag("Exit"));
			Assert.Equal(44, Count("Wall0"));
			Assert.Equal(0, Count("Ladder"));
			Assert.Equal(1, GameManager.instance.level);
		}
		// A death with no lives to spare gives lives 0, failed set and the ad screen shown, and no
		// player is rebuilt 25 frames later.
		GameManager.instance.PlayExplosion(PlayerObject);
		Frames(2);
		Assert.Equal("Lives 0", Gui.LivesText.text);
		Assert.True(GameManager.instance.failed);
		Assert.True(Gui.AdScreen.activeSelf);
		Frames(25);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Player"));
	}

	[Fact]
	public void ResetButton_WhilePaused_CostsALife_AndLoadsTheLevelAgainUnpaused()
	{
		Bare(2f);
		GameObject player = PlayerObject;
		// Reset while paused costs a life, 3 to 2, and the reloaded level must have its pause
		// panel hidden.
		Hold("PauseButton");
		Hold("ResetButton");
		Assert.True(player == null);
		Assert.Equal("Lives 2", Gui.LivesText.text);
		Frames(25);
		Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
		Assert.False(Gui.PausePanel.activeSelf);
	}

	[Fact]
	public void Pause_StopsTime_AndPauseButtonOrSplashResumes()
	{
		Bare(2f);
		// PauseButton and PauseSplash must each resume from the same paused state, restoring
		// timeScale 1 and hiding the panel.
		foreach (string resume in new[] { "PauseButton", "PauseSplash" })
		{
			Hold("PauseButton");
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Gui.PausePanel.activeSelf);
			Hold(resume);
			Assert.Equal(1f, Time.timeScale);
			Assert.False(Gui.PausePanel.activeSelf);
		}
	}

	[Fact]
	public void Teleporters_MoveThePlayerAndACreatureToThePartnerPad_BothWaysInACorridor_AndCloseAfterHalfASecond()
	{
		Bare(2f);
		// The test pairs pads in spawn order: this pair sends the player from x 4 to x 9, later
		// ones pair (2, 6) with (10, 8) and (3, 3) with (7, 3), and the seventh pad has no
		// partner.
		GameObject padA = Spawn(Board.teleporter, 4f, 0f);
		GameObject padB = Spawn(Board.teleporter, 9f, 0f);
		Axis("Horizontal", 1f, 11);
		Assert.Equal(new Vector3(9f, 0f, 0f), PlayerAt);
		// The pad just used shows teleporter_1; 20 frames later the player has not been sent back
		// and the arrival pad shows teleporter_0.
		Assert.Equal("teleporter_1", padA.GetComponent<SpriteRenderer>().sprite.name);
		Frames(20);
		Assert.Equal(new Vector3(9f, 0f, 0f), PlayerAt);
		Assert.Equal("teleporter_0", padB.GetComponent<SpriteRenderer>().sprite.name);
		PlayerObject.transform.position = new Vector3(7f, 0f, 0f);
		GameObject pad = Spawn(Board.teleporter, 2f, 6f);
		Spawn(Board.teleporter, 10f, 8f);
		// A bird off the pad's centre stays; the worm after it is not measured by the bird's distance.
		GameObject bird = Spawn(Board.bird, 2.2f, 6f);
		Frames(2);
		Assert.Equal(new Vector3(2.2f, 6f, 0f), bird.transform.position);
		Object.Destroy(bird);
		Frames(1);
		GameObject worm = Spawn(Board.worm, 2f, 6f);
		Frames(3);
		// The worm reaches the partner pad within 3 frames, cannot teleport again at once, and can
		// 8 frames later.
		Assert.Equal(new Vector3(10f, 8f, 0f), worm.transform.position);
		Assert.False(worm.GetComponent<Enemy>().canTeleport);
		Frames(8);
		Assert.True(worm.GetComponent<Enemy>().canTeleport);
		Assert.Equal("teleporter_0", pad.GetComponent<SpriteRenderer>().sprite.name);
		// Two pads walled in on both sides: an arrow press sends the player across from either one.
		Spawn(Board.teleporter, 3f, 3f);
		Spawn(Board.teleporter, 7f, 3f);
		// Blocks at y 2 under x 3 and 7 hold up the pads, and blocks at y 3 on x 2, 4, 6 and 8
		// wall each pad in.
		foreach (float x in new[] { 2f, 3f, 4f, 6f, 7f, 8f })
			Spawn(Board.innerBlock, x, x == 3f || x == 7f ? 2f : 3f);
		PlayerObject.transform.position = new Vector3(3f, 3f, 0f);
		Frames(3);
		// Standing on the pad at x 3 sends the player to x 7; one ArrowLeft or ArrowRight press
		// then sends it across each way.
		Assert.Equal(new Vector3(7f, 3f, 0f), PlayerAt);
		Hold("ArrowLeft");
		Assert.Equal(new Vector3(3f, 3f, 0f), PlayerAt);
		Hold("ArrowRight");
		Assert.Equal(new Vector3(7f, 3f, 0f), PlayerAt);
		// An unpaired last pad sends nothing anywhere and raises no error.
		Spawn(Board.teleporter, 5f, 0f);
		StringWriter errors = new StringWriter();
		TextWriter log = Console.Error;
		// Standard error is captured, and restored in finally, to show that standing on the
		// unpaired pad writes nothing there.
		Console.SetError(errors);
		try
		{
			PlayerObject.transform.position = new Vector3(5f, 0f, 0f);
			Frames(3);
		}
		finally
		{
			Console.SetError(log);
		}
		Assert.Equal(new Vector3(5f, 0f, 0f), PlayerAt);
		Assert.Equal("", errors.ToString());
	}

	[Fact]
	public void GreenFire_TurnsAlongTheWalls()
	{
		Bare(2f);
		Spawn(Board.innerBlock, 2f, 5f);
		PlayerObject.transform.position = new Vector3(2f, 6f, 0f);
		GameObject fire = Spawn(Board.greenFire, 12f, 0f);
		(Vector3 low, Vector3 high) span = Track(160, fire)[0];
		// Over 160 frames the fire's x must span from about 0 to about 13, and a final y above 1
		// shows it has turned up a wall.
		Assert.InRange(span.high.x, 12.8f, 13.1f);
		Assert.InRange(span.low.x, -0.2f, 0.2f);
		Assert.True(fire.transform.position.y > 1f);
	}

	[Fact]
	public void JellyfishAndWorm_TurnAtBlocks()
	{
		Bare(2f);
		Spawn(Board.innerBlock, 6f, 3f);
		Spawn(Board.innerBlock, 9f, 3f);
		foreach ((Vector3 low, Vector3 high) in Track(60, Spawn(Board.jellyfish, 6f, 0f), Spawn(Board.worm, 9f, 0f)))
		{
			// A block at y 3 over each creature must turn it back with its highest y between 1.9
			// and 2.3 and its lowest near 0.
			Assert.InRange(high.y, 1.9f, 2.3f);
			Assert.InRange(low.y, -0.3f, 0.1f);
		}
	}

	[Fact]
	public void Log_TurnsAtAWall_StopsWhenWedged_FallsWithNothingUnder_AndAnExplosionDestroysIt()
	{
		Bare(2f);
		// The log at x 12 must turn at the wall, giving a negative x scale within 20 frames and an
		// x below 12.5 ten frames later.
		GameObject rolling = Spawn(Board.log, 12f, 0f);
		Spawn(Board.innerBlock, 5f, 6f);
		Spawn(Board.innerBlock, 7f, 6f);
		Spawn(Board.innerBlock, 6f, 5f);
		// The log at (6, 6) sits on the block at (6, 5) between blocks at x 5 and 7, so it is
		// expected to stop with speed 0 and its animator off.
		GameObject wedged = Spawn(Board.log, 6f, 6f);
		// The log at (10, 9) has nothing under it and must drop below y 8.
		GameObject falling = Spawn(Board.log, 10f, 9f);
		Frames(20);
		Assert.True(rolling.transform.localScale.x < 0f);
		Assert.Equal(0f, wedged.GetComponent<Logs>().moveSpeed);
		Assert.False(wedged.GetComponent<Animator>().enabled);
		Assert.Equal(6f, wedged.transform.position.x);
		Assert.True(falling.transform.position.y < 8f);
		Frames(10);
		Assert.True(rolling.transform.position.x < 12.5f);
		GameManager.instance.PlayExplosion(wedged);
		Frames(2);
		Assert.True(wedged == null);
	}

	[Fact]
	public void FloorTile_BecomesSolid_OnceThePlayerHasFallenThroughIt()
	{
		Bare(2f);
		GameObject floor = Spawn(Board.floorTile, 5f, 3f);
		PlayerObject.transform.position = new Vector3(5f, 6f, 0f);
		Frames(40);
		// The first drop from y 6 passes through the tile at y 3 to the floor at 0; after that the
		// tile is on BlockingLayer and the second drop stops at y 4, on top of it.
		Assert.Equal(new Vector3(5f, 0f, 0f), PlayerAt);
		// NameToLayer gives the same number for a name on every call, so this check holds whatever
		// layer the name was given.
		Assert.Equal(LayerMask.NameToLayer("BlockingLayer"), floor.layer);
		PlayerObject.transform.position = new Vector3(5f, 6f, 0f);
		Frames(30);
		Assert.Equal(new Vector3(5f, 4f, 0f), PlayerAt);
	}

	[Fact]
	public void Camera_SizeFollowsTheScreen_UprightAndSideways()
	{
		Host = GameHost.Start(1, 0, 1080, 1920);
		// Upright, the size is 1920 / 1080 * 8, about 14.222, compared to 3 decimal places;
		// sideways both the main and UI cameras get 9.
		Assert.Equal(1920f / 1080f * 8f, Camera.main.orthographicSize, 3);
		Assert.Equal(new Vector3(6.5f, 5f, -10f), Camera.main.transform.position);
		Host = GameHost.Start(1, 0, 1920, 1080);
		Assert.Equal(9f, Camera.main.orthographicSize);
		Assert.Equal(9f, GameObject.Find("UICamera").GetComponent<Camera>().orthographicSize);
	}

	[Fact]
	public void RewardedAd_GivesFiveLives_HidesTheScreen_AndSetsTheLevelUpAgain()
	{
		Bare(2f);
		// With one life left a reset empties it and shows the ad screen with its button enabled;
		// the click then gives 5 lives, clears failed and rebuilds the level.
		GameManager.instance.playerLives = 1;
		Hold("ResetButton");
		Frames(3);
		Assert.True(Gui.AdScreen.activeSelf);
		Assert.True(Host.adButton.interactable);
		Host.adButton.onClick.Invoke();
		Frames(2);
		Assert.Equal("Lives 5", Gui.LivesText.text);
		Assert.False(Gui.AdScreen.activeSelf);
		Assert.False(GameManager.instance.failed);
		Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
	}

	[Fact]
	public void RewardedAd_WithAPingAddressThatDoesNotAnswer_HidesTheScreen()
	{
		Bare(2f);
		// GetField gives null if no private instance field named pingAddress exists, and SetValue
		// then throws; an address that does not parse leaves the Ping with no reply, so isDone
		// stays false.
		typeof(UnityAdsButton).GetField("pingAddress", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Host.adButton.GetComponent<UnityAdsButton>(), "no address");
		GameManager.instance.playerLives = 1;
		Hold("ResetButton");
		// The ad screen must still show after 90 frames and be hidden by frame 110.
		Frames(90);
		Assert.True(Gui.AdScreen.activeSelf);
		Frames(20);
		Assert.False(Gui.AdScreen.activeSelf);
	}
}
