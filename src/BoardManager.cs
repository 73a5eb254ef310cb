/*
 * Builds one level of a tile board. SetupScene first clears any earlier board, player and exit.
 * BoardSetup then walls in a 14 by 14 play area, InitialiseList fills the list of free cells, and
 * LevelSetup places the level's pieces on cells drawn from that list. The wall style depends on
 * the band of levels the level falls in, while the count of most pieces grows with the level
 * through integer division. Cells are removed from the shared gridPositions list as they are
 * handed out, so two pieces never share a cell and the list must be refilled before each
 * LevelSetup.
 */
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.Advertisements;

public partial class BoardManager : MonoBehaviour
{
    // One outer wall style per level band; level 30 reads index 10, so 11 styles are needed.
    public GameObject[] outerWallTiles;
    /// <summary>
    /// Only the first entry is read. It fills the row just above the play area at y = 14 on every
    /// level.
    /// </summary>
    public GameObject[] backgroundTiles;
    /// <summary>
    /// The player instance is not made a child of the board, which is why SetupScene looks up a
    /// Player-tagged object separately to remove it.
    /// </summary>
    public GameObject player;
    /// <summary>
    /// Like the player, the exit instance stays at the scene root, so SetupScene removes it through
    /// a lookup by the Exit tag.
    /// </summary>
    public GameObject exit;
    /// <summary>
    /// Gems are laid out above the bottom row in the same number as the ladder bags placed on the
    /// bottom row.
    /// </summary>
    public GameObject gem;
    public GameObject ladderBag;
    /// <summary>
    /// Teleporters are placed two per pair, with level / 6 pairs, so their count is always even.
    /// </summary>
    public GameObject teleporter;
    /// <summary>
    /// Inner blocks are the only piece besides gems, player and exit placed on every level: at
    /// least 2 + level / 3 and at most 4 + level / 3.
    /// </summary>
    public GameObject innerBlock;
    public GameObject floorTile;
    public GameObject cloud;
    public GameObject movableBlock;
    public GameObject spike;
    /// <summary>
    /// The fields from greenFire to crab form the creature pool that LevelSetup draws from, one
    /// random pick at a time. None of these fields is assigned in this class; each serves only as a
    /// prefab for Instantiate.
    /// </summary>
    public GameObject greenFire;
    public GameObject jellyfish;
    public GameObject worm;
    public GameObject log;
    public GameObject bird;
    public GameObject crab;

    /// <summary>
    /// This is the transform of the Board object created by BoardSetup. LayoutObjectAtRandom
    /// parents every laid-out piece to it, so BoardSetup must run before LevelSetup for the pieces
    /// to join the current board.
    /// </summary>
    private Transform boardHolder;
    /// <summary>
    /// This list holds the free cells of the play area, each with z set to 0. InitialiseList
    /// refills it, and RandomPosition removes every cell it returns, so the count falls as a level
    /// is laid out.
    /// </summary>
    private List<Vector3> gridPositions = new List<Vector3>();

	/// <summary>
	/// This public entry rebuilds the whole scene for the given level, which picks both the wall
	/// style and the piece counts. The old player and exit are removed only when a Board object is
	/// found, since their lookups sit inside that check.
	/// </summary>
	public void SetupScene (int level) {
		// GameObject.Find matches by name and only among active objects. The first build in a
		// scene finds nothing and skips the clean-up.
		if(GameObject.Find("Board") != null) {
		// Destroying the board also destroys its children: the walls, the top row and every
		// laid-out piece. The player and exit are not children, so they need the two calls below.
		// Unity carries out Destroy at the end of the frame, not at once.
		Object.Destroy(GameObject.Find("Board"));
		Object.Destroy(GameObject.FindGameObjectWithTag("Exit"));
		Object.Destroy(GameObject.FindGameObjectWithTag("Player"));
	}
		// The order matters. BoardSetup creates boardHolder, and InitialiseList frees all 196
		// cells taken on the previous level. Only after both can LevelSetup draw cells and parent
		// pieces to the new board.
		BoardSetup (level);
		InitialiseList ();
		LevelSetup (level);
	}

    /// <summary>
    /// Fills the list of free cells with every cell of the 14 by 14 play area, 0 to 13 on both
    /// axes.
    /// </summary>
    private void InitialiseList()
    {
        // Clearing first drops cells left over from the previous level, so the list never holds
        // the same cell twice. RandomPosition relies on this when its Remove takes out exactly the
        // one cell it picked.
        gridPositions.Clear();
        // The loops make 14 times 14 = 196 cells. The walls at x = -1, x = 14 and y = -1 lie
        // outside these ranges and are never offered.
        for (int x = 0; x < 14; x++)
        {
            for (int y = 0; y < 14; y++)
            {
                gridPositions.Add(new Vector3(x, y, 0f));
            }
        }
    }

