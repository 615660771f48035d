// Stand-in for the Unity engine (UnityEngine): only the members the scripts call; devices print what they do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		bool destroyed;

		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Destruction takes effect at once here, running OnDestroy on the spot, while Unity delays
		/// it until after the current frame's update loop.
		/// </summary>
		public static void Destroy (Object o) {
			o.OnDestroy ();
		}

		internal virtual void OnDestroy () {
			destroyed = true;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class GameObject : Object {
		List<Component> components = new List<Component> ();
		public Transform transform = new Transform ();
		public bool activeSelf { get; private set; } = true;

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Messages reach the active object's scripts, private methods too; a coroutine runs through, waiting on each operation it yields.
		public void SendMessage (string methodName) {
			if (!activeSelf)
				return;
			// Unity's SendMessage only calls the method, so a returned IEnumerator does nothing
			// unless started as a coroutine; this stub runs the routine to its end on the spot,
			// and an object with no receiver is skipped silently where Unity by default logs an
			// error.
			foreach (var c in components.ToArray ())
				if (c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke (c, null) is IEnumerator routine)
					while (routine.MoveNext ())
						(routine.Current as AsyncOperation)?.Wait ();
		}

		internal override void OnDestroy () {
			base.OnDestroy ();
			foreach (var c in components)
				c.OnDestroy ();
		}
	}

	public class Transform {
		public Transform parent;
		public Vector3 position;
		public Quaternion rotation = new Quaternion { w = 1 };

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			var turn = System.Numerics.Quaternion.CreateFromAxisAngle (new System.Numerics.Vector3 (axis.x, axis.y, axis.z), angle * MathF.PI / 180);
			var r = turn * new System.Numerics.Quaternion (rotation.x, rotation.y, rotation.z, rotation.w);
			rotation = new Quaternion { x = r.X, y = r.Y, z = r.Z, w = r.W };
			var p = System.Numerics.Vector3.Transform (new System.Numerics.Vector3 (position.x - point.x, position.y - point.y, position.z - point.z), turn);
			position = new Vector3 (point.x + p.X, point.y + p.Y, point.z + p.Z);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
	}

	public struct Color32 {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop, mute;
		public float pitch = 1, volume = 1;
		public bool isPlaying { get; private set; }

		public void PlayOneShot (AudioClip c) {
			Say ("plays once", c);
		}

		public void Play () {
			isPlaying = true;
			Say (loop ? "loops" : "plays", clip);
		}

		public void Stop () {
			isPlaying = false;
			Say ("stops", clip);
		}

		void Say (string what, AudioClip c) {
			Console.WriteLine ($"sound: {gameObject.name} {what} {(c ? c.name : "nothing")} (mute {mute}, volume {volume}, pitch {pitch})");
		}

		internal override void OnDestroy () {
			base.OnDestroy ();
			if (isPlaying)
				Stop ();
		}
	}

	public static class Resources {
		// One clip a file under Resources/<path> beside the program, named as the file.
		public static Object[] LoadAll (string path) {
			var dir = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			if (!Directory.Exists (dir))
				return new Object[0];
			return Directory.GetFiles (dir).OrderBy (f => f).Select (f => new AudioClip { name = Path.GetFileNameWithoutExtension (f) }).ToArray ();
		}
	}

	public static class Debug {
		public static void LogWarning (object message) {
			Console.WriteLine ("warning: " + message);
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public enum UserAuthorization { WebCam }

	public class AsyncOperation {
		internal Action done;

		// The prompt is answered while a script waits on it.
		internal void Wait () {
			done ();
		}
	}

	public static class Application {
		// The user's answer to a permission request; the player sets it.
		public static bool userGrants = true;
		static bool answered;

		public static void OpenURL (string url) {
			Console.WriteLine ("url: opens " + url);
		}

		public static AsyncOperation RequestUserAuthorization (UserAuthorization mode) {
			answered = false;
			return new AsyncOperation { done = () => answered = true };
		}

		public static bool HasUserAuthorization (UserAuthorization mode) {
			return answered && userGrants;
		}
	}

	public class Texture : Object {
	}

	public class Material {
		public Texture mainTexture;
	}

	public struct WebCamDevice {
		public string name;
	}

	public class WebCamTexture : Texture {
		/// <summary>
		/// Always one device named Back Camera here, where Unity lists the machine's real cameras.
		/// </summary>
		public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { name = "Back Camera" } }; } }
		public bool isPlaying { get; private set; }
		string device;
		int width, height;

		public WebCamTexture (string deviceName, int requestedWidth, int requestedHeight, int requestedFPS) {
			device = deviceName; width = requestedWidth; height = requestedHeight;
		}

		public void Play () {
			isPlaying = true;
			Console.WriteLine ($"camera: {device} started at {width}x{height}");
		}

		public void Stop () {
			isPlaying = false;
			Console.WriteLine ($"camera: {device} stopped");
		}
	}

	public class RequireComponent : Attribute {
		public RequireComponent (Type requiredComponent) {
		}
	}
}
