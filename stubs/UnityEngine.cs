// Stand-in for the Unity engine (UnityEngine), which is not on this machine: only the members that
// src/ calls, behaving as Unity does where the scripts depend on it (object lifecycle, frames,
// coroutines, Invoke, scene loads, pointer and key input, raycasts, PlayerPrefs). Engine at the end
// is the stand-in's own host side: the scene list, frames and the pointer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		[NonSerialized] internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool Dead { get { return destroyed; } }
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.Dead; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a ? a : null, b ? b : null); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// Only a GameObject can be copied here, since a Component fails the cast; Unity's
		/// Instantiate also clones a component's object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) { return ((GameObject)original).Clone(); }
		/// <summary>
		/// Any Object but a GameObject fails the cast when the timer fires; Unity's Destroy on a
		/// component removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) { Engine.AddTimer(null, null, t, -1, () => Engine.Drop((GameObject)obj)); }
	}

	public class GameObject : Object
	{
		[NonSerialized] internal List<Component> comps = new List<Component>();
		[NonSerialized] public Transform transform;
		public bool activeSelf = true;

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = (Transform)Add(types.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			Engine.objects.Add(this);
			foreach (Type t in types) {
				if (!typeof(Transform).IsAssignableFrom(t))
					AddComponent(t);
			}
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		Component Add(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			c.gameObject = this;
			comps.Add(c);
			return c;
		}

		public Component AddComponent(Type t)
		{
			Component c = Add(t);
			// During a scene build, Awake and OnEnable wait for Load's pass; Unity runs them
			// inside AddComponent, as this code does at other times.
			if (c is MonoBehaviour b) {
				Engine.behaviours.Add(b);
				if (!Engine.building)
					Engine.Wake(b);
			}
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T>() { return comps.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		// The object's own components, then those of its active children, depth first.
		public T[] GetComponentsInChildren<T>()
		{
			IEnumerable<T> found = comps.OfType<T>();
			foreach (Transform k in transform.kids) {
				if (k.gameObject.activeInHierarchy)
					found = found.Concat(k.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (Engine.building || destroyed || was == activeInHierarchy)
				return;
			if (value)
				Engine.Activate(this);
			else
				Engine.Deactivate(this);
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		/// <summary>
		/// A method that no component has is skipped silently; Unity's SendMessage by default logs
		/// an error for a missing receiver.
		/// </summary>
		public void SendMessage(string method)
		{
			foreach (MonoBehaviour b in comps.OfType<MonoBehaviour>().ToArray())
				b.Send(method);
		}

		// Instantiate: copies the hierarchy and its components' serialized fields, pointing
		// references into the original hierarchy at their copies.
		internal GameObject Clone()
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			bool wasBuilding = Engine.building;
			Engine.building = true;
			GameObject copy = Copy(this, map);
			foreach (KeyValuePair<object, object> pair in map) {
				if (pair.Key is Component) {
					for (Type t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType) {
						// Private fields are copied too, not only the public or SerializeField
						// ones Unity copies, and a List or an array of non-Object values stays
						// shared with the original, where Unity gives the copy its own.
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							if (!f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType))
								f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
						}
					}
				}
			}
			Engine.building = wasBuilding;
			copy.name += "(Clone)";
			if (copy.activeSelf && !wasBuilding)
				Engine.Activate(copy);
			return copy;
		}

		static GameObject Copy(GameObject g, Dictionary<object, object> map)
		{
			GameObject c = new GameObject(g.name, g.comps.Select(x => x.GetType()).ToArray());
			c.activeSelf = g.activeSelf;
			map[g] = c;
			for (int i = 0; i < g.comps.Count; i++)
				map[g.comps[i]] = c.comps[i];
			foreach (Transform k in g.transform.kids)
				Copy(k.gameObject, map).transform.parent = c.transform;
			return c;
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v is Material m)
				return m.Copy();
			if (v is Object[] a) {
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					copy.SetValue(Remap(a[i], map), i);
				return copy;
			}
			return v != null && map.ContainsKey(v) ? map[v] : v;
		}
	}

	public class Component : Object
	{
		[NonSerialized] public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool Dead { get { return gameObject.destroyed; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: setting it runs neither OnEnable nor OnDisable, as Unity does; it
		/// only gates Start and Update in Engine.Frame.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, on, started;

		public void Invoke(string method, float time) { Engine.AddTimer(this, method, time, -1); }
		public void InvokeRepeating(string method, float time, float repeatRate) { Engine.AddTimer(this, method, time, repeatRate); }
		public void CancelInvoke(string method) { Engine.timers.RemoveAll(t => t.owner == this && t.name == method); }

		/// <summary>
		/// Returns nothing and runs even on an inactive object; Unity returns a Coroutine and
		/// refuses to start one on an inactive GameObject.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { owner = this };
			r.stack.Push(routine);
			Engine.routines.Add(r);
			Engine.Step(r);
		}

		// Message methods are found by name on the class and its bases, public or not.
		internal void Send(string method)
		{
			MethodInfo m = null;
			for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			try {
				if (m != null)
					m.Invoke(this, null);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
		}
	}

	public class Transform : Component
	{
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal List<Transform> kids = new List<Transform>();
		public Vector3 localPosition, eulerAngles;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Parent rotation and scale are ignored: the world position is the plain sum of local
		/// positions up the chain.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// localPosition is kept, so the world position moves with the new parent; Unity's parent
		/// setter keeps the world position instead.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.kids.Remove(this);
				parentTransform = value;
				if (value != null)
					value.kids.Add(this);
			}
		}

		public int childCount { get { return kids.Count; } }
		public Transform GetChild(int index) { return kids[index]; }
		public Transform FindChild(string name) { return kids.FirstOrDefault(k => k.name == name); }
	}

	public class RectTransform : Transform { }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public struct Rect
	{
		public Rect(float x, float y, float width, float height) { }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int Clamp(int value, int min, int max) { return Math.Clamp(value, min, max); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time, timeSinceLevelLoad, unscaledDeltaTime, unscaledTime;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool held, down, up;
		internal static List<KeyCode> keys = new List<KeyCode>();
		/// <summary>
		/// The button index is ignored, so every button reads as the one pointer.
		/// </summary>
		public static bool GetMouseButton(int button) { return held; }
		public static bool GetMouseButtonUp(int button) { return up; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		/// <summary>
		/// Only x and y are tested, against an axis-aligned box; z, rotation and scale are ignored.
		/// </summary>
		internal bool Contains(Vector3 p) { return Math.Abs(p.x - transform.position.x) <= size.x / 2 && Math.Abs(p.y - transform.position.y) <= size.y / 2; }
	}

	public static class Physics
	{
		// Colliders under the ray's x,y, the nearest to the camera (lowest z) first.
		public static RaycastHit[] RaycastAll(Ray ray)
		{
			// Unity returns hits in no set order and only ahead of the origin; here they are
			// sorted by z, and colliders behind the camera count too.
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<BoxCollider>())
				.Where(c => c.Contains(ray.origin)).OrderBy(c => c.transform.position.z)
				.Select(c => new RaycastHit { collider = c }).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = RaycastAll(ray).FirstOrDefault();
			return hit.collider != null;
		}
	}

	// Screen x,y are world x,y; the camera looks along +z.
	public class Camera : Behaviour
	{
		/// <summary>
		/// The first active Camera is used; Unity's Camera.main is the first enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(new Vector3(p.x, p.y, transform.position.z), Vector3.forward); }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string property, float value) { floats[property] = value; }
		public float GetFloat(string property) { return floats.TryGetValue(property, out float v) ? v : 0; }
		internal Material Copy() { return new Material { color = color, floats = new Dictionary<string, float>(floats) }; }
	}

	public class Renderer : Component
	{
		Material rendererMaterial;
		public Material material { get { return rendererMaterial ?? (rendererMaterial = new Material()); } set { rendererMaterial = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
	}

	// Art is a blank, named placeholder.
	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
	}

	// Sound is a blank, named placeholder of the given length.
	public class AudioClip : Object
	{
		internal float length;
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) { return new AudioClip { name = name, length = (float)lengthSamples / frequency }; }
	}

	// Play prints the clip's name, so the sound can be followed.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		float endTime = -1;
		public bool isPlaying { get { return Time.unscaledTime < endTime; } }
		public void Play() { Play(0); }

		public void Play(ulong delay)
		{
			// Checks only enabled, not whether the object is active; Unity refuses to play a
			// source on an inactive object.
			if (!enabled || clip == null)
				return;
			endTime = Time.unscaledTime + delay / 44100f + clip.length;
			if (!mute)
				Debug.Log("[sound] " + clip.name);
		}

		public void Stop() { endTime = -1; }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Animator : Behaviour { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// In memory; saved to the file that PLAYERPREFS_FILE names, when it is set.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string file { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE"); } }

		static Dictionary<string, object> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, object>();
					if (file != null && File.Exists(file)) {
						foreach (string[] l in File.ReadAllLines(file).Select(l => l.Split('\t')))
							prefs[l[1]] = l[0] == "i" ? int.Parse(l[2]) : (object)l[2];
					}
				}
				return prefs;
			}
		}

		static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, Prefs.Select(p => (p.Value is int ? "i\t" : "s\t") + p.Key + "\t" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

		/// <summary>
		/// Each Set rewrites the whole file at once; Unity writes on PlayerPrefs.Save or on quit.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			Prefs[key] = value;
			Save();
		}

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>
		/// Returns no AsyncOperation; the scene is swapped at the end of the Engine.Frame that is
		/// running, or of the next one.
		/// </summary>
		public static void LoadLevelAsync(string name)
		{
			if (Engine.scenes.ContainsKey(name))
				Engine.pending = name;
			else
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
		}
	}

	// The stand-in's own host side (not Unity API): the scene list, frames of 1/30 s, the pointer and keys.
	public static class Engine
	{
		public const float frameTime = 1 / 30f;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Timer> timers = new List<Timer>();
		internal static List<Routine> routines = new List<Routine>();
		internal static bool building;
		internal static string pending;
		static int frame;
		static GameObject pressed;

		internal class Timer
		{
			public MonoBehaviour owner;
			public string name;
			public float due, repeat;
			public Action action;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public float wake;
			public int frame;
		}

		// Disables and drops the old scene's objects, builds the new one, then runs Awake and
		// OnEnable for each active component in creation order.
		public static void Load(string scene)
		{
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToArray())
				Drop(g);
			objects.Clear();
			behaviours.Clear();
			timers.Clear();
			routines.Clear();
			iTween.tweens.Clear();
			Application.loadedLevelName = scene;
			Time.timeSinceLevelLoad = 0;
			building = true;
			scenes[scene]();
			building = false;
			foreach (MonoBehaviour b in behaviours.ToArray())
				Wake(b);
		}

		public static GameObject Find(string name) { return GameObject.Find(name) ?? objects.FirstOrDefault(g => g.name == name); }

		internal static void Wake(MonoBehaviour b)
		{
			if (!b.gameObject.activeInHierarchy)
				return;
			if (!b.awoken) {
				b.awoken = true;
				b.Send("Awake");
			}
			if (!b.on && b.gameObject.activeInHierarchy) {
				b.on = true;
				b.Send("OnEnable");
			}
		}

		internal static void Activate(GameObject g)
		{
			foreach (MonoBehaviour b in g.comps.OfType<MonoBehaviour>().ToArray())
				Wake(b);
			foreach (Transform k in g.transform.kids.ToArray()) {
				if (k.gameObject.activeSelf && g.activeInHierarchy)
					Activate(k.gameObject);
			}
		}

		internal static void Deactivate(GameObject g)
		{
			foreach (MonoBehaviour b in g.comps.OfType<MonoBehaviour>().ToArray()) {
				if (b.on) {
					b.on = false;
					routines.RemoveAll(r => r.owner == b);
					b.Send("OnDisable");
				}
			}
			foreach (Transform k in g.transform.kids.ToArray()) {
				if (k.gameObject.activeSelf)
					Deactivate(k.gameObject);
			}
		}

		internal static void Drop(GameObject g)
		{
			if (!g)
				return;
			if (g.activeInHierarchy)
				Deactivate(g);
			g.transform.parent = null;
			Kill(g);
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			foreach (Transform k in g.transform.kids)
				Kill(k.gameObject);
		}

		internal static void AddTimer(MonoBehaviour owner, string name, float time, float repeat, Action action = null)
		{
			timers.Add(new Timer { owner = owner, name = name, due = Time.time + time, repeat = repeat, action = action });
		}

		// Runs a coroutine until its next yield: null waits a frame, WaitForSeconds scaled time,
		// and a nested IEnumerator runs inside it.
		internal static void Step(Routine r)
		{
			while (r.stack.Count > 0) {
				IEnumerator e = r.stack.Peek();
				bool more;
				try {
					more = e.MoveNext();
				} catch (Exception x) {
					Debug.LogError(x);
					break;
				}
				if (!more) {
					r.stack.Pop();
				} else if (e.Current is IEnumerator nested) {
					r.stack.Push(nested);
				} else {
					r.frame = frame;
					r.wake = e.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
					return;
				}
			}
			routines.Remove(r);
		}

		public static void Frame()
		{
			frame++;
			Time.unscaledDeltaTime = frameTime;
			Time.unscaledTime += frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			if (Input.down && Camera.main) {
				RaycastHit hit;
				pressed = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider.gameObject : null;
				if (pressed)
					pressed.SendMessage("OnMouseDown");
			}
			if (Input.up && pressed) {
				pressed.SendMessage("OnMouseUp");
				pressed = null;
			}
			behaviours.RemoveAll(b => !b);
			MonoBehaviour[] running = behaviours.Where(b => b.on && b.enabled).ToArray();
			foreach (MonoBehaviour b in running) {
				if (b.on && !b.started) {
					b.started = true;
					b.Send("Start");
				}
			}
			foreach (MonoBehaviour b in running) {
				if (b.on && b.started)
					b.Send("Update");
			}
			foreach (Timer t in timers.Where(t => t.due <= Time.time).ToArray()) {
				if (!timers.Contains(t))
					continue;
				if (t.repeat < 0 || (t.owner is object && !t.owner))
					timers.Remove(t);
				else
					t.due += t.repeat;
				if (t.action != null)
					t.action();
				else if (t.owner)
					t.owner.Send(t.name);
			}
			foreach (Routine r in routines.ToArray()) {
				if (r.frame < frame && Time.time >= r.wake && routines.Contains(r))
					Step(r);
			}
			iTween.Update();
			Input.down = Input.up = false;
			Input.keys.Clear();
			if (pending != null) {
				string scene = pending;
				pending = null;
				Load(scene);
			}
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
				Frame();
		}

		public static void Press(Vector3 position)
		{
			Input.mousePosition = position;
			Input.held = Input.down = true;
			Frame();
		}

		public static void Move(Vector3 position)
		{
			Input.mousePosition = position;
			Frame();
		}

		public static void Release()
		{
			Input.held = false;
			Input.up = true;
			Frame();
		}

		public static void Key(KeyCode key)
		{
			Input.keys.Add(key);
			Frame();
		}

		// A Button's onClick, else a press and release on the object.
		public static void Click(GameObject g)
		{
			// onClick runs whatever the Button's enabled state; Unity's UI takes no click on a
			// disabled button.
			UI.Button button = g.GetComponent<UI.Button>();
			if (button) {
				button.onClick.Invoke();
				Frame();
			} else {
				Press(g.transform.position);
				Release();
			}
		}

		public static void Drag(GameObject g, GameObject target)
		{
			Press(g.transform.position);
			Input.mousePosition = target.transform.position;
			Run(0.5f);
			Release();
		}
	}
}