    /// <summary>
    /// Takes a free cell at random, on the bottom row or above it, so that no cell is used twice.
    /// </summary>
    private Vector3 RandomPosition(bool bottomRow)
    {
        // This splits the free cells by row. With bottomRow true only y = 0 qualifies, at most 14
        // cells; otherwise rows 1 to 13 qualify, at most 182 cells. Comparing floats with == is
        // exact here because every coordinate was built from a whole number.
        List<Vector3> cells = gridPositions.FindAll(cell => (cell.y == 0f) == bottomRow);
        // The int overload of Random.Range excludes its upper bound, so any index from 0 to Count
        // - 1 can come up. If no cell matches, Count is 0, Range(0, 0) returns 0, and cells[0]
        // throws.
        Vector3 randomPosition = cells[Random.Range(0, cells.Count)];
        // Vector3 is a struct, so Remove finds the cell by equal value. Each cell is in the list
        // once, so the picked cell leaves the pool and no later call can return it.
        gridPositions.Remove(randomPosition);
        return randomPosition;
    }

    /// <summary>
    /// Places between minimum and maximum copies of the tile on free cells under the board.
    /// </summary>
    private void LayoutObjectAtRandom(GameObject tile, int minimum, int maximum, bool bottomRow)
    {
        // The upper bound of the int Random.Range is exclusive, so maximum + 1 makes both ends
        // reachable. For example, minimum 2 and maximum 4 give 2, 3 or 4 copies. Equal bounds fix
        // the count, and bounds of 0 and 0 place nothing.
        int objectCount = Random.Range(minimum, maximum + 1);
        for (int i = 0; i < objectCount; i++)
        {
            // Each copy draws its own cell, so copies of one tile never overlap each other or
            // anything placed earlier in the level.
            GameObject instance = Instantiate(tile, RandomPosition(bottomRow), Quaternion.identity);
            // Parenting to the board is what lets SetupScene clear these pieces on the next level
            // by destroying the Board object alone.
            instance.transform.SetParent(boardHolder);
        }
    }

    /// <summary>
    /// Places the player, the exit and the ladder bags on the bottom row, one bag for each gem,
    /// and above it the gems and the level's objects and creatures, more of them as the level
    /// grows. Teleporter pads pair by their order, so each pair is placed one after the other.
    /// </summary>
    private void LevelSetup(int level)
    {
        // The player and exit take bottom-row cells before anything else. At most five of the 14
        // bottom-row cells are ever used (player, exit and up to three bags), so these draws and
        // the bag draws always find a cell.
        Instantiate(player, RandomPosition(true), Quaternion.identity);
        Instantiate(exit, RandomPosition(true), Quaternion.identity);
        // Random.Range(1, 4) with ints yields 1, 2 or 3. The same value feeds both of the next two
        // calls.
        int gemCount = Random.Range(1, 4);
        LayoutObjectAtRandom(ladderBag, gemCount, gemCount, true);
        // Gems are the first pieces drawn above the bottom row. At level 30 the largest possible
        // draws there add up to 3 + 14 + 10 + 10 + 7 + 7 + 10 + 10 = 71 of 182 cells, so the pool
        // does not run dry for levels up to 30.
        LayoutObjectAtRandom(gem, gemCount, gemCount, false);
        // For level 9, 9 / 3 = 3 gives 5 to 7 inner blocks. Floor tiles and clouds get 9 / 4 = 2
        // to 9 / 3 = 3 each, and movable blocks and spikes get 9 / 5 = 1 to 9 / 4 = 2 each.
        LayoutObjectAtRandom(innerBlock, 2 + level / 3, 4 + level / 3, false);
        // Floor tiles and clouds share these bounds. At levels 1 and 2 both bounds are 0, so none
        // are placed; level 3 gives 3 / 4 = 0 to 3 / 3 = 1, so zero or one.
        LayoutObjectAtRandom(floorTile, level / 4, level / 3, false);
        LayoutObjectAtRandom(cloud, level / 4, level / 3, false);
        // Movable blocks and spikes first become possible at level 4, where 4 / 5 = 0 and 4 / 4 =
        // 1 allow zero or one. Below level 4 both bounds are 0.
        LayoutObjectAtRandom(movableBlock, level / 5, level / 4, false);
        LayoutObjectAtRandom(spike, level / 5, level / 4, false);
        // Integer division gives 0 pairs below level 6, 1 pair for levels 6 to 11, 2 pairs for
        // levels 12 to 17, and 5 pairs at level 30.
        int pairs = level / 6;
        LayoutObjectAtRandom(teleporter, 2 * pairs, 2 * pairs, false);
        // Each entry has the same chance on every draw, so the order of the array does not change
        // the odds.
        GameObject[] creatures = { greenFire, jellyfish, worm, log, bird, crab };
        // There are level / 3 creatures in total: none below level 3, 3 at level 9, and 10 at
        // level 30.
        for (int i = 0; i < level / 3; i++)
        {
            // Each pass places exactly one creature with a fresh random kind, so the same kind can
            // appear several times and some kinds may not appear at all.
            LayoutObjectAtRandom(creatures[Random.Range(0, creatures.Length)], 1, 1, false);
        }
    }

