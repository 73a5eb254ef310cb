// Replacement of the engine's sample input helper (UnitySampleAssets.CrossPlatformInput), written
// from its callers: the on-screen buttons are the stand-in Input's named buttons.
namespace UnitySampleAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static bool GetButton(string name) { return UnityEngine.Input.GetButton(name); }

		public static bool GetButtonDown(string name) { return UnityEngine.Input.GetButtonDown(name); }

		public static bool GetButtonUp(string name) { return UnityEngine.Input.GetButtonUp(name); }
	}
}
