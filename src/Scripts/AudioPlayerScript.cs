/*
 * Plays sounds through one shared instance, looking up each clip by name among the clips loaded
 * from the Resources "Sounds" folder in Awake. One-shot sounds go through a single source. Looping
 * sounds use either the main loop source when there is no postfix, or a child object created for
 * each postfix key. A delayed main loop is counted down in Update, and stopping with an empty
 * postfix also cancels any pending delayed loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent (typeof (AudioSource))]
public class AudioPlayerScript : MonoBehaviour {
	public static AudioPlayerScript Instance;

	public AudioSource oneShotSoundsSource;
	public AudioSource loopSoundSource;
	public AudioSource[] sources;

	private float delayedLoopPlay = 0;
	private AudioClip delayedLoopClip;
	private AudioClip delayedClip;
	private bool canStop = false;
	/// <summary>
	/// Keyed by clip name, so Add throws if two loaded assets share a name.
	/// </summary>
	private Dictionary <string, AudioClip> sounds = new Dictionary <string, AudioClip>();
	private SortedList <string, GameObject> loopObjectsList = new SortedList<string, GameObject>();

	void Awake () {
		Instance = this;

		GetAllSounds();
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// canStop marks a pending delay. For example, a delay of 2 at 60 fps counts down over
		// about 120 frames, then plays the clip through the main loop source.
		if (delayedLoopPlay > 0 && canStop) {
			delayedLoopPlay -= Time.deltaTime;
			if (delayedLoopPlay <= 0) {
				delayedLoopPlay = 0;
				PlayLoopSound(delayedLoopClip);
			}
		}
	}

	private void GetAllSounds () {
		var clips = Resources.LoadAll ("Sounds");
		if (clips.Length > 0) {
			foreach (var c in clips) {
				// The cast throws if the folder holds an asset that is not an AudioClip.
				var clip = (AudioClip)c;
				sounds.Add (clip.name, clip);
			}
		} else {
			Debug.LogWarning ("Can't find sounds in dir _assets/Resources/Sounds_!");
		}
	}

	public void PlaySound (AudioClip clip) {
		if (clip) {
			// The passed clip only serves as a name key; the loaded clip with that name is what
			// plays.
			if (sounds.ContainsKey (clip.name))
				oneShotSoundsSource.PlayOneShot (sounds[clip.name]);
			else
				Debug.LogWarning ("Can't find audioclip with name : " + clip.name);
		} else {
			Debug.LogWarning ("Audioclip not attached to script");
		}
	}

	public void PlayLoopSound (AudioClip clip, float delay = 0, string postfix = "") {
		if (clip) {
			if (sounds.ContainsKey (clip.name)) {
				if (delay == 0) {
					if (postfix == string.Empty) {
						// A main loop that is already playing is left alone, so a second clip is
						// ignored until StopLoopSound is called.
						if (!loopSoundSource.isPlaying) {
							loopSoundSource.clip = sounds[clip.name];
							loopSoundSource.loop = true;
							loopSoundSource.Play();
						}
					} else if (!loopObjectsList.ContainsKey(postfix)) {
						CreateLoopObject(clip, postfix);
					}
				} else {
					// A delay ignores postfix and replaces any pending delayed clip.
					delayedLoopPlay = delay;
					delayedLoopClip = clip;
					canStop = true;
				}
			} else {
				Debug.LogWarning ("Can't find audioclip with name : " + clip.name);
			}
		} else {
			Debug.LogWarning ("Audioclip not attached to script");
		}
	}

	private void CreateLoopObject (AudioClip clip, string postfix) {
		var obj = new GameObject();
		obj.transform.parent = transform;
		obj.AddComponent<AudioSource>();
		obj.name = "LoopSoundObject_" + postfix;
		obj.GetComponent<AudioSource>().clip = sounds[clip.name];
		obj.GetComponent<AudioSource>().loop = true;
		obj.GetComponent<AudioSource>().Play();
		loopObjectsList.Add (postfix, obj);
	}

	public void StopLoopSound (string postfix = "") {
		if (postfix == string.Empty) {
			loopSoundSource.Stop();
			loopSoundSource.loop = false;
			loopSoundSource.clip = null;
			StopDelayedSound();
		} else if (loopObjectsList.ContainsKey(postfix)) {
			Destroy(loopObjectsList[postfix]);
			loopObjectsList.Remove(postfix);
		}
	}

	private void StopDelayedSound () {
		if (canStop) {
			canStop = false;
			delayedLoopPlay = 0;
			delayedLoopClip = null;
		}
	}

	public void MuteSounds (bool flag) {
		foreach (var s in sources)
			s.mute = flag;
	}

	public void SetLoopPitch (float value) {
		loopSoundSource.pitch = value;
	}

	public void SetLoopVolume (float value) {
		loopSoundSource.volume = value;
		if (loopObjectsList.Count > 0) {
			foreach (var o in loopObjectsList.Values)
				o.GetComponent<AudioSource>().volume = value;
		}
	}
}