    /// <summary>
    /// Builds the frame around the play area. It makes a new Board object, then the left column at
    /// x = -1, the bottom row at y = -1 and the right column at x = 14 in the style chosen by level
    /// band. Last comes a top row at y = 14 that looks the same on every level. Each band block
    /// lists the same 44 cells (15 left, 15 bottom, 14 right); only the index into outerWallTiles
    /// differs.
    /// </summary>
    private void BoardSetup(int level)
    {
        // Board is the name SetupScene searches for on the next call, so changing it here would
        // leave old boards and their pieces in the scene.
        boardHolder = new GameObject("Board").transform;

        // For levels 1 to 29 the style index equals (level - 1) / 3; for example, level 17 gives
        // 16 / 3 = 5. Level 30 alone uses index 10. Level 3 or below, including 0 and negative
        // levels, takes index 0. A level above 30 matches no band and gets only the top row.
        if (level <= 3)
        {
            // The corner (-1, -1) is listed once, at the start of the left column. The bottom row
            // then runs from x = 0 to the far corner (14, -1), and the right column starts at y =
            // 0 so no corner is placed twice.
            Vector3[] positions = {
                new Vector3 (-1, -1, 0f),
                new Vector3 (-1, 0, 0f),
                new Vector3 (-1, 1, 0f),
                new Vector3 (-1, 2, 0f),
                new Vector3 (-1, 3, 0f),
                new Vector3 (-1, 4, 0f),
                new Vector3 (-1, 5, 0f),
                new Vector3 (-1, 6, 0f),
                new Vector3 (-1, 7, 0f),
                new Vector3 (-1, 8, 0f),
                new Vector3 (-1, 9, 0f),
                new Vector3 (-1, 10, 0f),
                new Vector3 (-1, 11, 0f),
                new Vector3 (-1, 12, 0f),
                new Vector3 (-1, 13, 0f),
                new Vector3 (0, -1, 0f),
                new Vector3 (1, -1, 0f),
                new Vector3 (2, -1, 0f),
                new Vector3 (3, -1, 0f),
                new Vector3 (4, -1, 0f),
                new Vector3 (5, -1, 0f),
                new Vector3 (6, -1, 0f),
                new Vector3 (7, -1, 0f),
                new Vector3 (8, -1, 0f),
                new Vector3 (9, -1, 0f),
                new Vector3 (10, -1, 0f),
                new Vector3 (11, -1, 0f),
                new Vector3 (12, -1, 0f),
                new Vector3 (13, -1, 0f),
                new Vector3 (14, -1, 0f),
                new Vector3 (14, 0, 0f),
                new Vector3 (14, 1, 0f),
                new Vector3 (14, 2, 0f),
                new Vector3 (14, 3, 0f),
                new Vector3 (14, 4, 0f),
                new Vector3 (14, 5, 0f),
                new Vector3 (14, 6, 0f),
                new Vector3 (14, 7, 0f),
                new Vector3 (14, 8, 0f),
                new Vector3 (14, 9, 0f),
                new Vector3 (14, 10, 0f),
                new Vector3 (14, 11, 0f),
                new Vector3 (14, 12, 0f),
                new Vector3 (14, 13, 0f)

            };
            // Walls become children of the board, so destroying the Board object on the next level
            // removes them with everything else.
            foreach (Vector3 position in positions)
            {
                // Levels 1 to 3 read index 0, so outerWallTiles needs at least one entry even on
                // the first level.
                GameObject instance = Instantiate(outerWallTiles[0]);
                instance.transform.position = position;
                instance.transform.SetParent(boardHolder);
            }

        }

        // The band checks are separate if statements, not else-ifs. The ranges do not overlap, so
        // at most one block runs for any level; levels 4 to 6 use index 1.
        if (level >= 4 && level <= 6)
        {
            Vector3[] positions = {
                new Vector3 (-1, -1, 0f),
                new Vector3 (-1, 0, 0f),
                new Vector3 (-1, 1, 0f),
                new Vector3 (-1, 2, 0f),
                new Vector3 (-1, 3, 0f),
                new Vector3 (-1, 4, 0f),
                new Vector3 (-1, 5, 0f),
                new Vector3 (-1, 6, 0f),
                new Vector3 (-1, 7, 0f),
                new Vector3 (-1, 8, 0f),
                new Vector3 (-1, 9, 0f),
                new Vector3 (-1, 10, 0f),
                new Vector3 (-1, 11, 0f),
                new Vector3 (-1, 12, 0f),
                new Vector3 (-1, 13, 0f),
                new Vector3 (0, -1, 0f),
                new Vector3 (1, -1, 0f),
                new Vector3 (2, -1, 0f),
                new Vector3 (3, -1, 0f),
                new Vector3 (4, -1, 0f),
                new Vector3 (5, -1, 0f),
                new Vector3 (6, -1, 0f),
                new Vector3 (7, -1, 0f),
                new Vector3 (8, -1, 0f),
                new Vector3 (9, -1, 0f),
                new Vector3 (10, -1, 0f),
                new Vector3 (11, -1, 0f),
                new Vector3 (12, -1, 0f),
                new Vector3 (13, -1, 0f),
                new Vector3 (14, -1, 0f),
                new Vector3 (14, 0, 0f),
                new Vector3 (14, 1, 0f),
                new Vector3 (14, 2, 0f),
                new Vector3 (14, 3, 0f),
                new Vector3 (14, 4, 0f),
                new Vector3 (14, 5, 0f),
                new Vector3 (14, 6, 0f),
                new Vector3 (14, 7, 0f),
                new Vector3 (14, 8, 0f),
                new Vector3 (14, 9, 0f),
                new Vector3 (14, 10, 0f),
                new Vector3 (14, 11, 0f),
                new Vector3 (14, 12, 0f),
                new Vector3 (14, 13, 0f)

            };
            foreach (Vector3 position in positions)
            {
                GameObject instance = Instantiate(outerWallTiles[1]);
                instance.transform.position = position;
                instance.transform.SetParent(boardHolder);
            }

        }

        // Levels 7 to 9 use style 2.
        if (level >= 7 && level <= 9)
        {
            // This band's cells are the same 44 as every other band; only the prefab index
            // changes.
            Vector3[] positions = {
                new Vector3 (-1, -1, 0f),
                new Vector3 (-1, 0, 0f),
                new Vector3 (-1, 1, 0f),
                new Vector3 (-1, 2, 0f),
                new Vector3 (-1, 3, 0f),
                new Vector3 (-1, 4, 0f),
                new Vector3 (-1, 5, 0f),
                new Vector3 (-1, 6, 0f),
                new Vector3 (-1, 7, 0f),
                new Vector3 (-1, 8, 0f),
                new Vector3 (-1, 9, 0f),
                new Vector3 (-1, 10, 0f),
                new Vector3 (-1, 11, 0f),
                new Vector3 (-1, 12, 0f),
                new Vector3 (-1, 13, 0f),
                new Vector3 (0, -1, 0f),
                new Vector3 (1, -1, 0f),
                new Vector3 (2, -1, 0f),
                new Vector3 (3, -1, 0f),
                new Vector3 (4, -1, 0f),
                new Vector3 (5, -1, 0f),
                new Vector3 (6, -1, 0f),
                new Vector3 (7, -1, 0f),
                new Vector3 (8, -1, 0f),
                new Vector3 (9, -1, 0f),
                new Vector3 (10, -1, 0f),
                new Vector3 (11, -1, 0f),
                new Vector3 (12, -1, 0f),
                new Vector3 (13, -1, 0f),
                new Vector3 (14, -1, 0f),
                new Vector3 (14, 0, 0f),
                new Vector3 (14, 1, 0f),
                new Vector3 (14, 2, 0f),
                new Vector3 (14, 3, 0f),
                new Vector3 (14, 4, 0f),
                new Vector3 (14, 5, 0f),
                new Vector3 (14, 6, 0f),
                new Vector3 (14, 7, 0f),
                new Vector3 (14, 8, 0f),
                new Vector3 (14, 9, 0f),
                new Vector3 (14, 10, 0f),
                new Vector3 (14, 11, 0f),
                new Vector3 (14, 12, 0f),
                new Vector3 (14, 13, 0f)

            };
            foreach (Vector3 position in positions)
            {
                GameObject instance = Instantiate(outerWallTiles[2]);
                instance.transform.position = position;
                instance.transform.SetParent(boardHolder);
            }

        }

        // Levels 10 to 12 use index 3; for example, level 11 gives (11 - 1) / 3 = 3.
        if (level >= 10 && level <= 12)
        {
            Vector3[] positions = {
                new Vector3 (-1, -1, 0f),
                new Vector3 (-1, 0, 0f),
                new Vector3 (-1, 1, 0f),
                new Vector3 (-1, 2, 0f),
                new Vector3 (-1, 3, 0f),
                new Vector3 (-1, 4, 0f),
                new Vector3 (-1, 5, 0f),
                new Vector3 (-1, 6, 0f),
                new Vector3 (-1, 7, 0f),
                new Vector3 (-1, 8, 0f),
                new Vector3 (-1, 9, 0f),
                new Vector3 (-1, 10, 0f),
                new Vector3 (-1, 11, 0f),
                new Vector3 (-1, 12, 0f),
                new Vector3 (-1, 13, 0f),
                new Vector3 (0, -1, 0f),
                new Vector3 (1, -1, 0f),
                new Vector3 (2, -1, 0f),
                new Vector3 (3, -1, 0f),
                new Vector3 (4, -1, 0f),
                new Vector3 (5, -1, 0f),
                new Vector3 (6, -1, 0f),
                new Vector3 (7, -1, 0f),
                new Vector3 (8, -1, 0f),
                new Vector3 (9, -1, 0f),
                new Vector3 (10, -1, 0f),
                new Vector3 (11, -1, 0f),
                new Vector3 (12, -1, 0f),
                new Vector3 (13, -1, 0f),
                new Vector3 (14, -1, 0f),
                new Vector3 (14, 0, 0f),
                new Vector3 (14, 1, 0f),
                new Vector3 (14, 2, 0f),
                new Vector3 (14, 3, 0f),
                new Vector3 (14, 4, 0f),
                new Vector3 (14, 5, 0f),
                new Vector3 (14, 6, 0f),
                new Vector3 (14, 7, 0f),
                new Vector3 (14, 8, 0f),
                new Vector3 (14, 9, 0f),
                new Vector3 (14, 10, 0f),
                new Vector3 (14, 11, 0f),
                new Vector3 (14, 12, 0f),
                new Vector3 (14, 13, 0f)

            };
            foreach (Vector3 position in positions)
            {
                GameObject instance = Instantiate(outerWallTiles[3]);
                instance.transform.position = position;
                instance.transform.SetParent(boardHolder);
            }

        }

        // Levels 13 to 15 use index 4.
        if (level >= 13 && level <= 15)
        {
            Vector3[] positions = {
                new Vector3 (-1, -1, 0f),
                new Vector3 (-1, 0, 0f),
                new Vector3 (-1, 1, 0f),
                new Vector3 (-1, 2, 0f),
                new Vector3 (-1, 3, 0f),
                new Vector3 (-1, 4, 0f),
                new Vector3 (-1, 5, 0f),
                new Vector3 (-1, 6, 0f),
                new Vector3 (-1, 7, 0f),
                new Vector3 (-1, 8, 0f),
                new Vector3 (-1, 9, 0f),
                new Vector3 (-1, 10, 0f),
                new Vector3 (-1, 11, 0f),
                new Vector3 (-1, 12, 0f),
                new Vector3 (-1, 13, 0f),
                new Vector3 (0, -1, 0f),
                new Vector3 (1, -1, 0f),
                new Vector3 (2, -1, 0f),
                new Vector3 (3, -1, 0f),
                new Vector3 (4, -1, 0f),
                new Vector3 (5, -1, 0f),
                new Vector3 (6, -1, 0f),
                new Vector3 (7, -1, 0f),
                new Vector3 (8, -1, 0f),
                new Vector3 (9, -1, 0f),
                new Vector3 (10, -1, 0f),
                new Vector3 (11, -1, 0f),
                new Vector3 (12, -1, 0f),
                new Vector3 (13, -1, 0f),
                new Vector3 (14, -1, 0f),
                new Vector3 (14, 0, 0f),
                new Vector3 (14, 1, 0f),
                new Vector3 (14, 2, 0f),
                new Vector3 (14, 3, 0f),
                new Vector3 (14, 4, 0f),
                new Vector3 (14, 5, 0f),
                new Vector3 (14, 6, 0f),
                new Vector3 (14, 7, 0f),
                new Vector3 (14, 8, 0f),
                new Vector3 (14, 9, 0f),
                new Vector3 (14, 10, 0f),
                new Vector3 (14, 11, 0f),
                new Vector3 (14, 12, 0f),
                new Vector3 (14, 13, 0f)

            };
            foreach (Vector3 position in positions)
            {
                GameObject instance = Instantiate(outerWallTiles[4]);
                instance.transform.position = position;
                instance.transform.SetParent(boardHolder);
            }

        }

        // Levels 16 to 18 use index 5.
        if (level >= 16 && level <= 18)
        {
            Vector3[] positions = {
                new Vector3 (-1, -1, 0f),
                new Vector3 (-1, 0, 0f),
                new Vector3 (-1, 1, 0f),
                new Vector3 (-1, 2, 0f),
                new Vector3 (-1, 3, 0f),
                new Vector3 (-1, 4, 0f),
                new Vector3 (-1, 5, 0f),
                new Vector3 (-1, 6, 0f),
                new Vector3 (-1, 7, 0f),
                new Vector3 (-1, 8, 0f),
                new Vector3 (-1, 9, 0f),
                new Vector3 (-1, 10, 0f),
                new Vector3 (-1, 11, 0f),
                new Vector3 (-1, 12, 0f),
                new Vector3 (-1, 13, 0f),
                new Vector3 (0, -1, 0f),
                new Vector3 (1, -1, 0f),
                new Vector3 (2, -1, 0f),
                new Vector3 (3, -1, 0f),
                new Vector3 (4, -1, 0f),
                new Vector3 (5, -1, 0f),
                new Vector3 (6, -1, 0f),
                new Vector3 (7, -1, 0f),
                new Vector3 (8, -1, 0f),
                new Vector3 (9, -1, 0f),
                new Vector3 (10, -1, 0f),
                new Vector3 (11, -1, 0f),
                new Vector3 (12, -1, 0f),
                new Vector3 (13, -1, 0f),
                new Vector3 (14, -1, 0f),
                new Vector3 (14, 0, 0f),
                new Vector3 (14, 1, 0f),
                new Vector3 (14, 2, 0f),
                new Vector3 (14, 3, 0f),
                new Vector3 (14, 4, 0f),
                new Vector3 (14, 5, 0f),
                new Vector3 (14, 6, 0f),
                new Vector3 (14, 7, 0f),
                new Vector3 (14, 8, 0f),
                new Vector3 (14, 9, 0f),
                new Vector3 (14, 10, 0f),
                new Vector3 (14, 11, 0f),
                new Vector3 (14, 12, 0f),
                new Vector3 (14, 13, 0f)

            };
            foreach (Vector3 position in positions)
            {
                GameObject instance = Instantiate(outerWallTiles[5]);
                instance.transform.position = position;
                instance.transform.SetParent(boardHolder);
            }

        }

        // Levels 19 to 21 use index 6.
        if (level >= 19 && level <= 21)
        {
            Vector3[] positions = {
                new Vector3 (-1, -1, 0f),
                new Vector3 (-1, 0, 0f),
                new Vector3 (-1, 1, 0f),
                new Vector3 (-1, 2, 0f),
                new Vector3 (-1, 3, 0f),
                new Vector3 (-1, 4, 0f),
                new Vector3 (-1, 5, 0f),
                new Vector3 (-1, 6, 0f),
                new Vector3 (-1, 7, 0f),
                new Vector3 (-1, 8, 0f),
                new Vector3 (-1, 9, 0f),
                new Vector3 (-1, 10, 0f),
                new Vector3 (-1, 11, 0f),
                new Vector3 (-1, 12, 0f),
                new Vector3 (-1, 13, 0f),
                new Vector3 (0, -1, 0f),
                new Vector3 (1, -1, 0f),
                new Vector3 (2, -1, 0f),
                new Vector3 (3, -1, 0f),
                new Vector3 (4, -1, 0f),
                new Vector3 (5, -1, 0f),
                new Vector3 (6, -1, 0f),
                new Vector3 (7, -1, 0f),
                new Vector3 (8, -1, 0f),
                new Vector3 (9, -1, 0f),
                new Vector3 (10, -1, 0f),
                new Vector3 (11, -1, 0f),
                new Vector3 (12, -1, 0f),
                new Vector3 (13, -1, 0f),
                new Vector3 (14, -1, 0f),
                new Vector3 (14, 0, 0f),
                new Vector3 (14, 1, 0f),
                new Vector3 (14, 2, 0f),
                new Vector3 (14, 3, 0f),
                new Vector3 (14, 4, 0f),
                new Vector3 (14, 5, 0f),
                new Vector3 (14, 6, 0f),
                new Vector3 (14, 7, 0f),
                new Vector3 (14, 8, 0f),
                new Vector3 (14, 9, 0f),
                new Vector3 (14, 10, 0f),
                new Vector3 (14, 11, 0f),
                new Vector3 (14, 12, 0f),
                new Vector3 (14, 13, 0f)

            };
            foreach (Vector3 position in positions)
            {
                GameObject instance = Instantiate(outerWallTiles[6]);
                instance.transform.position = position;
                instance.transform.SetParent(boardHolder);
            }

        }

        // Levels 22 to 24 use index 7.
        if (level >= 22 && level <= 24)
        {
            Vector3[] positions = {
                new Vector3 (-1, -1, 0f),
                new Vector3 (-1, 0, 0f),
                new Vector3 (-1, 1, 0f),
                new Vector3 (-1, 2, 0f),
                new Vector3 (-1, 3, 0f),
                new Vector3 (-1, 4, 0f),
                new Vector3 (-1, 5, 0f),
                new Vector3 (-1, 6, 0f),
                new Vector3 (-1, 7, 0f),
                new Vector3 (-1, 8, 0f),
                new Vector3 (-1, 9, 0f),
                new Vector3 (-1, 10, 0f),
                new Vector3 (-1, 11, 0f),
                new Vector3 (-1, 12, 0f),
                new Vector3 (-1, 13, 0f),
                new Vector3 (0, -1, 0f),
                new Vector3 (1, -1, 0f),
                new Vector3 (2, -1, 0f),
                new Vector3 (3, -1, 0f),
                new Vector3 (4, -1, 0f),
                new Vector3 (5, -1, 0f),
                new Vector3 (6, -1, 0f),
                new Vector3 (7, -1, 0f),
                new Vector3 (8, -1, 0f),
                new Vector3 (9, -1, 0f),
                new Vector3 (10, -1, 0f),
                new Vector3 (11, -1, 0f),
                new Vector3 (12, -1, 0f),
                new Vector3 (13, -1, 0f),
                new Vector3 (14, -1, 0f),
                new Vector3 (14, 0, 0f),
                new Vector3 (14, 1, 0f),
                new Vector3 (14, 2, 0f),
                new Vector3 (14, 3, 0f),
                new Vector3 (14, 4, 0f),
                new Vector3 (14, 5, 0f),
                new Vector3 (14, 6, 0f),
                new Vector3 (14, 7, 0f),
                new Vector3 (14, 8, 0f),
                new Vector3 (14, 9, 0f),
                new Vector3 (14, 10, 0f),
                new Vector3 (14, 11, 0f),
                new Vector3 (14, 12, 0f),
                new Vector3 (14, 13, 0f)

            };
            foreach (Vector3 position in positions)
            {
                GameObject instance = Instantiate(outerWallTiles[7]);
                instance.transform.position = position;
                instance.transform.SetParent(boardHolder);
            }

        }

        // Levels 25 to 27 use index 8.
        if (level >= 25 && level <= 27)
        {
            Vector3[] positions = {
                new Vector3 (-1, -1, 0f),
                new Vector3 (-1, 0, 0f),
                new Vector3 (-1, 1, 0f),
                new Vector3 (-1, 2, 0f),
                new Vector3 (-1, 3, 0f),
                new Vector3 (-1, 4, 0f),
                new Vector3 (-1, 5, 0f),
                new Vector3 (-1, 6, 0f),
                new Vector3 (-1, 7, 0f),
                new Vector3 (-1, 8, 0f),
                new Vector3 (-1, 9, 0f),
                new Vector3 (-1, 10, 0f),
                new Vector3 (-1, 11, 0f),
                new Vector3 (-1, 12, 0f),
                new Vector3 (-1, 13, 0f),
                new Vector3 (0, -1, 0f),
                new Vector3 (1, -1, 0f),
                new Vector3 (2, -1, 0f),
                new Vector3 (3, -1, 0f),
                new Vector3 (4, -1, 0f),
                new Vector3 (5, -1, 0f),
                new Vector3 (6, -1, 0f),
                new Vector3 (7, -1, 0f),
                new Vector3 (8, -1, 0f),
                new Vector3 (9, -1, 0f),
                new Vector3 (10, -1, 0f),
                new Vector3 (11, -1, 0f),
                new Vector3 (12, -1, 0f),
                new Vector3 (13, -1, 0f),
                new Vector3 (14, -1, 0f),
                new Vector3 (14, 0, 0f),
                new Vector3 (14, 1, 0f),
                new Vector3 (14, 2, 0f),
                new Vector3 (14, 3, 0f),
                new Vector3 (14, 4, 0f),
                new Vector3 (14, 5, 0f),
                new Vector3 (14, 6, 0f),
                new Vector3 (14, 7, 0f),
                new Vector3 (14, 8, 0f),
                new Vector3 (14, 9, 0f),
                new Vector3 (14, 10, 0f),
                new Vector3 (14, 11, 0f),
                new Vector3 (14, 12, 0f),
                new Vector3 (14, 13, 0f)

            };
            foreach (Vector3 position in positions)
            {
                GameObject instance = Instantiate(outerWallTiles[8]);
                instance.transform.position = position;
                instance.transform.SetParent(boardHolder);
            }

        }

        // This band covers only two levels, 28 and 29, because level 30 has a style of its own.
        if (level >= 28 && level <= 29)
        {
            Vector3[] positions = {
                new Vector3 (-1, -1, 0f),
                new Vector3 (-1, 0, 0f),
                new Vector3 (-1, 1, 0f),
                new Vector3 (-1, 2, 0f),
                new Vector3 (-1, 3, 0f),
                new Vector3 (-1, 4, 0f),
                new Vector3 (-1, 5, 0f),
                new Vector3 (-1, 6, 0f),
                new Vector3 (-1, 7, 0f),
                new Vector3 (-1, 8, 0f),
                new Vector3 (-1, 9, 0f),
                new Vector3 (-1, 10, 0f),
                new Vector3 (-1, 11, 0f),
                new Vector3 (-1, 12, 0f),
                new Vector3 (-1, 13, 0f),
                new Vector3 (0, -1, 0f),
                new Vector3 (1, -1, 0f),
                new Vector3 (2, -1, 0f),
                new Vector3 (3, -1, 0f),
                new Vector3 (4, -1, 0f),
                new Vector3 (5, -1, 0f),
                new Vector3 (6, -1, 0f),
                new Vector3 (7, -1, 0f),
                new Vector3 (8, -1, 0f),
                new Vector3 (9, -1, 0f),
                new Vector3 (10, -1, 0f),
                new Vector3 (11, -1, 0f),
                new Vector3 (12, -1, 0f),
                new Vector3 (13, -1, 0f),
                new Vector3 (14, -1, 0f),
                new Vector3 (14, 0, 0f),
                new Vector3 (14, 1, 0f),
                new Vector3 (14, 2, 0f),
                new Vector3 (14, 3, 0f),
                new Vector3 (14, 4, 0f),
                new Vector3 (14, 5, 0f),
                new Vector3 (14, 6, 0f),
                new Vector3 (14, 7, 0f),
                new Vector3 (14, 8, 0f),
                new Vector3 (14, 9, 0f),
                new Vector3 (14, 10, 0f),
                new Vector3 (14, 11, 0f),
                new Vector3 (14, 12, 0f),
                new Vector3 (14, 13, 0f)

            };
            foreach (Vector3 position in positions)
            {
                GameObject instance = Instantiate(outerWallTiles[9]);
                instance.transform.position = position;
                instance.transform.SetParent(boardHolder);
            }

        }

        // Level 30 is the only level that reads index 10, the last style the array must hold.
        if (level == 30)
        {
            Vector3[] positions = {
                new Vector3 (-1, -1, 0f),
                new Vector3 (-1, 0, 0f),
                new Vector3 (-1, 1, 0f),
                new Vector3 (-1, 2, 0f),
                new Vector3 (-1, 3, 0f),
                new Vector3 (-1, 4, 0f),
                new Vector3 (-1, 5, 0f),
                new Vector3 (-1, 6, 0f),
                new Vector3 (-1, 7, 0f),
                new Vector3 (-1, 8, 0f),
                new Vector3 (-1, 9, 0f),
                new Vector3 (-1, 10, 0f),
                new Vector3 (-1, 11, 0f),
                new Vector3 (-1, 12, 0f),
                new Vector3 (-1, 13, 0f),
                new Vector3 (0, -1, 0f),
                new Vector3 (1, -1, 0f),
                new Vector3 (2, -1, 0f),
                new Vector3 (3, -1, 0f),
                new Vector3 (4, -1, 0f),
                new Vector3 (5, -1, 0f),
                new Vector3 (6, -1, 0f),
                new Vector3 (7, -1, 0f),
                new Vector3 (8, -1, 0f),
                new Vector3 (9, -1, 0f),
                new Vector3 (10, -1, 0f),
                new Vector3 (11, -1, 0f),
                new Vector3 (12, -1, 0f),
                new Vector3 (13, -1, 0f),
                new Vector3 (14, -1, 0f),
                new Vector3 (14, 0, 0f),
                new Vector3 (14, 1, 0f),
                new Vector3 (14, 2, 0f),
                new Vector3 (14, 3, 0f),
                new Vector3 (14, 4, 0f),
                new Vector3 (14, 5, 0f),
                new Vector3 (14, 6, 0f),
                new Vector3 (14, 7, 0f),
                new Vector3 (14, 8, 0f),
                new Vector3 (14, 9, 0f),
                new Vector3 (14, 10, 0f),
                new Vector3 (14, 11, 0f),
                new Vector3 (14, 12, 0f),
                new Vector3 (14, 13, 0f)

            };
            foreach (Vector3 position in positions)
            {
                GameObject instance = Instantiate(outerWallTiles[10]);
                instance.transform.position = position;
                instance.transform.SetParent(boardHolder);
            }

        }

        // The top row spans x = -1 to 14, 16 tiles in all. It caps both side columns, which stop
        // at y = 13, and lies outside the cells InitialiseList hands out.
        Vector3[] topPositions = {
            new Vector3 (-1, 14, 0f),
            new Vector3 (0, 14, 0f),
            new Vector3 (1, 14, 0f),
            new Vector3 (2, 14, 0f),
            new Vector3 (3, 14, 0f),
            new Vector3 (4, 14, 0f),
            new Vector3 (5, 14, 0f),
            new Vector3 (6, 14, 0f),
            new Vector3 (7, 14, 0f),
            new Vector3 (8, 14, 0f),
            new Vector3 (9, 14, 0f),
            new Vector3 (10, 14, 0f),
            new Vector3 (11, 14, 0f),
            new Vector3 (12, 14, 0f),
            new Vector3 (13, 14, 0f),
            new Vector3 (14, 14, 0f)

        };
        foreach (Vector3 topPosition in topPositions)
        {
            // The top row always uses backgroundTiles[0], unlike the sides and bottom, whose style
            // changes by band. Like the walls, it is parented to the board so it is cleared with
            // it.
            GameObject tile = Instantiate(backgroundTiles[0]);
            tile.transform.position = topPosition;
            tile.transform.SetParent(boardHolder);
        }
    }

}
