// Stand-in for the Unity engine's player loop: the running scene, scene loading, the frame loop,
// coroutines, time, and the small engine services the game calls (Debug, Application, Handheld,
// PlayerPrefs). The console start drives it: it registers a builder for each scene and feeds
// frames and input. A frame stands for 1/60 s of real time; nothing sleeps and nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static string pendingScene;
		internal static bool building;
		static GameObject pressed;
		static Button clicked;

		internal static int frameCount { get; private set; }
		internal static float realTime => frameCount / 60f;
		public static bool quit { get; internal set; }

		public static IEnumerable<GameObject> activeObjects => scene.Where(go => go.activeInHierarchy).ToList();

		public static void RegisterScene(string name, Action build) => builders[name] = build;

		/// <summary>Empties the world for a new start: no scene, time and input at rest.</summary>
		public static void Reset()
		{
			Unload();
			builders.Clear();
			quit = false;
			frameCount = 0;
			Time.time = 0;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
			Input.mousePosition = new Vector3(0, 0, 0);
		}

		/// <summary>Takes an object and its children out of the scene, to be copied by Instantiate.</summary>
		public static void KeepAsPrefab(GameObject go)
		{
			scene.Remove(go);
			foreach (var child in go.transform.children) KeepAsPrefab(child.gameObject);
		}

		/// <summary>Puts one finger on the screen for the next frame, at a point in pixels.</summary>
		public static void Touch(Vector2 screenPosition, TouchPhase phase)
		{
			Input.touches = new[] { new Touch { position = screenPosition, phase = phase } };
			Input.mousePosition = screenPosition;
		}

		/// <summary>Presses a UI button in the next frame.</summary>
		public static void Click(Button button) => clicked = button;

		/// <summary>Holds a key down for the next frame.</summary>
		public static void PressKey(KeyCode key) => Input.keyDown = key;

		public static void Frame()
		{
			frameCount++;
			Time.time += Time.deltaTime;

			var behaviours = activeObjects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in behaviours.Where(b => !b.started && b.enabled && b.gameObject.activeInHierarchy))
			{
				b.started = true;
				b.Send("Start");
			}

			// A press over a collider goes to its object, then drags go there while the finger is down.
			foreach (var touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began)
				{
					var hit = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(touch.position));
					pressed = hit ? hit.gameObject : null;
					if (pressed) SendAll(pressed, "OnMouseDown");
				}
				else if (touch.phase == TouchPhase.Ended) pressed = null;
				else if (pressed) SendAll(pressed, "OnMouseDrag");
			}
			var button = clicked;
			clicked = null;
			button?.onClick.Invoke();

			foreach (var b in behaviours.Where(b => b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy))
				b.Send("Update");

			foreach (var c in coroutines.ToList()) c.Step();
			coroutines.RemoveAll(c => c.done);

			Physics2D.Step();

			var queue = destroyQueue.ToList();
			destroyQueue.Clear();
			foreach (var obj in queue) DestroyNow(obj);

			if (pendingScene == null) pendingScene = loads.FirstOrDefault(l => l.allowSceneActivation)?.sceneName;
			if (pendingScene != null) Load(pendingScene);

			Input.touches = new Touch[0];
			Input.keyDown = null;
		}

		internal static void SendAll(GameObject go, string message, params object[] args)
		{
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) b.Send(message, args);
		}

		static void Load(string name)
		{
			if (!builders.TryGetValue(name, out var build)) throw new InvalidOperationException("No scene is registered as " + name);
			Unload();
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (var go in scene.Where(go => go.transform.parent is null).ToList()) Awaken(go);
		}

		static void Unload()
		{
			foreach (var go in scene.ToList()) MarkDestroyed(go);
			scene.Clear();
			coroutines.Clear();
			loads.Clear();
			destroyQueue.Clear();
			Physics2D.Clear();
			pendingScene = null;
			pressed = null;
			clicked = null;
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				go.transform.parent?.children.Remove(go.transform);
				MarkDestroyed(go);
			}
			else if (obj is Component component)
			{
				component.destroyed = true;
				component.gameObject.components.Remove(component);
			}
			else obj.destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (var child in go.transform.children.ToList()) MarkDestroyed(child.gameObject);
			go.destroyed = go.transform.destroyed = true;
			foreach (var component in go.components) component.destroyed = true;
			scene.Remove(go);
		}

		/// <summary>Calls Awake once on each script of an object (and its children) active in the scene.</summary>
		internal static void Awaken(GameObject go)
		{
			if (building || !go.activeInHierarchy || !scene.Contains(go)) return;
			foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
			{
				b.awoken = true;
				b.Send("Awake");
			}
			foreach (var child in go.transform.children.ToList()) Awaken(child.gameObject);
		}

		/// <summary>
		/// Copies an object, its children and their components into the scene. References that lead
		/// inside the copied tree point at the copies. As Unity serializes them, a script's public fields
		/// are copied and its private ones start anew; the engine's own components are copied whole.
		/// </summary>
		internal static GameObject Copy(GameObject original)
		{
			var map = new Dictionary<object, object>();
			var copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
				CopyFields((Component)pair.Key, (Component)pair.Value, map);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.activeSelf = original.activeSelf;
			map[original] = copy;
			map[original.transform] = copy.transform;
			var t = copy.transform;
			t.localPosition = original.transform.localPosition;
			t.localRotation = original.transform.localRotation;
			t.localScale = original.transform.localScale;
			t.anchor = original.transform.anchor;
			t.parentTransform = parent;
			parent?.children.Add(t);
			foreach (var component in original.components)
			{
				var c = (Component)Activator.CreateInstance(component.GetType());
				map[component] = c;
				copy.components.Add(c);
			}
			foreach (var child in original.transform.children) CopyTree(child.gameObject, t, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
				| System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
			for (var type = from.GetType(); type != null; type = type.BaseType)
			{
				bool engineType = type.Namespace != null && type.Namespace.StartsWith("UnityEngine");
				foreach (var field in type.GetFields(flags))
				{
					if (field.IsDefined(typeof(NonSerializedAttribute), false) || (!engineType && !field.IsPublic)) continue;
					object value = field.GetValue(from);
					if (value != null && map.TryGetValue(value, out var mapped)) value = mapped;
					else if (value is Array array) value = array.Clone();
					else if (value is IList && value.GetType().IsGenericType) value = Activator.CreateInstance(value.GetType(), value);
					field.SetValue(to, value);
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			coroutine.Advance();
			return coroutine;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		object waitingFor;
		float resumeAt;
		int resumeFrame;

		internal void Step()
		{
			if (done) return;
			if (owner.destroyed || !owner.gameObject.activeInHierarchy) { done = true; return; }
			if (waitingFor is WaitForSeconds ? Time.time < resumeAt
				: waitingFor is AsyncOperation operation ? !operation.isDone
				: Engine.frameCount < resumeFrame) return;
			Advance();
		}

		internal void Advance()
		{
			try
			{
				if (!routine.MoveNext()) { done = true; return; }
			}
			catch (Exception e)
			{
				Debug.Log("Exception in a coroutine of " + owner.GetType().Name + ": " + e);
				done = true;
				return;
			}
			waitingFor = routine.Current;
			resumeFrame = Engine.frameCount + 1;
			if (waitingFor is WaitForSeconds wait) resumeAt = Time.time + wait.seconds;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		internal string sceneName;
		public bool allowSceneActivation { get; set; } = true;
		public bool isDone { get; internal set; }
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1;
		public static float deltaTime => timeScale / 60f;
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static void Quit() => Engine.quit = true;
	}

	public static class Handheld
	{
		public static void Vibrate() => Console.WriteLine("[vibrate]");
	}

	/// <summary>String values kept in a file (PLAYERPREFS_FILE, default PlayerPrefs.txt), one "key=value" a line.</summary>
	public static class PlayerPrefs
	{
		static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		static Dictionary<string, string> Read() => !File.Exists(path) ? new Dictionary<string, string>()
			: File.ReadAllLines(path).Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));

		public static string GetString(string key, string defaultValue = "") => Read().TryGetValue(key, out var value) ? value : defaultValue;

		public static void SetString(string key, string value)
		{
			var values = Read();
			values[key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

		/// <summary>The scene loads at the end of a frame once allowSceneActivation is true.</summary>
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var operation = new AsyncOperation { sceneName = sceneName };
			Engine.loads.Add(operation);
			return operation;
		}
	}
}
