using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using static Play;

/// <summary>The rules that play rests on.</summary>
public class RuleTests
{
	[Fact]
	public void LevelSetup_UsesEachCellOnce_KeepsTheBottomRowForPlayerExitAndBags_AndGrowsWithTheLevel()
	{
		// The level-one object count is kept for the size check against level 30.
		Host = GameHost.Start(1, 4);
		int levelOneObjects = Engine.SceneObjects.Count(go => go.transform.parent != null && go.transform.parent.name == "Board" && !go.name.StartsWith("Wall"));
		Host = GameHost.Start(30, 4);
		GameObject[] placed = Engine.SceneObjects.Where(go => go.transform.parent != null && go.transform.parent.name == "Board" && !go.name.StartsWith("Wall")).ToArray();
		GameObject[] all = placed.Concat(new[] { PlayerObject, GameObject.FindGameObjectWithTag("Exit") }).ToArray();
		// Positions are rounded to grid cells, so equal counts before and after Distinct mean no
		// two objects share a cell.
		Func<GameObject, (double, double)> cell = go => (Math.Round(go.transform.position.x), Math.Round(go.transform.position.y));
		Assert.Equal(all.Length, all.Select(cell).Distinct().Count());
		Assert.All(all, go => Assert.InRange(cell(go).Item1, 0, 13));
		// An object sits on row 0 exactly when it is the player, the exit or a ladder bag.
		Assert.All(all, go => Assert.Equal(go.tag == "Player" || go.tag == "Exit" || go.tag == "LadderBag", cell(go).Item2 == 0));
		Assert.Null(PlayerObject.transform.parent);
		Assert.Equal(GameObject.FindGameObjectsWithTag("Gem").Length, GameObject.FindGameObjectsWithTag("LadderBag").Length);
		Assert.Equal(0, GameObject.FindGameObjectsWithTag("Teleporter").Length % 2);
		Assert.True(placed.Length > levelOneObjects + 40);
	}

	[Fact]
	public void LadderButton_PlacesNothing_WithoutABag_OrBetweenColumns()
	{
		Bare(2f);
		Hold("LadderButton");
		Assert.Equal(0, Count("Ladder"));
		Spawn(Board.ladderBag, 3f, 0f);
		// With a turn every third frame, six frames right take two steps and pick up the bag at x
		// 3, then three frames left leave the player between columns at 2.5.
		Axis("Horizontal", 1f, 6);
		Axis("Horizontal", -1f, 3);
		Assert.Equal(2.5f, PlayerAt.x);
		Hold("LadderButton");
		Assert.Equal(0, Count("Ladder"));
		Assert.Equal("Ladders 1", Gui.LaddersText.text);
	}

	[Fact]
	public void Falling_OntoACreature_IsNoDeath_ButOntoASpikeIs()
	{
		Bare(2f);
		foreach ((GameObject killer, float x, string lives) in new[] { (Board.bird, 5f, "Lives 3"), (Board.spike, 9f, "Lives 2") })
		{
			PlayerObject.transform.position = new Vector3(x, 10f, 0f);
			// Four frames from y 10 let the fall start before the killer is placed under the
			// player.
			Frames(4);
			Assert.True(PlayerObject.GetComponent<Player>().isFalling);
			Spawn(killer, x, PlayerAt.y);
			Frames(2);
			Assert.Equal(lives, Gui.LivesText.text);
		}
	}

	[Fact]
	public void TwoKillersInOneStep_CostOneLife_AndTheLevelIsSetUpOnce()
	{
		Bare(2f);
		Spawn(Board.bird, 3f, 0f);
		GameObject spike = Spawn(Board.spike, 3f, 0f);
		// Bird and spike share x 3, so one step right meets both; losing just one life leaves
		// Lives 2.
		Axis("Horizontal", 1f, 3);
		Object.Destroy(spike);
		Assert.Equal("Lives 2", Gui.LivesText.text);
		// After the level sets up again, one player, one Board and 44 Wall0 show it happened once.
		Frames(25);
		Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
		Assert.Equal(1, Count("Board"));
		Assert.Equal(44, Count("Wall0"));
	}

	[Fact]
	public void Pause_FreezesThePlayerAndTheCreatures()
	{
		Bare(2f);
		GameObject fire = Spawn(Board.greenFire, 8f, 0f);
		Frames(3);
		Hold("PauseButton");
		Vector3 fireAt = fire.transform.position;
		Axis("Horizontal", 1f, 9);
		Assert.Equal(2f, PlayerAt.x);
		Assert.Equal(fireAt, fire.transform.position);
	}

	[Fact]
	public void Teleporter_WaitsWhileAnArrowButtonIsHeld()
	{
		Bare(2f);
		Spawn(Board.teleporter, 4f, 0f);
		Spawn(Board.teleporter, 9f, 0f);
		// While ArrowRight is held the player stays at x 4; releasing it sends the player to x 9.
		Input.SetButton("ArrowRight", true);
		Frames(12);
		Assert.Equal(new Vector3(4f, 0f, 0f), PlayerAt);
		Input.SetButton("ArrowRight", false);
		Frames(1);
		Assert.Equal(new Vector3(9f, 0f, 0f), PlayerAt);
	}

	[Fact]
	public void FindClosestObject_IsTheNearestOtherWithTheSameTag()
	{
		Bare(2f);
		GameObject bird = Spawn(Board.bird, 3f, 5f);
		GameObject near = Spawn(Board.bird, 6f, 5f);
		Spawn(Board.bird, 12f, 5f);
		Spawn(Board.crab, 4f, 5f);
		// The crab at x 4 is closer but has another tag, so the bird at x 6 wins.
		Assert.Same(near, GameManager.instance.FindClosestObject(bird));
	}
}
