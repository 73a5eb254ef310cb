using UnityEngine;

/// <summary>
/// Marks a blocking tile; the player's moves are checked against it.
/// </summary>
public class Wall : MonoBehaviour {
}
