using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static instances and the stand-ins print to the console: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {
	readonly StringWriter output = new StringWriter ();

	public JobTests () {
		Console.SetOut (output);
	}

	[Fact]
	public void StartUpShowsTheSelectScreenWithTheFirstItemAndLoadsTheSounds () {
		var scene = new Scene ();
		Assert.Equal ("item 0, select screen, hologram off, light off, angle 0", scene.State ());
		Assert.Equal (-1, Screen.sleepTimeout);
		Assert.DoesNotContain ("warning", output.ToString ());
		scene.Run ("sound Hum");
		Assert.Contains ("plays once Hum", output.ToString ());
	}
}
