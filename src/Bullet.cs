using UnityEngine;

/// <summary>
/// Flies level the way the player faces and is destroyed when it reaches a blocking tile. The
/// creatures destroy the bullets that hit them.
/// </summary>
public class Bullet : MonoBehaviour {

	public float speed = 10f;
	private Vector2 direction;

	void Start () {
		direction = Player.facingRight ? Vector2.right : -Vector2.right;
	}

	void Update () {
		transform.Translate(direction * speed * Time.deltaTime);
		// A zero-length cast tests only the bullet's own position.
		if (Physics2D.Raycast(transform.position, direction, 0f, 1 << LayerMask.NameToLayer("BlockingLayer"))) {
			Destroy(gameObject);
		}
	}
}
