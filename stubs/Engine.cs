// Stand-in for the Unity engine's player loop: the scene's objects, the frame (Start, FixedUpdate,
// trigger events, Update, invokes, coroutines, deferred destroys, scene loads) and cloning. The
// host program drives it; it is no part of the engine's own API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The frame loop that the host drives: Reset, then build prefabs with CreatePrefab and the
	/// scene with plain GameObjects, then Step once a frame.
	/// </summary>
	public static class Engine
	{
		private sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		private sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		private const float Epsilon = 1e-4f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly List<Invocation> invocations = new List<Invocation>();
		private static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		private static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		private static int frame;
		internal static string sceneToLoad;

		/// <summary>Builds the named scene again; the host sets it.</summary>
		public static Action<string> buildScene;

		/// <summary>The scene's live objects in creation order.</summary>
		public static List<GameObject> SceneObjects { get { return new List<GameObject>(Live()); } }

		/// <summary>Empties the scene and sets time, input and the ad service back.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
				go.destroyed = true;
			objects.Clear();
			routines.Clear();
			invocations.Clear();
			doomed.Clear();
			contacts.Clear();
			frame = 0;
			sceneToLoad = null;
			buildScene = null;
			SceneManagement.SceneManager.Clear();
			Time.Reset();
			Input.Reset();
			Advertisements.Advertisement.initialized = false;
		}

		/// <summary>A prefab: outside the scene, never found nor updated, until instantiated.</summary>
		public static GameObject CreatePrefab(string name)
		{
			return new GameObject(name, false);
		}

		/// <summary>One frame of frameTime seconds.</summary>
		public static void Step(float frameTime)
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.started && Runs(behaviour))
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			// A time scale of 0 stops the physics step.
			if (Time.timeScale > 0f)
			{
				foreach (MonoBehaviour behaviour in Behaviours())
					if (behaviour.started && Runs(behaviour))
						Send(behaviour, "FixedUpdate");
				foreach (GameObject go in Live())
				{
					Rigidbody2D body = go.GetComponent<Rigidbody2D>();
					if (body != null && body.moving)
					{
						body.moving = false;
						go.transform.position = new Vector3(body.target.x, body.target.y, go.transform.position.z);
					}
				}
				Triggers();
			}
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started && Runs(behaviour))
					Send(behaviour, "Update");
			RunInvocations();
			RunRoutines();
			DestroyDue();
			if (sceneToLoad != null)
				LoadScene();
			Input.EndFrame();
		}

		internal static IEnumerable<GameObject> Live()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					yield return go;
		}

		/// <summary>The scene's behaviours at the start of a phase, in creation order.</summary>
		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in Live())
				foreach (Component component in go.components)
					if (component is MonoBehaviour behaviour)
						found.Add(behaviour);
			return found;
		}

		/// <summary>Whether the behaviour still runs, as another may disable it during a phase.</summary>
		private static bool Runs(MonoBehaviour behaviour)
		{
			return !behaviour.IsDead && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		internal static void Enter(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
		}

		internal static void Awake(Component component)
		{
			if (component is MonoBehaviour behaviour && !behaviour.awoken)
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
		}

		/// <summary>Wakes every component of the hierarchy that has come alive.</summary>
		internal static void Wake(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component component in go.components.ToArray())
				Awake(component);
			foreach (Transform child in go.transform.children.ToArray())
				Wake(child.gameObject);
		}

		/// <summary>
		/// Inactive objects leave their trigger contacts and stop their coroutines at once, so one
		/// made active again in the same frame enters again and runs none of the old ones.
		/// </summary>
		internal static void Deactivated()
		{
			contacts.RemoveWhere(pair => !pair.Item1.gameObject.activeInHierarchy || !pair.Item2.gameObject.activeInHierarchy);
			routines.RemoveAll(routine => !routine.owner.gameObject.activeInHierarchy);
		}

		/// <summary>Calls the named message on the behaviour, private ones included.</summary>
		internal static void Send(MonoBehaviour behaviour, string name, params object[] args)
		{
			Type type = behaviour.GetType();
			if (!messages.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == name && candidate.GetParameters().Length == args.Length && !candidate.IsGenericMethod)
							method = candidate;
				messages[(type, name)] = method;
			}
			if (method == null)
				return;
			try
			{
				method.Invoke(behaviour, args);
			}
			catch (TargetInvocationException e)
			{
				// The engine logs a script's exception and goes on with the frame.
				Console.Error.WriteLine(e.InnerException);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			if (Advance(routine))
				routines.Add(routine);
			return new Coroutine();
		}

		private static bool Advance(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return false;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
			routine.frame = frame;
			return true;
		}

		private static void RunRoutines()
		{
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.owner == null || !routine.owner.gameObject.activeInHierarchy)
					routines.Remove(routine);
				else if (routine.frame < frame && Time.time >= routine.resumeAt - Epsilon && routines.Contains(routine) && !Advance(routine))
					routines.Remove(routine);
			}
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time)
		{
			invocations.Add(new Invocation { owner = owner, method = method, due = Time.time + time });
		}

		private static void RunInvocations()
		{
			foreach (Invocation invocation in invocations.ToArray())
			{
				if (invocation.owner == null)
					invocations.Remove(invocation);
				else if (Time.time >= invocation.due - Epsilon)
				{
					invocations.Remove(invocation);
					Send(invocation.owner, invocation.method);
				}
			}
		}

		internal static void Destroy(Object obj, float t)
		{
			if (!ReferenceEquals(obj, null))
				doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		private static void DestroyDue()
		{
			foreach (KeyValuePair<Object, float> entry in doomed.ToArray())
				if (Time.time >= entry.Value - Epsilon)
				{
					doomed.Remove(entry);
					Kill(entry.Key);
				}
		}

		/// <summary>Destroys an object now: a GameObject with its children, or one component.</summary>
		private static void Kill(Object obj)
		{
			if (obj is Component component && !(obj is Transform))
			{
				component.removed = true;
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			if (go.destroyed)
				return;
			foreach (Transform child in go.transform.children.ToArray())
				Kill(child.gameObject);
			go.destroyed = true;
			objects.Remove(go);
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
		}

		/// <summary>
		/// Clears every object not kept by DontDestroyOnLoad, has the host build the scene, then
		/// raises sceneLoaded.
		/// </summary>
		private static void LoadScene()
		{
			string name = sceneToLoad;
			sceneToLoad = null;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept)
					Kill(go);
			buildScene(name);
			SceneManagement.SceneManager.Loaded(name);
		}

		/// <summary>
		/// Sends OnTriggerEnter2D to both objects when two boxes start to share area, one of them
		/// a trigger and one of the two with a Rigidbody2D.
		/// </summary>
		private static void Triggers()
		{
			List<BoxCollider2D> boxes = new List<BoxCollider2D>();
			foreach (GameObject go in Live())
				foreach (Component component in go.components)
					if (component is BoxCollider2D box && box.enabled && !box.removed)
						boxes.Add(box);
			HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			List<(BoxCollider2D, BoxCollider2D)> entered = new List<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider2D a = boxes[i], b = boxes[j];
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject)
						continue;
					if (a.attachedRigidbody == null && b.attachedRigidbody == null)
						continue;
					a.Bounds(out Vector2 aMin, out Vector2 aMax);
					b.Bounds(out Vector2 bMin, out Vector2 bMax);
					if (aMin.x >= bMax.x - Epsilon || bMin.x >= aMax.x - Epsilon || aMin.y >= bMax.y - Epsilon || bMin.y >= aMax.y - Epsilon)
						continue;
					touching.Add((a, b));
					if (!contacts.Contains((a, b)))
						entered.Add((a, b));
				}
			contacts = touching;
			foreach ((BoxCollider2D a, BoxCollider2D b) in entered)
			{
				SendAll(a.gameObject, "OnTriggerEnter2D", b);
				SendAll(b.gameObject, "OnTriggerEnter2D", a);
			}
		}

		private static void SendAll(GameObject go, string name, object arg)
		{
			foreach (Component component in go.components.ToArray())
				if (component is MonoBehaviour behaviour && !behaviour.removed)
					Send(behaviour, name, arg);
		}

		/// <summary>Copies the object's hierarchy into the scene, places it and wakes it.</summary>
		internal static Object Clone(Object original, Vector3? position)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, source.name + "(Clone)", map);
			copy.transform.position = position ?? source.transform.position;
			foreach (Object made in map.Values)
				if (made is Component component)
					Remap(component, map);
			Wake(copy);
			return map[original];
		}

		private static GameObject Copy(GameObject source, Transform parent, string name, Dictionary<Object, Object> map)
		{
			GameObject go = (GameObject)source.Shallow();
			go.name = name;
			go.components = new List<Component>();
			go.inScene = false;
			go.kept = false;
			map[source] = go;
			foreach (Component component in source.components)
			{
				Component made = (Component)component.Shallow();
				made.owner = go;
				map[component] = made;
				go.components.Add(made);
				if (made is MonoBehaviour behaviour)
					behaviour.awoken = behaviour.started = false;
				if (made is Rigidbody2D body)
					body.moving = false;
				if (made is Transform transform)
				{
					go.transform = transform;
					transform.children = new List<Transform>();
					transform.parentTransform = parent;
					if (parent != null)
						parent.children.Add(transform);
				}
			}
			Enter(go);
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, go.transform, child.gameObject.name, map);
			return go;
		}

		/// <summary>
		/// Points the copy's references into the original hierarchy at their copies, and gives it
		/// its own arrays and lists.
		/// </summary>
		private static void Remap(Component component, Dictionary<Object, Object> map)
		{
			for (Type t = component.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (field.Name == nameof(Component.owner) || field.Name == nameof(Transform.parentTransform))
						continue;
					object value = field.GetValue(component);
					if (value is Object obj && map.TryGetValue(obj, out Object mapped))
						field.SetValue(component, mapped);
					else if (value is Object[] array)
					{
						Object[] copy = (Object[])array.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (!ReferenceEquals(copy[i], null) && map.TryGetValue(copy[i], out Object item))
								copy[i] = item;
						field.SetValue(component, copy);
					}
					else if (value is IList list && !(value is Array))
					{
						IList copy = (IList)Activator.CreateInstance(value.GetType());
						foreach (object item in list)
							copy.Add(item is Object element && map.TryGetValue(element, out Object elementCopy) ? elementCopy : item);
						field.SetValue(component, copy);
					}
				}
		}
	}
}
