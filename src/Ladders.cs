/*
 * Grows a ladder upward by cloning itself one unit above its own position when that spot is empty;
 * each clone runs the same check in its Start, so the column keeps extending until something
 * blocks it.
 */
using UnityEngine;

public class Ladders : MonoBehaviour {
    
    private Transform _newLadder;




	// Use this for initialization
	void Start () {
        _newLadder = GetComponent<Transform>();
        CreateLadders();
       
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void CreateLadders() {
        Vector2 ladderPosition = _newLadder.position;
        Vector3 raycastPosition = (ladderPosition + new Vector2(0f, 1f));

        // Zero-length casts test the point one unit up for blocking, climbing or teleport
        // colliders; the Default check is a one-unit ray from the current ladder.
        RaycastHit2D hitColliderUp = Physics2D.Raycast(raycastPosition, transform.up, 0, 1 << LayerMask.NameToLayer("BlockingLayer"));
        RaycastHit2D hitColliderClimbing = Physics2D.Raycast(raycastPosition, transform.up, 0, 1 << LayerMask.NameToLayer("ClimbingLayer"));
        RaycastHit2D hitColliderDown = Physics2D.Raycast(_newLadder.position, transform.up, 1, 1 << LayerMask.NameToLayer("Default"));
        RaycastHit2D hitTeleport = Physics2D.Raycast(raycastPosition, transform.up, 0, 1 << LayerMask.NameToLayer("TeleportLayer"));

        if (!hitColliderUp && !hitColliderDown && !hitColliderClimbing && !hitTeleport)
        {
            
            Vector2 ladderUpPosition = ladderPosition + new Vector2(0, 1);
            Instantiate(_newLadder, ladderUpPosition, Quaternion.identity);
        }
        
    }

    

}
