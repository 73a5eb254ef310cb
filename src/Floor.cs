/*
 * Each frame checks a point below the tile's centre for the Player layer; once the player has
 * touched it and then moved off, the tile swaps its sprite and becomes blocking.
 */
using UnityEngine;

public class Floor : MonoBehaviour {

    public Sprite newSprite;

    private SpriteRenderer spriteRenderer;  

    [HideInInspector]
    public bool fellIn = false;
        
    // Use this for initialization
    void Awake () {

        spriteRenderer = GetComponent<SpriteRenderer>();  

    }

    void Update() {
        // The probe point sits scale.y/3.5 below centre, and the zero-length ray means only a
        // Player collider covering that point registers a hit.
        Vector2 block = new Vector2(transform.position.x, transform.position.y - (transform.localScale.y / 3.5f));  
        Vector2 centre = new Vector2(transform.position.x, transform.position.y);
        RaycastHit2D hit = Physics2D.Raycast(block, transform.up * -1, 0f, 1 << (LayerMask.NameToLayer("Player")));
     
        Debug.DrawLine(block, centre, Color.cyan);
        if (hit) {
             fellIn = true;
         }

        // Because fellIn never resets, this runs every frame after the player leaves and
        // re-applies the same changes.
        if (!hit && fellIn) {
            spriteRenderer.sprite = newSprite;
            spriteRenderer.color = new Color32(152, 223, 149, 255);
            transform.gameObject.layer = LayerMask.NameToLayer("BlockingLayer");
        }
    }
}
