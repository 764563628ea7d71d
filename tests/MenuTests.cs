/*
 * Runs menu commands through Program.Do and checks the entry tweens, Play's pulse, the first-time
 * interstitial, the exit prompt from Escape or its button, the No and Yes answers and the Play and
 * Rate buttons. Run captures what the commands print, so tests can assert on ad, store and scene
 * lines.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MenuTests {
	// Runs the example's commands, as typed, and returns what they printed.
	internal static string Run (params string[] commands) {
		// Each call points Console output at a fresh writer and leaves it there, so the returned
		// text covers this call only.
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		foreach (string command in commands)
			Program.Do (command);
		return output.ToString ();
	}

	internal static Vector3 At (string name) {
		return GameObject.Find (name).transform.localPosition;
	}

	// Play's scale reaches 1.1 and comes back to 1 within a second.
	static void AssertPlayPulses () {
		// Fifty frames of 0.02 s cover one second; exact 1.1 and 1 must both appear among the
		// sampled x scales.
		float[] scales = Enumerable.Range (0, 50).Select (i => { Run ("wait 0.02"); return GameObject.Find ("Play").transform.localScale.x; }).ToArray ();
		Assert.Contains (1.1f, scales);
		Assert.Contains (1f, scales);
	}

	[Fact]
	public void MenuOpensWithItsTweensPulseAndInterstitial () {
		// Paused audio and a first-time flag are set first, so the menu must unpause and set up
		// the interstitial.
		AudioListener.pause = true;
		GameManager.Instance.firstTime = true;
		string output = Run ("menu", "wait 4");
		Assert.False (AudioListener.pause);
		Assert.Equal (new Vector3 (0.1f, 0.6f, 0), At ("Logo"));
		Assert.Equal (new Vector3 (2.3f, -1.74f, 0), At ("Play"));
		Assert.Equal (new Vector3 (-2.09f, -1.74f, 0), At ("Rateus"));
		Assert.Contains ("ads: interstitial ad set up", output);
		AssertPlayPulses ();
	}

	[Fact]
	public void MenuSetsUpNoInterstitialBeforeALevel () {
		GameManager.Instance.firstTime = false;
		Assert.DoesNotContain ("interstitial", Run ("menu"));
	}

	// Escape and the exit button show the prompt at one spot, but send the buttons to different ones.
	[Theory]
	[InlineData ("key escape", 6.62f, -6.66f, -1.74f)]
	[InlineData ("tap exitBtn", 14.51f, -13.99f, -3.61f)]
	public void ExitPromptOpens (string command, float playX, float rateusX, float y) {
		// Four seconds, 200 frames, run after the menu and after the command before positions are
		// read.
		Run ("menu", "wait 4", command, "wait 4");
		Assert.Equal (new Vector3 (playX, y, 0), At ("Play"));
		Assert.Equal (new Vector3 (rateusX, y, 0), At ("Rateus"));
		Assert.Equal (new Vector3 (-0.99f, 0.84f, 0), At ("ExitScreen"));
		Assert.False (Mainmenu.tick);
	}

	[Fact]
	public void NoButtonBringsTheMenuBack () {
		Run ("menu", "wait 4", "tap exitBtn", "wait 4", "tap noBtn", "wait 4");
		Assert.Equal (new Vector3 (2.3f, -1.74f, 0), At ("Play"));
		Assert.Equal (new Vector3 (-2.09f, -1.74f, 0), At ("Rateus"));
		Assert.Equal (new Vector3 (-0.99f, 23.2f, 0), At ("ExitScreen"));
		Assert.True (Mainmenu.tick);
		AssertPlayPulses ();
	}

	[Fact]
	public void YesButtonEndsTheProgram () {
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		// Main reads this text; the yes button sets quitAsked, so the loop stops before show runs,
		// and the flag stays set afterwards.
		Console.SetIn (new StringReader ("menu\ntap yesbtn\nshow\n"));
		Program.Main ();
		Assert.True (Application.quitAsked);
		Assert.DoesNotContain ("audio paused", output.ToString ());
	}

	[Fact]
	public void PlayButtonAsksForTheLevelSelection () {
		Run ("menu", "tap playBtn");
		Assert.Equal ("1_levelselection", Application.levelAsked);
	}

	[Fact]
	public void RateButtonOpensTheRatingPage () {
		Assert.Contains ("store: rating page opens", Run ("menu", "tap rateus"));
	}
}
