using UnityEngine;

/// <summary>
/// A bird creature; a teleporter moves it only while canTeleport is set.
/// </summary>
public class Bird : MonoBehaviour {

	public bool canTeleport;
}
