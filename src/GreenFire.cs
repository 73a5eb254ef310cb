/*
 * Moves an enemy around the inside of blocking geometry, turning a quarter step whenever a short
 * ray finds a wall ahead: right turns to down, down to left, left to up, and up to right. Each
 * Update casts four rays, updates the direction, moves by the speed stored on the previous frame,
 * and then stores the new speed, so a turn shows up one frame later. A bullet trigger destroys
 * both the enemy and the bullet and adds 10 points.
 */
using UnityEngine;

public class GreenFire : MonoBehaviour {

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
	RaycastHit2D hitTop;
	RaycastHit2D hitBottom;
	RaycastHit2D onBlock;
	RaycastHit2D onClimbingLayer;
	
	Vector2 raycastOrigin;
	Vector2 raycastDown;
	[HideInInspector]
	public bool goUp = false;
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

	public void SetVerticalForce(float y)
	{
		_speed.y = y;
		_externalForce.y = y;
	}

	// Update is called once per frame
	void Update () {
		BoxCollider2D collider = GetComponent<BoxCollider2D>();
		// Its own collider is off during the casts so the rays cannot report it.
		collider.enabled = false;
		
		hitRight = Physics2D.Raycast(transform.position, transform.right, .6f, 1 << LayerMask.NameToLayer("BlockingLayer"));
		hitLeft = Physics2D.Raycast(transform.position, transform.right * -1, .55f, 1 << LayerMask.NameToLayer("BlockingLayer"));
		hitTop = Physics2D.Raycast(transform.position, transform.up, .53f, 1 << LayerMask.NameToLayer("BlockingLayer"));
		hitBottom = Physics2D.Raycast(transform.position, transform.up * -1, .52f, 1 << LayerMask.NameToLayer("BlockingLayer"));

		collider.enabled = true;
		
		// The checks run in sequence, so a corner resolves in one frame: moving right into a
		// bottom-right corner gives (0,-1), then the bottom hit gives (-1,0).
		if(_direction.x > 0 && hitRight)
		{
            _direction.x = 0;
			_direction.y = -1;
		}
		if(_direction.x < 0 && hitLeft)
		{
            _direction.x = 0;
            _direction.y = 1;
        }
		if(_direction.y < 0 && hitBottom)
		{
			_direction.x = -1;
			_direction.y = 0;
		}
		if(_direction.y > 0 && hitTop)
		{
			_direction.x = 1;
			_direction.y = 0;
		}
		if (!isFalling) {
			
			_newPosition = Speed * Time.deltaTime;
		}
		else
		{

			// Falling drops a fixed 0.08 units per frame, not scaled by frame time.
			_newPosition = new Vector2(0, -.08f);
		}
		
		
		_transform.Translate(_newPosition);
		
		SetHorizontalForce(_direction.x * moveSpeed);
		SetVerticalForce(_direction.y * moveSpeed);
	}

    private void OnTriggerEnter2D(Collider2D obj)
    {
		if(obj.tag == "Bullet")
		{
            
            GameManager.instance.PlayExplosion(gameObject);
            GameManager.instance.FindClosestObject(gameObject);
            Destroy(gameObject);
            Destroy(obj.gameObject);
            // The score is read back from the on-screen text, raised by 10, and written to both
            // the text and the game manager.
            int pointsCount = int.Parse(GUIManager.Instance.PointsText.text) + 10;
            GUIManager.Instance.SetPointsCount(pointsCount.ToString());
            GameManager.instance.playerPoints = pointsCount;

        }
    }
}
