/*
 * Moves an enemy straight up and down between blocking tiles, with GoesRightInitially choosing up
 * or down at start; its horizontal speed is never set, so it stays zero. Each physics step casts
 * rays up and down, records which side was last hit, moves by the stored speed, stores a speed
 * from the current direction, and only then flips the direction, so a bounce reaches the movement
 * two steps later. It takes two bullets to destroy.
 */
using UnityEngine;


public class Jellyfish : MonoBehaviour
{
    private Vector2 _speed;
    private Vector2 _externalForce;
    private Transform _transform;
    private Vector2 _newPosition;
    private int hitPoints;
    public float moveSpeed;
    [HideInInspector]
    public bool isFalling = false;
    public bool GoesRightInitially = true;
    private Vector2 _direction;
    [HideInInspector]
    public bool goUp = false;

    public ControllerState State { get; private set; }

    public Vector2 Speed { get { return _speed; } }

    RaycastHit2D hitRight;
    RaycastHit2D hitLeft;
    RaycastHit2D hitTop;
    RaycastHit2D hitBottom;
    RaycastHit2D onBlock;
    RaycastHit2D onClimbingLayer;

    Vector2 raycastOrigin;
    Vector2 raycastDown;
    // Use this for initialization
    void Start()
    {
        _transform = transform;

        State = new ControllerState();

        _direction = GoesRightInitially ? Vector2.up : -Vector2.up;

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

    void FixedUpdate()
    {

        BoxCollider2D collider = GetComponent<BoxCollider2D>();
        // Its own collider is switched off so the two rays cannot hit it.
        collider.enabled = false;
        hitTop = Physics2D.Raycast(transform.position, transform.up, .5f, 1 << LayerMask.NameToLayer("BlockingLayer"));
        hitBottom = Physics2D.Raycast(transform.position, transform.up * -1, .5f, 1 << LayerMask.NameToLayer("BlockingLayer"));

        collider.enabled = true;

        // The above and below flags are kept mutually exclusive and stay set until the opposite
        // ray hits, so the direction keeps its value between hits.
        if (hitTop) {
            State.IsCollidingAbove = true;
            State.IsCollidingBelow = false;
        }
        if (hitBottom)
        {
            State.IsCollidingBelow = true;
            State.IsCollidingAbove = false;
        }


        if (!isFalling)
        {

            // In FixedUpdate, Time.deltaTime returns the fixed step length.
            _newPosition = Speed * Time.deltaTime;
        }
        else
        {

            _newPosition = new Vector2(0, -.08f);
        }


        _transform.Translate(_newPosition);

        SetVerticalForce(_direction.y * moveSpeed);

       if(State.IsCollidingAbove)
       {
           _direction.y = -1;
       }
       if(State.IsCollidingBelow)
        {
            _direction.y = 1;
        }
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Bullet")
        {
            // hitPoints starts at zero; each bullet is destroyed, and the second one removes the
            // jellyfish and adds 10 points to the score read from the on-screen text.
            hitPoints++;
            Destroy(collider.gameObject);

            if (hitPoints == 2) {
                GameManager.instance.PlayExplosion(gameObject);
                GameManager.instance.FindClosestObject(gameObject);
                Destroy(gameObject);
                Destroy(collider.gameObject);
                int pointsCount = int.Parse(GUIManager.Instance.PointsText.text) + 10;
                GUIManager.Instance.SetPointsCount(pointsCount.ToString());
                GameManager.instance.playerPoints = pointsCount;
            }
            
        }
    }
}
