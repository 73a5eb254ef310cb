/// <summary>
/// Which sides of a creature touch something solid, as its rays found them.
/// </summary>
public class ControllerState {

	public bool IsCollidingRight { get; set; }
	public bool IsCollidingLeft { get; set; }
	public bool IsCollidingAbove { get; set; }
	public bool IsCollidingBelow { get; set; }

	/// <summary>
	/// Clears every side.
	/// </summary>
	public void Reset () {
		IsCollidingRight = IsCollidingLeft = IsCollidingAbove = IsCollidingBelow = false;
	}
}
