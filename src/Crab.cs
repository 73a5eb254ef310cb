using UnityEngine;

/// <summary>
/// A crab creature; a teleporter moves it only while canTeleport is set.
/// </summary>
public class Crab : MonoBehaviour {

	public bool canTeleport;
}
