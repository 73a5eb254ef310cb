/*
 * Moves a log sideways, reversing and mirroring its sprite at blocking walls, and lets it fall
 * when nothing solid is under it. Update first casts side rays and a downward enemy ray, then
 * handles collision flags, stopping and restarting, movement and turning, and finally runs three
 * downward probes that decide isFalling for the next frame. An Explosion trigger destroys it.
 */
using UnityEngine;

public class Logs : MonoBehaviour {

	private Vector2 _speed;
	private Vector2 _externalForce;
	private Transform _transform;
	private Vector2 _newPosition;
	public float moveSpeed;
	[HideInInspector]
	public bool isFalling = false;
	public bool GoesRightInitially = true;
	private Vector2 _direction;
	
	public ControllerState State { get; private set; }

	public Vector2 Speed { get{ return _speed; } }
	
	RaycastHit2D hitRight;
	RaycastHit2D hitLeft;
	
	Vector2 raycastOrigin;
	Vector2 raycastDown;
    public bool canTeleport;

    // Use this for initialization
    void Start () {
		_transform = transform;
		
		State = new ControllerState();
		
		_direction = GoesRightInitially ? Vector2.right : -Vector2.right;
		
		State.Reset();
		
	}

	public void SetHorizontalForce(float x)
	{	
		
		_speed.x = x;
		
		_externalForce.x = x;
	}

	
	
	// Update is called once per frame
	void Update () {
		BoxCollider2D collider = GetComponent<BoxCollider2D>();
		collider.enabled = false;
		

        
        
		hitRight = Physics2D.Raycast(transform.position, transform.right, .54f, 1 << LayerMask.NameToLayer("BlockingLayer"));
		
		hitLeft = Physics2D.Raycast(transform.position, transform.right * -1, .54f, 1 << LayerMask.NameToLayer("BlockingLayer"));

        RaycastHit2D hitEnemy = Physics2D.Raycast(transform.position, transform.up * -1, .6f, 1 << LayerMask.NameToLayer("EnemyLayer"));
        collider.enabled = true;
		// Side flags change only while not falling and stay set until the other side is hit, so a
		// log keeps its last wall until it meets the opposite one.
		if (!isFalling) {
			
			if(hitLeft)
            {
                State.IsCollidingRight = false;
                State.IsCollidingLeft = true;
            }
			if(hitRight)
            {
                State.IsCollidingLeft = false;
                State.IsCollidingRight = true;
            }
		}
		
		// Wedged between two walls, the log stops and its animation is paused; once neither side
		// is blocked it restarts at a fixed speed of 2, which also applies to a log whose
		// moveSpeed was zero from the inspector.
		if(hitLeft && hitRight && !isFalling)
		{

			moveSpeed = 0;
            gameObject.transform.GetComponent<Animator>().enabled = false;
        }

        if (moveSpeed == 0 && !hitLeft && !hitRight)
        {
           
            moveSpeed = 2;
            gameObject.transform.GetComponent<Animator>().enabled = true;
        }
		
		if (!isFalling) {
			_newPosition = Speed * Time.deltaTime;
		}
		else
		{
			
			_newPosition = new Vector2(0, -.08f);
		}
		
		
		_transform.Translate(_newPosition);			
		
		
		SetHorizontalForce(_direction.x * moveSpeed);

		
		// The sticky flags stop repeat flips: moving left into a wall sets IsCollidingLeft and
		// turns the log right, and on the next frame that flag no longer matches the direction.
		if ((_direction.x < 0 && State.IsCollidingLeft) || (_direction.x > 0 && State.IsCollidingRight)) {
			
			_direction = -_direction;
			
			transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
		}
		
		
		collider = GetComponent<BoxCollider2D>();
		
		collider.enabled = false;
		
		// Probes start 0.55 below the centre, at the middle and 0.43 to each side; the middle cast
		// has zero length, the side casts reach 0.5 further, and none uses a layer mask. The debug
		// lines only draw the probe columns for inspection.
		Vector2 raycastMiddle = new Vector2(transform.position.x, transform.position.y - .55f);
		Vector2 raycastMiddleGreen = new Vector2(transform.position.x, transform.position.y);
		
		RaycastHit2D hitMiddle = Physics2D.Raycast(raycastMiddle, -Vector2.up, 0);
		Debug.DrawLine(raycastMiddle, raycastMiddleGreen, Color.cyan);
		
		Vector2 raycastLeft = new Vector2(transform.position.x - .43f, transform.position.y - .55f);
		Vector2 raycastLeftGreen = new Vector2(transform.position.x - .43f, transform.position.y);
		
		RaycastHit2D hitBelowLeft = Physics2D.Raycast(raycastLeft, -Vector2.up, .5f);
		Debug.DrawLine(raycastLeft, raycastLeftGreen, Color.green);
		
		Vector2 raycastRight = new Vector2(transform.position.x + .43f, transform.position.y - .55f);
		Vector2 raycastRightGreen = new Vector2(transform.position.x + .43f, transform.position.y);
		
		RaycastHit2D hitBelowRight = Physics2D.Raycast(raycastRight, -Vector2.up, .5f);
		Debug.DrawLine(raycastRight, raycastRightGreen, Color.green);
		
		collider.enabled = true;

        // The log falls only if all three probes find nothing or only Default or TeleportLayer
        // objects.
        if (hitMiddle.transform == null || hitMiddle.transform.gameObject.layer == LayerMask.NameToLayer("Default") || hitMiddle.transform.gameObject.layer == LayerMask.NameToLayer("TeleportLayer"))
        {
            if (hitBelowLeft.transform == null || hitBelowLeft.transform.gameObject.layer == LayerMask.NameToLayer("Default") || hitBelowLeft.transform.gameObject.layer == LayerMask.NameToLayer("TeleportLayer"))
            {
                if (hitBelowRight.transform == null || hitBelowRight.transform.gameObject.layer == LayerMask.NameToLayer("Default") || hitBelowRight.transform.gameObject.layer == LayerMask.NameToLayer("TeleportLayer"))
                {

                    isFalling = true;

                }

            }

        }
        // This runs after the fall check and overrides it: if all three probes hit something and
        // the middle one is not on Default, the log lands, so three TeleportLayer hits end up not
        // falling.
        if (hitMiddle.transform != null && hitBelowLeft.transform != null && hitBelowRight.transform != null)
        {
            if (hitMiddle.transform.gameObject.layer != LayerMask.NameToLayer("Default") || hitMiddle.transform.gameObject.layer == LayerMask.NameToLayer("BlockingLayer"))
            {
                isFalling = false;
            }
        }
        //Detect if log is on a Jellyfish so meanwhile it won't fall
        if (isFalling && hitMiddle.transform != null && hitEnemy) {
            isFalling = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.tag == "Explosion")
        {
            GameManager.instance.PlayExplosion(gameObject);
            GameManager.instance.FindClosestObject(gameObject);
            Destroy(gameObject);
        }
    }
}
