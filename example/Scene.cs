// The scene of the hologram app, built in code as the Unity player would load it, and the button presses it takes.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Only z and w are read, so this is the turn about the z axis: a quaternion turning by a about z
/// has z = sin(a/2) and w = cos(a/2), hence 2·atan2(z, w) in degrees.
/// </summary>
public class Scene {
	/// <summary>
	/// Length of one simulated frame in seconds; Wait sends one Update per step with this
	/// deltaTime.
	/// </summary>
	const float FrameTime = 0.02f;

	public GameObject selectContainer = new GameObject (), gameContainer = new GameObject (), hologramLight = new GameObject ();
	public GameObject[] items = Objects ("Item"), holograms = Objects ("Hologram");
	public SelectManager selectManager;
	public GameManager gameManager;
	public AudioPlayerScript audioPlayer;
	public WebCamHandler webCam;
	public OpenUrl rateButton;
	/// <summary>
	/// The objects that receive Awake, Start and Update, in the order listed.
	/// </summary>
	GameObject[] scripted;

	/// <summary>
	/// userGrants is set first and every field is assigned before Awake and then Start go out, so
	/// the permission answer and all references are in place when those messages run.
	/// </summary>
	public Scene (bool cameraAllowed = true, bool android = true) {
		Application.userGrants = cameraAllowed;
		hologramLight.SetActive (false);
		selectManager = Add<SelectManager> ("Select");
		selectManager.selectContainer = selectContainer;
		selectManager.gameContainer = gameContainer;
		selectManager.items = items;
		gameManager = Add<GameManager> ("Game");
		gameManager.holograms = holograms;
		gameManager.hologramLight = hologramLight;
		// Empty when no Resources/Sounds folder exists beside the program.
		gameManager.sounds = Resources.LoadAll ("Sounds").Cast<AudioClip> ().ToArray ();
		audioPlayer = Add<AudioPlayerScript> ("Audio");
		audioPlayer.oneShotSoundsSource = audioPlayer.gameObject.AddComponent<AudioSource> ();
		audioPlayer.loopSoundSource = audioPlayer.gameObject.AddComponent<AudioSource> ();
		audioPlayer.sources = new[] { audioPlayer.oneShotSoundsSource, audioPlayer.loopSoundSource };
		webCam = Add<WebCamHandler> ("Camera");
		webCam.gameObject.AddComponent<UITexture> ();
		rateButton = Add<OpenUrl> ("Rate");
		rateButton.andoidURL = "market://details?id=com.hologram";
		rateButton.android = android;
		scripted = new[] { selectManager.gameObject, gameManager.gameObject, audioPlayer.gameObject, webCam.gameObject, rateButton.gameObject };
		Send ("Awake");
		Send ("Start");
	}

	static GameObject[] Objects (string name) {
		return Enumerable.Range (0, 3).Select (i => {
			var o = new GameObject { name = name + i };
			o.SetActive (false);
			return o;
		}).ToArray ();
	}

	T Add<T> (string name) where T : Component, new() {
		return new GameObject { name = name }.AddComponent<T> ();
	}

	void Send (string message) {
		foreach (var o in scripted)
			o.SendMessage (message);
	}

	void Wait (float seconds) {
		// Half a frame comes off the limit so float drift in t cannot add a frame: for 0.5 the
		// loop runs t = 0, 0.02 … 0.48, which is 25 frames; zero or a negative time runs none.
		for (var t = 0f; t < seconds - FrameTime / 2; t += FrameTime) {
			Time.deltaTime = FrameTime;
			Send ("Update");
		}
	}

	/// <summary>
	/// Index of the first active item, or -1 when none is active.
	/// </summary>
	int ShownItem { get { return Array.FindIndex (items, i => i.activeSelf); } }

	float Angle { get {
		var r = holograms[ShownItem].transform.rotation;
		var angle = 2 * Math.Atan2 (r.z, r.w) * 180 / Math.PI;
		// Folds negative angles into 0 to 360: −50 gives (−50 + 360) % 360 = 310.
		return (float)((angle % 360 + 360) % 360);
	} }

	public string State () {
		return string.Format (CultureInfo.InvariantCulture, "item {0}, {1} screen, hologram {2}, light {3}, angle {4:0}", ShownItem,
			selectContainer.activeSelf ? "select" : "game", holograms.Any (h => h.activeSelf) ? "on" : "off", hologramLight.activeSelf ? "on" : "off", Angle);
	}

	// One command, as a button press or call the scene would make; returns the state line after it.
	public string Run (string line) {
		// Runs of spaces are skipped; an empty line gives no words, so Word (0) is empty and the
		// default case reports it.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string Word (int i) { return words.Length > i ? words[i] : ""; }
		// A missing number counts as 0; text that is not a number makes float.Parse throw, which
		// Main catches and prints.
		float Number (int i) { return words.Length > i ? float.Parse (words[i], CultureInfo.InvariantCulture) : 0; }
		// Null without a name; otherwise the loaded clip of that name, or else a new clip that is
		// not among the loaded sounds.
		AudioClip Clip () { return words.Length < 2 ? null : gameManager.sounds.FirstOrDefault (c => c.name == words[1]) ?? new AudioClip { name = words[1] }; }
		switch (Word (0)) {
		case "left": selectManager.SwitchLeft (); break;
		case "right": selectManager.SwitchRight (); break;
		case "load": selectManager.Load (); break;
		case "tap": gameManager.Action (); break;
		case "back": selectManager.Close (); break;
		case "wait": Wait (Number (1)); break;
		// Sent as a message, so nothing happens while the button's object is inactive.
		case "rate": rateButton.gameObject.SendMessage ("OnClick"); break;
		case "sound": audioPlayer.PlaySound (Clip ()); break;
		case "loop": audioPlayer.PlayLoopSound (Clip (), Number (2), Word (3)); break;
		case "stop": audioPlayer.StopLoopSound (Word (1)); break;
		case "mute": audioPlayer.MuteSounds (Word (1) == "on"); break;
		case "pitch": audioPlayer.SetLoopPitch (Number (1)); break;
		case "volume": audioPlayer.SetLoopVolume (Number (1)); break;
		// A camera command with any other second word falls to the default case.
		case "camera" when Word (1) == "on": webCam.StartWebCam (); break;
		case "camera" when Word (1) == "off": webCam.StopWebCam (); break;
		default: Console.WriteLine ("unknown command: " + line); break;
		}
		return State ();
	}
}
