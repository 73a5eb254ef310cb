using UnityEngine;

/// <summary>
/// Carried by every "Enemy"-tagged creature; a teleporter moves it only while canTeleport is set.
/// </summary>
public class Enemy : MonoBehaviour {

	public bool canTeleport;
}
