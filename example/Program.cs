// The start: plays the Unity player's part, one typed command a line from standard input.
using System;
using System.Linq;

public static class Program {
	public static void Main (string[] args) {
		// Without --no-camera, the scene's permission request is granted.
		var scene = new Scene (!args.Contains ("--no-camera"));
		Console.WriteLine (scene.State ());
		string line;
		// Null at end of input ends the run.
		while ((line = Console.ReadLine ()) != null) {
			try {
				Console.WriteLine (scene.Run (line));
			} catch (Exception e) {
				// The player logs a script's exception and goes on.
				Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
		}
	}
}
