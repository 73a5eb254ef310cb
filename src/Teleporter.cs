/*
 * Teleports the player and creatures (Bird, Enemy, Crab, Log) between paired pads; each pad runs
 * this component and checks only what stands on itself. Pads pair by their index in the array from
 * FindGameObjectsWithTag: an even index sends to the next index and an odd one to the previous.
 * FixedUpdate refreshes that array and trims the count to an even number for Update. The static
 * originTeleport and destinationTeleport are shared by every pad and hold the player's last pair,
 * which blocks the player until they are off both pads. Creatures lose canTeleport when sent, and
 * only Enemy and Log get it back after 0.5 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Teleporter : MonoBehaviour {
	/// <summary>
	/// Rebuilt every FixedUpdate, so pads added or removed are picked up on the next physics step;
	/// index parity decides each pad's partner.
	/// </summary>
	private GameObject[] teleporters;
	private Vector3 teleportPos, playerPos, enemyPos;
	/// <summary>
	/// justTeleportedTo is set on the destination pad by TeleportObject and cleared at the end of
	/// that pad's Update, so it blocks the corridor press until that pad's next Update.
	/// </summary>
	public bool justEntered, openTeleporter, justTeleportedTo;
	public bool canTeleport, dPadPressed;
	/// <summary>
	/// totalNumTeleporters is kept even so that telNum+1 never runs past the paired range; with 5
	/// pads it becomes 4 and the pad at index 4 is never matched.
	/// </summary>
	private int newNameNum, totalNumTeleporters, telNum;
	/// <summary>
	/// A creature's horizontal distance from the pad, after halving, must be below this for it to
	/// be sent.
	/// </summary>
	private float minimumDist =0.04f;

	private Collider2D playerCollider; 
	private Collider2D birdCollider;
	private Collider2D enemyCollider;
	private Collider2D crabCollider;
	private Collider2D logCollider;

	private RaycastHit2D hitPlayer, hitEnemy;
	private Rigidbody2D rigidBody2D;

	public Sprite[] teleporterSprites;
	public float targetTime;
	private float objDist;
	private bool playerCanTeleport;
	private bool enemyCanTeleport,birdCanTeleport;

	/// <summary>
	/// Static, so a player teleport recorded by one pad blocks the player at every pad; Update puts
	/// these values back once the player is free.
	/// </summary>
	private static Vector3 originTeleport = new Vector3(16f,16f,0f);
	private static Vector3 destinationTeleport = new Vector3(14f,14f,0f);

	private GameObject[] birdObjects;
	private RaycastHit2D hitRightSide;
	private RaycastHit2D hitLeftSide;
	private Vector2 raycastOrigin;
	private Vector2 raycastRight;
	public AudioClip teleportSound;


	// Use this for initialization
	void Start () {

	}

	void Awake () {
		// Sprite 0 is what closeTeleporter puts back on every pad, and sprite 1 is shown on both
		// pads of a pair during a teleport.
		teleporterSprites = Resources.LoadAll<Sprite> ("Teleporter");
	}

	void FixedUpdate () {
		teleporters = GameObject.FindGameObjectsWithTag("Teleporter");
		totalNumTeleporters = teleporters.Length;

		// Drops the last pad when the count is odd, for example 7 pads give 6.
		if(totalNumTeleporters % 2 == 1){
			totalNumTeleporters = totalNumTeleporters - 1;
		}
	}

	/// <summary>
	/// Resets every pad in the array, including an unpaired one, 0.5 s after any teleport.
	/// </summary>
	IEnumerator closeTeleporter(){
		yield return new WaitForSeconds(0.5f);
		for (int i = 0; i < teleporters.Length; i++) {
			teleporters [i].GetComponent<SpriteRenderer> ().sprite = teleporterSprites [0];
		}
	}

	/// <summary>
	/// GetButton reports held buttons, so dPadPressed stays true for as long as any arrow is held.
	/// </summary>
	void MoveControls(){
		if (UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("ArrowRight") || UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("ArrowLeft") || UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("ArrowUp") || UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("ArrowDown")) {
			dPadPressed = true;
		} else {
			dPadPressed = false;
		}

	}

	// Update is called once per frame
	void Update () {
		MoveControls ();

		// If no Player exists, playerPos and playerCollider keep the values from the last frame
		// one did.
		if (GameObject.FindGameObjectWithTag ("Player") != null) {
			playerPos = GameObject.FindGameObjectWithTag ("Player").transform.position;
			playerCollider = GameObject.FindGameObjectWithTag ("Player").GetComponent<BoxCollider2D> ();
		}

		// The player stays blocked while standing on either pad of the last jump or holding an
		// arrow; otherwise the shared pair goes back to its start values.
		if (playerPos == originTeleport || playerPos == destinationTeleport || dPadPressed) {
			playerCanTeleport = false;
		} else {

			playerCanTeleport = true;
			originTeleport = new Vector3 (16f, 16f, 0f);
			destinationTeleport = new Vector3 (14f, 14f, 0f);
		} 

		BoxCollider2D classCollider = GetComponent<BoxCollider2D> ();
		classCollider.enabled = false;
		// A cast of length 0 only reports colliders that contain the pad's own centre, so these
		// detect what stands on the pad.
		RaycastHit2D hitPlayer = Physics2D.Raycast (transform.position, transform.up, 0.0f, 1 << LayerMask.NameToLayer ("Player"));
		RaycastHit2D hitEnemy = Physics2D.Raycast (transform.position, transform.up, 0.0f, 1 << LayerMask.NameToLayer ("EnemyLayer"));

		// Both 0.5-unit side casts hitting BlockingLayer means walls on the left and right, which
		// the code treats as a corridor.
		RaycastHit2D hitRightSide = Physics2D.Raycast (transform.position, transform.right, 0.5f, 1 << LayerMask.NameToLayer ("BlockingLayer"));
		RaycastHit2D hitLeftSide = Physics2D.Raycast (transform.position, transform.right*-1, 0.5f, 1 << LayerMask.NameToLayer ("BlockingLayer"));
		classCollider.enabled = true;

		// teleportPlayer finds the pad by the player's position, not by this pad.
		if (hitPlayer && playerCanTeleport) {
			teleportPlayer ();
			StartCoroutine (closeTeleporter ());
		}

		// In a corridor, pressing left or right while on the pad teleports the player even when
		// playerCanTeleport is false, but not straight back from the pad it was just sent to.
		if(hitRightSide && hitLeftSide && hitPlayer && !justTeleportedTo){		
			if( UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("ArrowRight") || UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("ArrowLeft")){
			teleportPlayer(); 
			StartCoroutine (closeTeleporter ());
			}
		}
		// Cleared after the check so the block lasts at most until this pad's next Update.
		justTeleportedTo = false;

		if (hitEnemy) {		
			if (hitEnemy.transform.tag == "Bird" || hitEnemy.transform.tag == "Enemy" || hitEnemy.transform.tag == "Crab"|| hitEnemy.transform.tag == "Log"){

				// All four fields point to the same BoxCollider2D; the tag decides which one is
				// used below.
				birdCollider = hitEnemy.transform.GetComponent<BoxCollider2D> ();
				enemyCollider = hitEnemy.transform.GetComponent<BoxCollider2D> ();
				crabCollider = hitEnemy.transform.GetComponent<BoxCollider2D> ();
				logCollider = hitEnemy.transform.GetComponent<BoxCollider2D> ();
				// Only the component matching the tag is dereferenced later, because each
				// condition tests the tag before canTeleport.
				Bird bird = birdCollider.GetComponent<Bird> ();
				Enemy enemy = enemyCollider.GetComponent<Enemy> ();
				Crab crab = crabCollider.GetComponent<Crab> ();
				// Only a Bird or Crab is measured; an Enemy or Log does not keep an earlier distance.
				objDist = 0;

				if (hitEnemy.transform.tag == "Bird") {
					// Only x is compared, since both vectors have y set to 0. For example, pad x
					// 3.0 and bird x 3.2 give 0.2, halved to 0.1, which is still not below 0.04,
					// so no teleport.
					objDist = Mathf.Abs (Vector3.Distance (new Vector2 (transform.position.x, 0), new Vector2 (birdCollider.transform.position.x, 0)));
					if(objDist < 0.4f && objDist > 0.03f) {
						objDist = objDist / 2;
					}

				}
				if (hitEnemy.transform.tag == "Crab") {
					objDist = Mathf.Abs (Vector3.Distance (new Vector2 (transform.position.x, 0), new Vector2 (crabCollider.transform.position.x, 0)));
					if(objDist < 0.4f && objDist > 0.03f) {
						objDist = objDist / 2;
					}				
				}

				// For example, 1.5 becomes 0.75, which is still far above minimumDist.
				if(objDist > 1) {
					objDist = objDist / 2;
				} 	

				// This pad's index is found by exact position; a pad past totalNumTeleporters is
				// never found, so creatures on it stay put.
				for (int i = 0; i < totalNumTeleporters;i++){
					if(teleporters[i].transform.position == transform.position){
						telNum = i;	

						if(objDist < minimumDist){					
							
							//teleporters combine into one is even teleporter+1
							if(telNum % 2 == 0){
								if (hitEnemy.transform.tag == "Bird" && bird.canTeleport) {	
									// The flag is cleared before the move so the creature is not
									// sent on again from the partner pad by the check above.
									bird.canTeleport = false;
									TeleportCreature(teleporters[telNum],teleporters[telNum+1],birdCollider);	

								}		
								if (hitEnemy.transform.tag == "Enemy"  && enemy.canTeleport) {	
									enemy.canTeleport = false;
									TeleportCreature(teleporters[telNum],teleporters[telNum+1],enemyCollider);	
								}	
								// The Crab branch also requires that some Crab exists in the
								// scene.
								if (GameObject.FindGameObjectWithTag ("Crab") != null && hitEnemy.transform.tag == "Crab"  && crab.canTeleport) {	
								crab.canTeleport = false;
									TeleportCreature(teleporters[telNum],teleporters[telNum+1],crabCollider);	
								}
								if (GameObject.FindGameObjectWithTag ("Log") != null) {
									// Logs is fetched only when some Log exists; the tag check
									// runs before log is used.
									Logs log= logCollider.GetComponent<Logs> ();
									if (hitEnemy.transform.tag == "Log" && log.canTeleport) {
										log.canTeleport = false;
										TeleportCreature (teleporters [telNum], teleporters [telNum + 1], logCollider);	
									}
								}



							}
							else{
								if (hitEnemy.transform.tag == "Bird"  && bird.canTeleport) {	
								bird.canTeleport = false;									
								TeleportCreature(teleporters[telNum],teleporters[telNum-1],birdCollider);																
							}								
								if (hitEnemy.transform.tag == "Enemy"  && enemy.canTeleport) {		
								enemy.canTeleport = false;
									TeleportCreature(teleporters[telNum],teleporters[telNum-1],enemyCollider);	
								}
								if (GameObject.FindGameObjectWithTag ("Crab") != null && hitEnemy.transform.tag == "Crab"  && crab.canTeleport) {	
								crab.canTeleport = false;
									TeleportCreature(teleporters[telNum],teleporters[telNum-1],crabCollider);	
								}
								if (GameObject.FindGameObjectWithTag ("Log") != null) {
									Logs log= logCollider.GetComponent<Logs> ();
									if (hitEnemy.transform.tag == "Log" && log.canTeleport) {
										log.canTeleport = false;
										TeleportCreature (teleporters [telNum], teleporters [telNum - 1], logCollider);	
									}
								
								}

							}


												
						}
					}
				}
			
			// This repeats the corridor test from hitRightSide and hitLeftSide.
			RaycastHit2D hitRightWall = Physics2D.Raycast (transform.position, transform.right, 0.5f, 1 << LayerMask.NameToLayer ("BlockingLayer"));
			RaycastHit2D hitLeftWall = Physics2D.Raycast (transform.position, transform.right*-1, 0.5f, 1 << LayerMask.NameToLayer ("BlockingLayer"));


				// In a corridor the test is inverted: a Bird, Enemy or Crab whose canTeleport is
				// already false, such as one that just arrived, is sent to the partner pad.
				if(hitRightWall && hitLeftWall){
					
					for (int i = 0; i < totalNumTeleporters;i++){
						if(teleporters[i].transform.position == transform.position){
							telNum = i;							
							if(objDist < minimumDist){

								bird = birdCollider.GetComponent<Bird> ();								
								enemy = enemyCollider.GetComponent<Enemy> ();
								if(telNum % 2 == 0){
									if (hitEnemy.transform.tag == "Bird" && !bird.canTeleport) {	
										bird.canTeleport = false;
										TeleportCreature(teleporters[telNum],teleporters[telNum+1],birdCollider);	
									}
									if (hitEnemy.transform.tag == "Enemy"  && !enemy.canTeleport) {	
										enemy.canTeleport = false;
										TeleportCreature(teleporters[telNum],teleporters[telNum+1],enemyCollider);	
									}
									if (GameObject.FindGameObjectWithTag ("Crab") != null && hitEnemy.transform.tag == "Crab"  && !crab.canTeleport) {	
										crab.canTeleport = false;
										TeleportCreature(teleporters[telNum],teleporters[telNum+1],crabCollider);	
									}
								}
								else{
									if (hitEnemy.transform.tag == "Bird"  && !bird.canTeleport) {	
										bird.canTeleport = false;									
										TeleportCreature(teleporters[telNum],teleporters[telNum-1],birdCollider);																
									}								
									if (hitEnemy.transform.tag == "Enemy"  && !enemy.canTeleport) {		
										enemy.canTeleport = false;
										TeleportCreature(teleporters[telNum],teleporters[telNum-1],enemyCollider);	
									}
									if (GameObject.FindGameObjectWithTag ("Crab") != null && hitEnemy.transform.tag == "Crab"  && !crab.canTeleport) {	
										crab.canTeleport = false;
										TeleportCreature(teleporters[telNum],teleporters[telNum-1],crabCollider);	
									}

								}
							}

						}
					}
				}
			}
			// Runs whenever anything on EnemyLayer is on this pad, whether or not it was sent.
			StartCoroutine(closeTeleporter ());
		}
		



	}


	void teleportPlayer(){
		// The loop has no break and checks every paired pad against the player's position, so only
		// a pad at that position triggers a move.
		if (teleporters.Length > 0) {
			for (int i = 0; i < totalNumTeleporters; i++) {
				if(playerPos == teleporters[i].transform.position){
					telNum = i;
					if(telNum % 2 == 0){
						TeleportObject (teleporters[telNum],teleporters[telNum + 1],playerCollider);
					}else{
						TeleportObject (teleporters[telNum],teleporters[telNum - 1],playerCollider);
					}
				}
			}
		}
	}





	/// <summary>
	/// Moves the player to the partner pad, opens both pads and plays the sound. It records the pad
	/// pair so Update keeps the player from teleporting until the player leaves both, and marks the
	/// partner so that a corridor press in the same frame does not send the player back.
	/// </summary>
	void TeleportObject(GameObject teleporter1, GameObject teleporter2, Collider2D obj){
		// Both pads of the pair show sprite 1 until closeTeleporter resets them.
		teleporter1.GetComponent<SpriteRenderer> ().sprite = teleporterSprites [1];
		teleporter2.GetComponent<SpriteRenderer> ().sprite = teleporterSprites [1];
		obj.transform.gameObject.SetActive (false);
		obj.transform.position = teleporter2.transform.position;
		obj.transform.gameObject.SetActive (true);


		if(obj.tag == "Player"){
			GameManager.instance.playersTurn = true;
			playerCanTeleport = false;
			originTeleport = teleporter1.gameObject.transform.position;
			destinationTeleport = teleporter2.gameObject.transform.position;
			// The partner's flag stops its corridor check from sending the player straight back.
			teleporter2.GetComponent<Teleporter> ().justTeleportedTo = true;
		}

		SoundManager.instance.RandomizeSfx(teleportSound,teleportSound);


	}



	/// <summary>
	/// Unlike TeleportObject, this plays no sound and records no pad pair; the canTeleport flags
	/// set by callers are the only guard.
	/// </summary>
	void TeleportCreature(GameObject teleporter1, GameObject teleporter2, Collider2D obj){
		teleporter1.GetComponent<SpriteRenderer> ().sprite = teleporterSprites [1];
		teleporter2.GetComponent<SpriteRenderer> ().sprite = teleporterSprites [1];
		obj.transform.gameObject.SetActive (false);
		obj.transform.position = teleporter2.transform.position;
		obj.transform.gameObject.SetActive (true);
		if(obj.tag == "Enemy" || obj.tag == "Log"){

			// Only Enemy and Log get canTeleport back here; a Bird or Crab keeps the false value
			// set by Update.
			StartCoroutine (renableTeleport(obj));
		}



	}

	IEnumerator renableTeleport(Collider2D obj){
		// The same 0.5 s delay as closeTeleporter.
		yield return new WaitForSeconds(0.5f);
		// A creature destroyed meanwhile is left alone; the tag lookup only checks that some Enemy
		// or Log still exists.
		if (obj == null) yield break;
		if(GameObject.FindGameObjectWithTag("Enemy") != null && obj.tag == "Enemy"){
			obj.GetComponent<Enemy>().canTeleport = true;
		}
		if(GameObject.FindGameObjectWithTag("Log") != null && obj.tag == "Log"){
			obj.GetComponent<Logs>().canTeleport = true;
		}
	}
}
