// The host's part, played here in the engine's place: the prefabs and the scene "Main" as the
// engine would load them, built with the stand-in in stubs/.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's prefabs once and the scene "Main" on every load, then runs its frames.
/// </summary>
public class GameHost
{
	/// <summary>Seconds of one frame.</summary>
	public const float FrameTime = 0.05f;

	private readonly GameObject gameManager;
	private readonly GameObject soundManager;
	/// <summary>The ad screen's button in the scene last built.</summary>
	public Button adButton;

	/// <summary>
	/// Empties the engine, seeds it, builds the scene and runs the frames that set up the level.
	/// </summary>
	public static GameHost Start(int level = 1, int seed = 0, int width = 1080, int height = 1920)
	{
		Engine.Reset();
		Random.InitState(seed);
		Screen.width = width;
		Screen.height = height;
		GameHost host = new GameHost(level);
		Engine.buildScene = name => host.BuildMain();
		host.BuildMain();
		host.Frames(2);
		return host;
	}

	public void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Step(FrameTime);
	}

	private GameHost(int level)
	{
		int blocking = 1 << LayerMask.NameToLayer("BlockingLayer");
		gameManager = Engine.CreatePrefab("GameManager");
		BoardManager board = gameManager.AddComponent<BoardManager>();
		board.outerWallTiles = new GameObject[11];
		for (int i = 0; i < 11; i++)
			board.outerWallTiles[i] = Block("Wall" + i, "BlockingLayer", true);
		board.backgroundTiles = new[] { Block("WallTop", "BlockingLayer", true) };
		board.innerBlock = Block("InnerBlock", "BlockingLayer", true);
		board.floorTile = Block("Floor", "Default", false);
		board.floorTile.AddComponent<Floor>();
		board.cloud = Block("Cloud", "CloudLayer", false);
		board.movableBlock = Block("MovableBlock", "MovableLayer", false);
		board.exit = Prefab("Exit", "Exit", "Default", .4f, true, false);
		board.exit.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Exit")[0];
		board.gem = Prefab("Gem", "Gem", "Default", .4f, true, false);
		board.ladderBag = Prefab("LadderBag", "LadderBag", "Default", .4f, true, false);
		board.spike = Prefab("Spike", "Spike", "Default", .8f, true, false);
		board.teleporter = Block("Teleporter", "TeleportLayer", false);
		board.teleporter.tag = "Teleporter";
		board.teleporter.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Teleporter")[0];
		board.teleporter.AddComponent<Teleporter>().teleportSound = new AudioClip("teleport");
		board.greenFire = Creature("GreenFire", "Enemy");
		board.greenFire.AddComponent<GreenFire>().moveSpeed = 2f;
		board.jellyfish = Creature("Jellyfish", "Enemy");
		board.jellyfish.AddComponent<Jellyfish>().moveSpeed = 2f;
		board.worm = Creature("Worm", "Enemy");
		board.worm.AddComponent<Worm>().moveSpeed = 2f;
		board.log = Creature("Log", "Log");
		board.log.AddComponent<Animator>();
		Logs log = board.log.AddComponent<Logs>();
		log.moveSpeed = 2f;
		log.canTeleport = true;
		board.bird = Creature("Bird", "Bird");
		board.bird.AddComponent<Bird>().canTeleport = true;
		board.crab = Creature("Crab", "Crab");
		board.crab.AddComponent<Crab>().canTeleport = true;

		board.player = Prefab("Player", "Player", "Player", .6f, false, true);
		Player player = board.player.AddComponent<Player>();
		player.blockingLayer = blocking;
		player.playerSprite = Resources.LoadAll<Sprite>("Dude")[0];
		player.gemSound1 = new AudioClip("gem");
		player.pickupSound1 = new AudioClip("pickup");
		player.shootSound1 = new AudioClip("shoot");
		player.gameOverSound = new AudioClip("gameOver");
		player.ladderSound = new AudioClip("ladder");
		player.doorOpensSound = new AudioClip("doorOpens");
		player.exitSound = new AudioClip("exit");
		player.BulletPrefab = Prefab("Bullet", "Bullet", "Default", .2f, true, true).AddComponent<Bullet>();
		player.LadderPrefab = Block("Ladder", "ClimbingLayer", false).AddComponent<Ladders>();
		GameObject points = Engine.CreatePrefab("Points");
		points.AddComponent<MeshRenderer>();
		player.PointsPrefab = points.AddComponent<Points>();

		GameManager manager = gameManager.AddComponent<GameManager>();
		manager.level = level;
		manager.explosion = Prefab("Explosion", "Explosion", "Default", 1f, true, true);

		soundManager = Engine.CreatePrefab("SoundManager");
		soundManager.AddComponent<SoundManager>().efxSource = soundManager.AddComponent<AudioSource>();
	}

	/// <summary>
	/// A prefab with a sprite and, for a size above 0, a square box; creatures, bullets and
	/// explosions carry a Rigidbody2D so that their boxes raise trigger events.
	/// </summary>
	private static GameObject Prefab(string name, string tag, string layer, float size, bool trigger, bool body)
	{
		GameObject prefab = Engine.CreatePrefab(name);
		prefab.tag = tag;
		prefab.layer = LayerMask.NameToLayer(layer);
		prefab.AddComponent<SpriteRenderer>();
		if (size > 0f)
		{
			BoxCollider2D box = prefab.AddComponent<BoxCollider2D>();
			box.size = new Vector2(size, size);
			box.isTrigger = trigger;
		}
		if (body)
			prefab.AddComponent<Rigidbody2D>();
		return prefab;
	}

	/// <summary>A tile that fills its cell.</summary>
	private static GameObject Block(string name, string layer, bool wall)
	{
		GameObject block = Prefab(name, "Untagged", layer, 1f, false, false);
		if (wall)
			block.AddComponent<Wall>();
		return block;
	}

	private static GameObject Creature(string name, string tag)
	{
		GameObject creature = Prefab(name, tag, "EnemyLayer", .8f, true, true);
		if (tag == "Enemy")
			creature.AddComponent<Enemy>().canTeleport = true;
		return creature;
	}

	/// <summary>
	/// The scene "Main": the cameras, the GUI with its pause panel and ad screen, the four touch
	/// arrows below the board, and the Loader with the two manager prefabs. Objects are set up
	/// inactive and then woken, as the engine sets a scene's fields before Awake.
	/// </summary>
	private void BuildMain()
	{
		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = new Vector3(6.5f, 6.5f, -10f);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<PositionCamera>();
		new GameObject("UICamera").AddComponent<Camera>();

		GameObject gui = Make("GUI", null, false);
		GUIManager manager = gui.AddComponent<GUIManager>();
		manager.PointsText = Make("PointsText", gui, true).AddComponent<Text>();
		manager.LaddersText = Make("LaddersText", gui, true).AddComponent<Text>();
		manager.LivesText = Make("LivesText", gui, true).AddComponent<Text>();
		manager.PausePanel = Make("PausePanel", gui, false);
		manager.AdScreen = Make("AdScreen", gui, false);
		GameObject button = Make("AdButton", manager.AdScreen, true);
		UnityAdsButton ads = button.AddComponent<UnityAdsButton>();
		// The scene sets the serialized ping address to this machine.
		typeof(UnityAdsButton).GetField("pingAddress", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ads, "127.0.0.1");
		adButton = button.GetComponent<Button>();
		gui.SetActive(true);

		string[] arrows = { "ArrowLeft", "ArrowRight", "ArrowUp", "ArrowDown" };
		Vector3[] places = { new Vector3(1f, -5f, 0f), new Vector3(4f, -5f, 0f), new Vector3(10f, -3.5f, 0f), new Vector3(10f, -6.5f, 0f) };
		for (int i = 0; i < arrows.Length; i++)
		{
			GameObject arrow = new GameObject(arrows[i]);
			arrow.transform.position = places[i];
			arrow.AddComponent<BoxCollider2D>().size = new Vector2(2f, 2f);
		}

		GameObject loaderObject = Make("Loader", null, false);
		Loader loader = loaderObject.AddComponent<Loader>();
		loader.gameManager = gameManager;
		loader.soundManager = soundManager;
		loaderObject.SetActive(true);
	}

	private static GameObject Make(string name, GameObject parent, bool active)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		if (parent != null)
			go.transform.SetParent(parent.transform);
		return go;
	}
}
