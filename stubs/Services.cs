// Stand-in for the Unity engine's services that the scripts call: Time, Input (set by the host),
// Screen, Camera, Resources (sprites from the art folder), renderers as plain holders, audio that
// only remembers what it played, Animator, Ping (a real ICMP echo), Debug and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Scaled seconds of the last frame; 0 while timeScale is 0.</summary>
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;

		internal static void Reset()
		{
			deltaTime = time = 0f;
			timeScale = 1f;
		}
	}

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>Axes, named buttons and touches, all set by the host; edges last one frame.</summary>
	public static class Input
	{
		private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		private static readonly HashSet<string> held = new HashSet<string>();
		private static readonly HashSet<string> pressed = new HashSet<string>();
		private static readonly HashSet<string> released = new HashSet<string>();
		private static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		public static float GetAxisRaw(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0f; }

		public static bool GetButton(string buttonName) { return held.Contains(buttonName); }

		public static bool GetButtonDown(string buttonName) { return pressed.Contains(buttonName); }

		public static bool GetButtonUp(string buttonName) { return released.Contains(buttonName); }

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		/// <summary>Holds or lets go of a named button; the change shows as an edge this frame.</summary>
		public static void SetButton(string buttonName, bool down)
		{
			if (down && held.Add(buttonName))
				pressed.Add(buttonName);
			if (!down && held.Remove(buttonName))
				released.Add(buttonName);
		}

		/// <summary>The fingers down, in screen pixels; none lifts them all.</summary>
		public static void SetTouches(params Vector2[] positions)
		{
			touches.Clear();
			foreach (Vector2 position in positions)
				touches.Add(new Touch { position = position });
		}

		internal static void EndFrame()
		{
			pressed.Clear();
			released.Clear();
		}

		internal static void Reset()
		{
			axes.Clear();
			held.Clear();
			touches.Clear();
			EndFrame();
		}
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	/// <summary>An orthographic camera.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>The camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 center = transform.position;
			return new Vector3(center.x + (position.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
				center.y + (position.y / Screen.height * 2f - 1f) * orthographicSize, center.z + position.z);
		}
	}

	public class Sprite : Object
	{
		internal Sprite() { }
	}

	/// <summary>Loads the art shipped in the Resources folder beside the program.</summary>
	public static class Resources
	{
		private static readonly Dictionary<string, Sprite[]> loaded = new Dictionary<string, Sprite[]>();

		/// <summary>One Sprite per file in Resources/path, in name order.</summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			if (!loaded.TryGetValue(path, out Sprite[] sprites))
			{
				string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
				string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
				Array.Sort(files, StringComparer.Ordinal);
				sprites = Array.ConvertAll(files, file => new Sprite { name = Path.GetFileNameWithoutExtension(file) });
				loaded[path] = sprites;
			}
			return Array.ConvertAll(sprites, sprite => sprite as T);
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Component
	{
		public string sortingLayerName;
		public int sortingOrder;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>Plays nothing; remembers the clip last played.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;

		public AudioClip lastPlayed { get; private set; }

		public void Play() { lastPlayed = clip; }
	}

	public class Animator : Behaviour { }

	/// <summary>A real ICMP echo, sent when made and waited for at most about a second.</summary>
	public sealed class Ping
	{
		private readonly Task<PingReply> reply;

		public Ping(string address)
		{
			if (IPAddress.TryParse(address, out IPAddress ip))
				reply = new System.Net.NetworkInformation.Ping().SendPingAsync(ip, 1000);
		}

		/// <summary>True once the echo has been answered.</summary>
		public bool isDone { get { return reply != null && reply.IsCompletedSuccessfully && reply.Result.Status == IPStatus.Success; } }
	}

	public static class Debug
	{
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadScene(string sceneName)
		{
			Engine.sceneToLoad = sceneName;
		}

		internal static void Loaded(string sceneName)
		{
			if (sceneLoaded != null)
				sceneLoaded(new Scene { name = sceneName }, LoadSceneMode.Single);
		}

		internal static void Clear()
		{
			sceneLoaded = null;
		}
	}
}
