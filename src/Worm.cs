/*
 * Moves a worm up and down between blocking tiles and destroys it after two bullet hits. Each
 * FixedUpdate casts 0.5 units up and down against BlockingLayer, records the hit in State, moves
 * by Speed (or by a fixed drop while isFalling), then sets vertical speed from _direction and
 * flips _direction on contact. The new direction is applied to the speed one step later.
 * _direction starts at zero, so the worm only starts moving after a cast first hits.
 */
using UnityEngine;

public class Worm : MonoBehaviour
{

    /// <summary>
    /// Created and reset in Start; only IsCollidingAbove and IsCollidingBelow are written here.
    /// </summary>
    public ControllerState State { get; private set; }
    private Vector2 _speed;
    private Vector2 _externalForce;
    private Transform _transform;
    public Vector2 Speed { get { return _speed; } }
    private Vector2 _newPosition;

    /// <summary>
    /// Counts bullet hits; the worm is destroyed when it reaches 2.
    /// </summary>
    private int hitPoints;
    private Vector2 _direction;
    public float moveSpeed;
    [HideInInspector]
    public bool isFalling;

    private RaycastHit2D hitRight, hitLeft,hitTop,hitBottom;
    private RaycastHit2D onBlock, onClimbingLayer;

    private Vector2 raycastOrigin, raycastDown;

    [HideInInspector]
    public bool goUp;
    // Use this for initialization
    void Start()
    {

        _transform = transform;
        State = new ControllerState();

        State.Reset();
    }

    /// <summary>
    /// Forces the horizontal speed to the x argument
    /// </summary>
    /// <param name="x">The x coordinate.</param>
    public void SetHorizontalForce(float x)
    {
        _speed.x = x;
        _externalForce.x = x;
    }

    /// <summary>
    /// Forces the vertical speed to the y argument
    /// </summary>
    /// <param name="y">The y coordinate.</param>
    public void SetVerticalForce(float y)
    {
        _speed.y = y;
        _externalForce.y = y;
    }


    void FixedUpdate()
    {
        //collider should be off to not collide with itself
        BoxCollider2D classCollider = GetComponent<BoxCollider2D>();
        classCollider.enabled = false;
        hitTop = Physics2D.Raycast(transform.position, transform.up, 0.5f, 1 << LayerMask.NameToLayer("BlockingLayer"));
        hitBottom = Physics2D.Raycast(transform.position, transform.up * -1, 0.5f, 1 << LayerMask.NameToLayer("BlockingLayer"));
        classCollider.enabled = true;
 
        // The flags change only on a hit, so between walls the last contact keeps the direction;
        // if both casts hit, bottom wins.
        if(hitTop){            
            State.IsCollidingAbove = true;
            State.IsCollidingBelow = false;
        }


        if (hitBottom){
            State.IsCollidingBelow = true;
            State.IsCollidingAbove = false;
        }
        


            if (!isFalling){
                // Inside FixedUpdate, Time.deltaTime is the fixed step; with speed.y 2 and a step
                // of 0.02, the worm moves 0.04.
                _newPosition = Speed * Time.deltaTime;
            }else{
                _newPosition = new Vector2(0f, -0.08f);
            }
        
            _transform.Translate(_newPosition, Space.World);


        // With moveSpeed 3 and _direction.y -1, the speed becomes -3.
        SetVerticalForce(_direction.y*moveSpeed);

        //if on top go down!
        if (State.IsCollidingAbove){
            _direction.y = -1f;
        }

        //if on bottom go up! Looping body
        if (State.IsCollidingBelow)
        {
            _direction.y = 1f;
        }


    }

    void OnTriggerEnter2D(Collider2D collider) {

		if (collider.tag == "Bullet")
		{
			hitPoints++;
			Destroy(collider.gameObject);
			if (hitPoints == 2)
			{
				GameManager.instance.PlayExplosion(gameObject);
				GameManager.instance.FindClosestObject(gameObject);
				// Destroy takes effect at the end of the frame, so the scoring lines below still
				// run.
				Destroy(gameObject);
				Destroy(collider.gameObject);


				// int.Parse throws if the points text is not a whole number.
				int newPoints = int.Parse(GUIManager.Instance.PointsText.text) + 10;


				GUIManager.Instance.SetPointsCount(newPoints.ToString());
				GameManager.instance.playerPoints = newPoints;
			} 
		}
	}
}
