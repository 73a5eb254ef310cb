/*
 * Drives the grid-based player each frame: it reads keyboard, on-screen buttons and the first
 * touch, probes the surroundings with short 2D raycasts on named layers, and decides climbing,
 * falling and walking before handing a step to the inherited AttemptMove. Each move clears
 * GameManager.instance.playersTurn, and a coroutine sets it back after 0.1 seconds, so Update
 * returns early in between. Trigger contacts collect gems and ladder bags, end the level at an
 * open exit, or destroy the player and call GameOver. The exit opens once no object tagged Gem
 * remains in the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using UnitySampleAssets.CrossPlatformInput;

/// <summary>
/// Player class for the game Golden Idol
/// </summary>
public class Player : MovingObject
{
	public AudioClip gemSound1;
	public AudioClip pickupSound1;
	public AudioClip shootSound1;
	public AudioClip gameOverSound;
	public AudioClip ladderSound;
	public AudioClip doorOpensSound;
	public AudioClip exitSound;
	public int score;
	/// <summary>
	/// Ladders carried. Starts at zero, rises by one per LadderBag picked up and falls by one per
	/// ladder placed, and the UI text is refreshed at each change.
	/// </summary>
	private int ladders;

	[HideInInspector]
	public bool canClimbUp;
	[HideInInspector]
	public bool canClimbDown;
	[HideInInspector]
	public bool isFalling;
	[HideInInspector]
	public bool isWalking;
	[HideInInspector]
	public bool cantMoveLeft;
	[HideInInspector]
	public bool cantMoveRight;
	[HideInInspector]
	public int horizontal;
	[HideInInspector]
	public int vertical;

	private Vector2 _newPosition;
	public Vector2 _speed;
	public Vector2 Speed
	{
		get
		{
			return _speed;
		}
	}

	public static Player Instance;
	public Bullet BulletPrefab;
	public Ladders LadderPrefab;
	public GameObject[] newLadders;
	public GameObject[] gems;

	private SpriteRenderer spriteRenderer;
	/// <summary>
	/// Reloaded from Resources "Dude" in Start. The indices used are 0 to 2 for walking, 3 for
	/// falling, 4 and 5 for climbing, and 7 for shooting.
	/// </summary>
	public Sprite[] playerSprites;
	public Sprite playerSprite;
	[HideInInspector]
	public GameObject Exit;
	[HideInInspector]
	public Sprite[] exitSprites;

	private bool exitOpen;
	private bool doorOpenSoundPlayed;
	/// <summary>
	/// Climb frame counter that Update keeps between 4 and 6, which yields frames 4 and 5.
	/// </summary>
	private int climbCounter = 4;
	[HideInInspector]
	public static bool facingRight = false;
	[HideInInspector]
	public static bool paused;
	public float restartLevelDelay = 1f;
	public int pointsPerGem = 10;
	private Vector2 raycastOrigin;
	private Vector2 raycastDown;
	public Points PointsPrefab;
	/// <summary>
	/// Walk frame counter that cycles 0 to 3.
	/// </summary>
	private int counter;

	[HideInInspector]
	public string touchObjectName;
	[HideInInspector]
	public bool touchPhase;

	/// <summary>
	/// Actions that are run when the game opens
	/// </summary>
	protected override void Start()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
		playerSprites = Resources.LoadAll<Sprite>("Dude");
		// Score is taken from GameManager so points carry over when a new level's player starts.
		score = GameManager.instance.playerPoints;

		// A player spawned left of x = 7 faces right. Any other player faces left and is mirrored
		// by negating local scale x, the same sign that Flip later toggles.
		if(transform.position.x < 7f)
		{
			facingRight = true;
		}
		else
		{
			facingRight = false;
			transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
		}
		paused = false;
		Exit = GameObject.FindGameObjectWithTag("Exit");
		exitOpen = false;
		doorOpenSoundPlayed = false;
		exitSprites = Resources.LoadAll<Sprite>("Exit");
		base.Start();
	}

	/// <summary>
	/// Restarts the base script, used with the camera script
	/// </summary>
	public void ReStartBase()
	{
		// Reruns the MovingObject setup without resetting any of the player's own fields.
		base.Start();
	}

	/// <summary>
	/// Allows the player to move and interact with the game.
	/// </summary>
	private void Update()
	{
		if (!GameManager.instance.playersTurn)
			return;

		if(Input.touchCount > 0)
		{
			// Converts the first touch to world space; a raycast with a zero direction then
			// returns the collider at that point.
			Vector3 touchPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 1));
			Vector2 touchPos2D = new Vector2(touchPos.x, touchPos.y);
			Vector2 dir = Vector2.zero;
			RaycastHit2D hit = Physics2D.Raycast(touchPos2D, dir);
			if (hit.transform != null && Physics2D.Raycast(hit.transform.position, hit.transform.forward))
			{
				GameObject touchObject = hit.transform.gameObject;
				touchObjectName = touchObject.transform.name;  
			}
		}
		else
		{
			// Without this reset, the last touched button name would keep steering the player
			// after the finger lifts.
			touchObjectName = "none";
		}

		Vector2 pos = transform.position;
		Vector2 newPos;

		//Shooting
		if (CrossPlatformInputManager.GetButtonDown ("FireButton"))
		{
			SoundManager.instance.RandomizeSfx(shootSound1, shootSound1);
			// The bullet spawns half a unit in front of the player, and shooting frame 7 stays
			// until the button is released.
			if(facingRight)
				{
				newPos = pos + new Vector2(.5f, 0f);
				spriteRenderer.sprite = playerSprites[7];
				} else {
				newPos = pos + new Vector2(-.5f, 0f);
				spriteRenderer.sprite = playerSprites[7];
			}
			Instantiate(BulletPrefab.gameObject, newPos, Quaternion.identity);
		}

		if (CrossPlatformInputManager.GetButtonUp ("FireButton"))
		{
			spriteRenderer.sprite = playerSprite;
		}

		// A zero-length ray only finds a ladder already at this point, which stops two ladders
		// being placed in one cell; a teleport within one unit above also blocks placement.
		RaycastHit2D ladderHere = Physics2D.Raycast (transform.position, transform.up * -1, 0f, 1 << LayerMask.NameToLayer ("ClimbingLayer"));
		RaycastHit2D teleportUp = Physics2D.Raycast (transform.position, transform.up, 1f, 1 << LayerMask.NameToLayer ("TeleportLayer"));
		
		//Ladder
		if ((CrossPlatformInputManager.GetButton ("LadderButton")) && ladderHere == false && isFalling == false && teleportUp == false && ((ladders) >= 1))
		{
			float x = transform.position.x;
			// Ladders are placed only on whole-unit columns; snapping also allows half units, so an
			// x like 3.5 or -0.5 is skipped.
			if(Mathf.Abs(x % 1) < 0.001)
			{
				SoundManager.instance.RandomizeSfx(ladderSound, ladderSound);
				Instantiate(LadderPrefab.gameObject, pos, Quaternion.identity);
				ladders -= 1;
				GUIManager.Instance.SetLadderCount("Ladders " + ladders);
			}
		}	
		
		BoxCollider2D myCollider = GetComponent<BoxCollider2D>();
		// The player's collider is off during the probes so the rays cannot report the player
		// itself, and it is switched back on right after them.
		myCollider.enabled = false;

		//Ladder Collision Checks
		RaycastHit2D ladderUp = Physics2D.Raycast(transform.position, transform.right, 0f, 1 << LayerMask.NameToLayer("ClimbingLayer"));
		RaycastHit2D ladderDown = Physics2D.Raycast(transform.position, transform.right * -1, 0f, 1 << LayerMask.NameToLayer("ClimbingLayer"));
		RaycastHit2D ladderColliderM = Physics2D.Raycast(transform.position, transform.up * -1, 0.5f, 1 << LayerMask.NameToLayer("ClimbingLayer"));
		RaycastHit2D cloudColliderM = Physics2D.Raycast(transform.position, transform.up * -1, 0.5f, 1 << LayerMask.NameToLayer("CloudLayer"));
		RaycastHit2D enemyBelow = Physics2D.Raycast(transform.position, transform.up * -1, 0.5f, 1 << LayerMask.NameToLayer("EnemyLayer"));
		RaycastHit2D movableAbove = Physics2D.Raycast(transform.position, transform.up, 1f, 1 << LayerMask.NameToLayer("MovableLayer"));
		RaycastHit2D movableBelow = Physics2D.Raycast(transform.position, transform.up * -1, 1f, 1 << LayerMask.NameToLayer("MovableLayer"));
		// Two extra downward rays, 0.35 left and right of centre and 0.8 long, let an enemy or
		// movable object under only part of the player count as support. DrawLine only shows them
		// in the editor.
		raycastOrigin = new Vector2(transform.position.x - 0.35f, transform.position.y);
		raycastDown = new Vector2(transform.position.x - 0.35f, transform.position.y - 0.8f);
		RaycastHit2D enemyOverLeft = Physics2D.Raycast(raycastOrigin, transform.up * -1, 0.8f, 1 << LayerMask.NameToLayer("EnemyLayer"));
		RaycastHit2D movableOverLeft = Physics2D.Raycast(raycastOrigin, transform.up * -1, 0.8f, 1 << LayerMask.NameToLayer("MovableLayer"));
		Debug.DrawLine(raycastOrigin, raycastDown, Color.green);
		raycastOrigin = new Vector2(transform.position.x + 0.35f, transform.position.y);
		raycastDown = new Vector2(transform.position.x + 0.35f, transform.position.y - 0.8f);
		RaycastHit2D enemyOverRight = Physics2D.Raycast(raycastOrigin, transform.up * -1, 0.8f, 1 << LayerMask.NameToLayer("EnemyLayer"));
		RaycastHit2D movableOverRight = Physics2D.Raycast(raycastOrigin, transform.up * -1, 0.8f, 1 << LayerMask.NameToLayer("MovableLayer"));
		Debug.DrawLine(raycastOrigin, raycastDown, Color.green);

		myCollider.enabled = true;

		if ((ladderUp || ladderDown) && movableAbove == false)
		{
			canClimbUp = true;
		}
		else
		{
			canClimbUp = false;
		}

		// A ladder within half a unit below both stops a fall and allows climbing down.
		if (ladderColliderM && movableBelow == false)
		{
			isFalling = false;
			canClimbDown = true;
		}
		else
		{
			canClimbDown = false;
		}

		//Animation code for Climbing
		if (((CrossPlatformInputManager.GetButton ("ArrowUp") ||  touchObjectName == "ArrowUp") && canClimbUp) || (((CrossPlatformInputManager.GetButton ("ArrowDown") ||  touchObjectName == "ArrowDown" ) && canClimbDown)))
		{
			// Trace: 4 becomes 5 and shows frame 4, then 6 shows frame 5 and resets to 4, so the
			// climb alternates between two frames.
			climbCounter++;
			if(climbCounter < 7)
			{
				spriteRenderer.sprite = playerSprites[climbCounter-1];
			}
			if(climbCounter == 6)
			{
				climbCounter = 4;
			}
		}
		else if (CrossPlatformInputManager.GetButtonUp ("ArrowUp") || CrossPlatformInputManager.GetButtonUp ("ArrowDown"))
		{
			// The idle sprite comes back on release only when the player cannot climb up, so the
			// climb frame stays while the player hangs on a ladder.
			if(canClimbUp == false)
			{
				spriteRenderer.sprite = playerSprite;
			}
		}

		//Animation code for Walking
		if (isFalling == false)
		{
			if (CrossPlatformInputManager.GetButton ("ArrowLeft") || CrossPlatformInputManager.GetButton ("ArrowRight") || touchObjectName == "ArrowLeft" || touchObjectName == "ArrowRight")
			{
				isWalking = true;
				// Trace: 1, 2 and 3 show frames 0, 1 and 2, and 3 resets the counter to 0.
				counter++;
				if(counter < 4)
				{
					spriteRenderer.sprite = playerSprites[counter-1];
				}
				if(counter == 3)
				{
					counter = 0;
				}
			}
			else
			{
				isWalking = false;
			}
			if(CrossPlatformInputManager.GetButtonUp ("ArrowLeft") || CrossPlatformInputManager.GetButtonUp ("ArrowRight"))
			{
				if(counter != 0 && isWalking == false)
				{
					counter = 0;
					spriteRenderer.sprite = playerSprite;
				}
			}
		}

		//Snap to grid
		float x1 = transform.position.x * 2;
		float y1 = transform.position.y * 2;
		x1 = (float)Math.Round(x1, MidpointRounding.AwayFromZero)/2;
		y1 = (float)Math.Round(y1, MidpointRounding.AwayFromZero)/2;
		transform.position = new Vector2 (x1, y1);

		//Falling check code
		myCollider.enabled = false;
		// Ground probes run after the snap, so they start from the grid position; the wall ray
		// reaches slightly past half a unit below.
		RaycastHit2D wallCollider = Physics2D.Raycast(transform.position, transform.up * -1, .545f, 1 << LayerMask.NameToLayer ("BlockingLayer"));
		RaycastHit2D movableCollider = Physics2D.Raycast(transform.position, transform.up * -1, .5f, 1 << LayerMask.NameToLayer ("MovableLayer"));
		myCollider.enabled = true;
		
		// The player falls only when nothing supports them: no wall, ladder, cloud, enemy or
		// movable object below, including the two side rays.
		if (wallCollider.transform == null && canClimbUp == false && canClimbDown == false && cloudColliderM == false && enemyBelow == false && movableCollider == false && enemyOverLeft == false && enemyOverRight == false && movableOverLeft == false && movableOverRight == false)
		{
			isFalling = true;
			spriteRenderer.sprite = playerSprites[3];
		}
		else
		{
			isFalling = false;
		}
		
		//End Falling checker
		if (isFalling == false && spriteRenderer.sprite == playerSprites[3])
		{
			spriteRenderer.sprite = playerSprite;
		}

		//Reset Game
		if (CrossPlatformInputManager.GetButtonDown ("ResetButton") && Input.touchCount <= 1)
		{
			paused = false;
			Time.timeScale = 1;
			GameManager.instance.PlayExplosion(gameObject);
			Destroy(gameObject); 
			GameManager.instance.GameOver();
		}
		
		//Pause Game
		if (CrossPlatformInputManager.GetButtonDown ("PauseButton") && Input.touchCount <= 1)
		{
			if(paused == false)
			{
				paused = true;
				// Time scale 0 freezes scaled time while Update keeps polling the buttons, so the
				// same button can unpause.
				Time.timeScale = 0;
				GUIManager.Instance.SetPause(true);
			}
			else if (paused == true)
			{
				paused = false;
				Time.timeScale = 1;
				GUIManager.Instance.SetPause(false);
			}
		}

		// This button only ever unpauses.
		if (CrossPlatformInputManager.GetButtonDown ("PauseSplash"))
		{
			paused = false;
			Time.timeScale = 1;
			GUIManager.Instance.SetPause(false);
		}

		// Raw axes give -1, 0 or 1 from keys, and the cast keeps those values as ints.
		horizontal = (int)(Input.GetAxisRaw("Horizontal"));
		vertical = (int)(Input.GetAxisRaw("Vertical"));
		
		if (horizontal != 0)
		{
			vertical = 0;
			//Stop Ladder Climbing from Keyboard
		}

		// While falling, the buttons and touch are ignored, so a fall cannot be steered.
		if (isFalling == false)
		{
			MoveControl();
		}

		if (horizontal != 0 || vertical != 0)
		{
			AttemptMove<Wall> (horizontal, vertical);
		}

		//Forced Movement from falling
		if(isFalling == true)
		{
			// Each turn spent falling forces a step of one cell down.
			AttemptMove<Wall> (0, -1);
		}

		// Gems are counted every frame; with none left, OpenDoor runs every frame, and its own
		// flag limits the sound to one play.
		gems = GameObject.FindGameObjectsWithTag("Gem");
		if (gems.Length == 0)
		{
			OpenDoor ();
		} 
	}

	/// <summary>
	/// Used for mobile control, Gets input from the user when using touch
	/// </summary>
	private void MoveControl()
	{
		// Right is checked before Left, so Left wins when both are held. Vertical is set only when
		// the matching climb flag allows it; otherwise it keeps the keyboard value.
		if (CrossPlatformInputManager.GetButton ("ArrowRight") ||  touchObjectName == "ArrowRight")
		{
			horizontal = 1;
		}
		
		if (CrossPlatformInputManager.GetButton ("ArrowLeft") ||  touchObjectName == "ArrowLeft")
		{
			horizontal = -1;
		}
		
		if (CrossPlatformInputManager.GetButton ("ArrowUp") ||  touchObjectName == "ArrowUp")
		{
			if(canClimbUp)
			{
				vertical = 1;
			}
		}
		
		if (CrossPlatformInputManager.GetButton ("ArrowDown") ||  touchObjectName == "ArrowDown")
		{
			if(canClimbDown)
			{
				vertical = -1;
			}
		}
	}

	/// <summary>
	/// Attempts to move the player around the stage.
	/// </summary>
	/// <typeparam name="T">Object type to check player for interaction against.</typeparam>
	/// <param name="xDir">X direction of movement.</param>
	/// <param name="yDir">Y direction of movement.</param>
	protected override void AttemptMove<T> (int xDir, int yDir)
	{
		// After the inherited move, the turn is blocked until waitTime ends. Flip reads the
		// horizontal field, not xDir, so a forced fall (0, -1) turns the player only while
		// horizontal input points against the facing.
		base.AttemptMove<T> (xDir, yDir);
		GameManager.instance.playersTurn = false;
		StartCoroutine(waitTime());
		if (horizontal > 0 && !facingRight)
		{
			Flip ();
		}
		else if (horizontal < 0 && facingRight)
		{
			Flip ();
		}
	}

	/// <summary>
	/// Acts as a time delay from pressing keys to the player actually being able to move again,
	/// therefore acting as a way to detect which decedent key was pressed last.
	/// </summary>
	/// <returns>The time.</returns>
	IEnumerator waitTime()
	{
		// WaitForSeconds counts scaled time, so the 0.1 second delay stretches or freezes with
		// Time.timeScale.
		yield return new WaitForSeconds (.1f);
		GameManager.instance.playersTurn = true;
	}

	/// <summary>
	/// Flips the direction the player is facing
	/// </summary>
	private void Flip()
	{
		facingRight = !facingRight;
		Vector3 theScale = transform.localScale;
		// Negating scale x mirrors the sprite around the object's pivot.
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	/// <summary>
	/// Opens the door to exit the level.
	/// Is called when the number of gems in the level is equal to zero.
	/// </summary>
	private void OpenDoor()
	{
		Exit = GameObject.FindGameObjectWithTag("Exit");
		// Exit sprite 1 is used as the open door. doorOpenSoundPlayed is reset only in Start, so
		// the sound plays once per player.
		Exit.GetComponent<SpriteRenderer>().sprite = exitSprites[1];
		exitOpen = true;

		if(doorOpenSoundPlayed != true)
		{
			SoundManager.instance.RandomizeSfx(doorOpensSound, doorOpensSound);
			doorOpenSoundPlayed = true;
		}
	}

	/// <summary>
	/// Obsolete
	/// </summary>
	/// <param name="component">Component.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	protected override void OnCantMove <T> (T component)
	{
	}
	
	/// <summary>
	/// Called when the player enters a trigger
	/// </summary>
	/// <param name="obj">Object.</param>
	private void OnTriggerEnter2D(Collider2D obj)
	{
		if(obj.tag == "Exit")
		{
			if(exitOpen == true)
			{
				// The exit counts only when both coordinates match exactly, which relies on the
				// positions sitting on the half-unit grid.
				if(transform.position.x == obj.transform.position.x && transform.position.y == obj.transform.position.y)
				{
					SoundManager.instance.RandomizeSfx(exitSound, exitSound);
					Invoke ("Restart", restartLevelDelay);
					// Disabling the component stops Update, so no input is handled while Restart
					// waits restartLevelDelay seconds.
					enabled = false;
					GameManager.instance.failed = false;
				}
			}
		}
		else if(obj.tag == "Gem")
		{
			// A gem counts only when the player is in exactly the same column.
			if(transform.position.x == obj.transform.position.x)
			{
				SoundManager.instance.RandomizeSfx(gemSound1, gemSound1);
				score += pointsPerGem;
				// The new total comes from the on-screen text, so "30" with 10 points per gem
				// gives 40. int.Parse throws if the text is not a plain integer.
				int pointsCount = int.Parse(GUIManager.Instance.PointsText.text) + pointsPerGem;
				GameManager.instance.playerPoints = pointsCount;
				GUIManager.Instance.SetPointsCount(pointsCount.ToString());
				Destroy(obj.gameObject);
				
				Vector2 pos = transform.position;
				Vector2 newPos;
				//facingRight
				if(facingRight)
				{
					// The points popup appears half a unit ahead of the direction faced.
					newPos = pos + new Vector2(.5f, 0f);
				} else {
					newPos = pos + new Vector2(-.5f, 0f);
				}
				Instantiate(PointsPrefab.gameObject, newPos, Quaternion.identity);
			}
		}
		else if(obj.tag == "LadderBag")
		{
			if(transform.position.x == obj.transform.position.x)
			{
				ladders += 1;
				GUIManager.Instance.SetLadderCount("Ladders " + ladders);
				SoundManager.instance.RandomizeSfx(pickupSound1, pickupSound1);	
				Destroy(obj.gameObject);
			}
		}
		else if(obj.tag == "Enemy" || obj.tag == "Bird" || obj.tag == "Log" || obj.tag == "Crab" || obj.tag == "Explosion")
		{
			// Hazards touched while falling are ignored and survive; otherwise both the hazard and
			// the player are destroyed.
			if(isFalling == false)
			{
				GameManager.instance.PlayExplosion(gameObject);
				Destroy(obj.gameObject); 
				Destroy(gameObject); 
				GameManager.instance.GameOver();
			}
		}
		else if(obj.tag == "Spike")
		{
			// Spikes kill even while falling.
			GameManager.instance.PlayExplosion(gameObject);
			Destroy(gameObject); 
			GameManager.instance.GameOver();
		}
	}
	
	/// <summary>
	/// Restartss the level
	/// </summary>
	private void Restart()
	{
		// Loads the scene named "Main".
		UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
	}
}
