using UnityEngine;

//The abstract keyword enables you to create classes and class members that are incomplete and must be implemented in a derived class.
public abstract class MovingObject : MonoBehaviour
{
    public LayerMask blockingLayer;
    private BoxCollider2D boxCollider;
    private Rigidbody2D rb2D;
    private float inverseMoveTime;
    public float moveTime = 3.1f;
    public LayerMask enemyLayer;
    protected virtual void Start()

    {
    
        boxCollider = GetComponent<BoxCollider2D>();
        rb2D = GetComponent<Rigidbody2D>();
        
    }

    /// <summary>
    /// Steps half a unit per axis; e.g. xDir 1, yDir 0 moves from (2,3) to (2.5,3) if the line is
    /// clear.
    /// </summary>
    protected bool Move(int xDir, int yDir, out RaycastHit2D hit)
    {
        Vector2 start = transform.position;

        Vector2 end = start + new Vector2(xDir * 0.5f, yDir * 0.5f );

        // Disabled so the linecast does not start inside this object's own collider.
        boxCollider.enabled = false;
        hit = Physics2D.Linecast(start, end, blockingLayer);

        boxCollider.enabled = true;
        if (hit.transform == null)
        {
            
            
            // The max distance of 1 exceeds the half-unit step, so the body reaches the end point
            // in one move.
            Vector3 newPos = Vector3.MoveTowards(rb2D.position, end, 1f);

            rb2D.MovePosition(newPos);
            return true;
        }
        return false;
    }

    protected virtual void  AttemptMove<T>(int xDir, int yDir) where T: Component
    {
        RaycastHit2D hit;
        bool canMove = Move(xDir, yDir, out hit);


        // A clear path returns early; OnCantMove runs only when a blocking object carries a T
        // component.
        if (hit.transform == null)
        {
            return;
        }

        T hitComponent = hit.transform.GetComponent<T>();

        if (!canMove && hitComponent != null)
            OnCantMove(hitComponent);
    }

    //As with any non-complete base class we must implement abstract methods in derived classes.
    //This is just like creating a function in an interface, but  the function contents must be defined in each class that inherits this abstract class
    protected abstract void OnCantMove<T>(T component) where T : Component;
}
