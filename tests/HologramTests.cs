/*
 * xUnit builds a new instance for each test, so each test gets a fresh Scene, whose start-up
 * output lands in a StringWriter that replaces the console. Tests drive the scene with the same
 * typed commands Main reads. They then check the returned state line, the lines the devices
 * printed and fields of the scene's objects. Tests that need other start options replace the scene
 * with a new one.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static instances and the stand-ins print to the console: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class HologramTests {
	readonly StringWriter output = new StringWriter ();
	Scene scene;

	public HologramTests () {
		// Redirected before the scene is built so the output of Awake and Start is captured too.
		Console.SetOut (output);
		scene = new Scene ();
	}

	// Runs the commands; returns what the devices printed, then the last state line.
	string Run (params string[] commands) {
		// Cleared so the result holds only what these commands print, not start-up output or
		// earlier commands.
		output.GetStringBuilder ().Clear ();
		var state = "";
		foreach (var c in commands)
			state = scene.Run (c);
		// Device lines come first and the state line last, so StartsWith checks a printed line and
		// EndsWith the state.
		return output + state;
	}

	[Fact]
	public void StartUpShowsTheSelectScreenWithTheFirstItemAndLoadsTheSounds () {
		Assert.Equal ("item 0, select screen, hologram off, light off, angle 0", scene.State ());
		// -1 is SleepTimeout.NeverSleep.
		Assert.Equal (-1, Screen.sleepTimeout);
		Assert.DoesNotContain ("warning", output.ToString ());
		// Needs a file named Hum under Resources/Sounds beside the test program, since the sounds
		// are loaded from there.
		Assert.Contains ("plays once Hum", Run ("sound Hum"));
	}

	[Fact]
	public void BrowsingWrapsAtBothEndsAndShowsOneItemAtATime () {
		// From item 0, left wraps to the last item, 2, and right from 2 wraps back to 0.
		Assert.StartsWith ("item 2,", Run ("left"));
		Assert.StartsWith ("item 0,", Run ("right"));
		Assert.StartsWith ("item 1,", Run ("right"));
		Assert.Single (scene.items, i => i.activeSelf);
	}

	[Fact]
	public void LoadOpensTheShownItemsHologramOnTheGameScreen () {
		Assert.EndsWith ("item 1, game screen, hologram off, light off, angle 0", Run ("right", "load"));
		Run ("tap");
		// The hologram shown is the one with the loaded item's index, 1.
		Assert.Equal (new[] { false, true, false }, scene.holograms.Select (h => h.activeSelf));
	}

	[Fact]
	public void TapTurnsHologramLightAndASoundOnThenOff () {
		var on = Run ("load", "tap");
		Assert.EndsWith ("hologram on, light on, angle 0", on);
		// Any loaded clip's name passes, so the test does not fix which sound a tap plays.
		Assert.Contains (scene.gameManager.sounds, c => on.StartsWith ("sound: Audio plays once " + c.name + " "));
		Assert.Equal ("item 0, game screen, hologram off, light off, angle 0", Run ("tap"));
	}

	[Fact]
	public void TheHologramSpinsOnlyWhileOn () {
		// Wait 0.5 is 25 frames; the second call expects the same 310, so turning the hologram off
		// also stops its turning.
		Assert.EndsWith ("angle 310", Run ("load", "tap", "wait 0.5"));
		Assert.EndsWith ("angle 310", Run ("tap", "wait 0.5"));
	}

	[Fact]
	public void BackShowsTheSelectScreenAndTurnsHologramAndLightOff () {
		Assert.EndsWith ("item 0, select screen, hologram off, light off, angle 0", Run ("load", "tap", "back"));
	}

	[Fact]
	public void PlaySoundPlaysOnlyALoadedClip () {
		Assert.StartsWith ("sound: Audio plays once Chime (mute False, volume 1, pitch 1)", Run ("sound Chime"));
		// A warning, and the state line next: nothing played.
		Assert.StartsWith ("warning: Can't find audioclip with name : Nope" + Environment.NewLine + "item 0", Run ("sound Nope"));
		// With no name Clip gives null.
		Assert.StartsWith ("warning: Audioclip not attached to script" + Environment.NewLine + "item 0", Run ("sound"));
	}

	[Fact]
	public void ADelayedLoopStartsOnceTheDelayIsUsedUpAndStopCancelsIt () {
		var source = scene.audioPlayer.loopSoundSource;
		// 0.4 s is 20 frames, short of the 0.5 delay; the further 0.2 crosses it.
		Run ("loop Hum 0.5", "wait 0.4");
		Assert.False (source.isPlaying);
		Assert.StartsWith ("sound: Audio loops Hum", Run ("wait 0.2"));
		// The second loop is stopped before its delay runs out, so after a full second nothing
		// plays and the clip is cleared.
		Run ("stop", "loop Hum 0.5", "stop", "wait 1");
		Assert.False (source.isPlaying);
		Assert.Null (source.clip);
	}

	[Fact]
	public void ANamedLoopPlaysOnItsOwnObjectUntilStoppedByName () {
		// The fourth word names the loop, which plays on an object named after it.
		Assert.StartsWith ("sound: LoopSoundObject_a loops Chime", Run ("loop Chime 0 a"));
		Run ("loop Chime 0 a", "loop Hum");
		// The volume set before stop shows in the named object's stop line and also reaches the
		// main loop source, which keeps playing.
		Assert.StartsWith ("sound: LoopSoundObject_a stops Chime (mute False, volume 0.5, pitch 1)", Run ("volume 0.5", "stop a"));
		Assert.True (scene.audioPlayer.loopSoundSource.isPlaying);
		Assert.Equal (0.5f, scene.audioPlayer.loopSoundSource.volume);
	}

	[Fact]
	public void MuteAndPitchReachTheSources () {
		Run ("mute on", "pitch 2");
		Assert.All (scene.audioPlayer.sources, s => Assert.True (s.mute));
		Assert.Equal (2, scene.audioPlayer.loopSoundSource.pitch);
		Run ("mute off");
		Assert.All (scene.audioPlayer.sources, s => Assert.False (s.mute));
	}

	[Fact]
	public void AGrantedCameraShowsOnTheTextureAndStopsAndRestarts () {
		// The default scene allows the camera, so Start has already started it.
		var texture = scene.webCam.GetComponent<UITexture> ();
		var camera = Assert.IsType<WebCamTexture> (texture.mainTexture);
		Assert.Same (camera, texture.material.mainTexture);
		Assert.True (camera.isPlaying);
		Run ("camera off");
		Assert.False (camera.isPlaying);
		Run ("camera on");
		Assert.True (camera.isPlaying);
	}

	[Fact]
	public void ARefusedCameraStartsNoCamera () {
		output.GetStringBuilder ().Clear ();
		// Each Scene constructor sets Application.userGrants, so this refusal does not carry over
		// to later tests.
		scene = new Scene (cameraAllowed: false);
		Assert.Null (scene.webCam.GetComponent<UITexture> ().mainTexture);
		Assert.DoesNotContain ("camera:", output.ToString ());
	}

	[Fact]
	public void RateOpensTheAndroidUrlAndHidesWhenNotOnAndroid () {
		Assert.StartsWith ("url: opens market://details?id=com.hologram", Run ("rate"));
		scene = new Scene (android: false);
		Assert.False (scene.rateButton.gameObject.activeSelf);
	}
}
