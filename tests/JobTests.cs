using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static, so these run one at a time, in this one class.
public class JobTests {

	/// <summary>
	/// Each fragment ends in "; " so fragments can be concatenated. At full time scale, the 100
	/// frames in Fall are 2 s of game time, all spent at tilt -1.
	/// </summary>
	const string Play = "click bt_play; ";
	const string Fall = "click bt_play; tilt -1; frames 100; ";
	const string VoteSlideIn = "click bt_exit; frames 30; ";
	/// <summary>
	/// Taps are in pixels from the bottom left. GUI.Button flips y against the screen height of
	/// 1080 before its hit test.
	/// </summary>
	const string Yes = "tap 577 410; ";
	const string No = "tap 1342 410; ";
	/// <summary>
	/// Reloading main_menu rebuilds it with fresh scripts, which start again on the next frame or
	/// click.
	/// </summary>
	const string BackToMenu = "click bt_authors; click bt_back; ";
	const string PauseIcon = "tap 1800 1000; frames 1; ";

	// Runs the commands, separated by "; ", through the example and returns what it printed.
	static string Run (string commands, RuntimePlatform platform = RuntimePlatform.WindowsPlayer) {
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		// A new launch starts with the statics that Start falls back on at their defaults.
		GameController.isSoundON = 0;
		try {
			Program.Run(platform, new StringReader(commands.Replace("; ", "\n")));
		} finally {
			Console.SetOut(console);
		}
		// Removing \r lets the expected "\n" line ends match where WriteLine writes \r\n.
		return output.ToString().Replace("\r", "");
	}

	// What each show printed, after what came before the first.
	static string[] Shows (string output) { return output.Split("\nlevel "); }

	[Fact]
	public void PlayLoadsTheLevel () {
		Assert.Contains("level level1\n", Run(Play + "show"));
	}

	[Fact]
	public void AuthorsShowsTheCreditsAndGoesBack () {
		// One frame starts the Authors script and runs its OnGUI. Without that frame, the credits
		// text would not be in the show.
		var output = Run("click bt_authors; frames 1; show; click bt_back; show");
		Assert.Contains("Authors:\nJordan Miller", output);
		// bt_back's load is flushed at the end of the click, so the last show opens with
		// main_menu.
		Assert.StartsWith("main_menu\n", Shows(output)[^1]);
	}

	[Fact]
	public void MusicSettingTurnsTheLevelMusicOff () {
		// The level runs for 10 frames so there is time for the music to start, which the setting
		// must prevent.
		var output = Run("click bt_music; frames 1; show; " + Play + "frames 10");
		Assert.Contains("bt_music 0 0 music_off\n", output);
		Assert.Contains("isMusicON=1", output);
		Assert.DoesNotContain("play music", output);
	}

	[Fact]
	public void SoundsSettingSilencesTheJump () {
		// The coin must still sound, so the setting is expected to silence only the jump.
		var output = Run("click bt_sounds; frames 1; show; " + Play + "frames 60");
		Assert.Contains("isSoundON = 1\n", output);
		Assert.Contains("bt_sounds 0 0 sound_off\n", output);
		Assert.DoesNotContain("sound jump", output);
		Assert.Contains("sound coin", output);
	}

	[Fact]
	public void RateMeAndMoreGamesOpenTheStore () {
		var output = Run("click bt_rate_me; click bt_more_games");
		Assert.Contains("open market://details?id=com.examplestudio.scarygame\nopen market://search?q=pub:Example Studio\n", output);
	}

	[Fact]
	public void ExitAsksForARatingThenToExit () {
		// The second Yes quits, so the trailing show never runs. The last show is the one before
		// that Yes, and the log ends at quit.
		var output = Run(VoteSlideIn + "show; " + Yes + BackToMenu + VoteSlideIn + "show; " + Yes + "show");
		Assert.Contains("Do you like the app?", output);
		Assert.Contains("open market://details?id=com.examplestudio.scarygame\n", output);
		Assert.Contains("Exit game?", Shows(output)[^1]);
		Assert.Contains("isVoted=1", Shows(output)[^1]);
		Assert.EndsWith("quit\n", output);
	}

	[Fact]
	public void NoOnTheRatingDialogQuits () {
		// No quits at once, so the show after it never runs.
		Assert.EndsWith("quit\n", Run(VoteSlideIn + No + "show"));
	}

	[Fact]
	public void ExitDialogIgnoresClicksAndNoClosesIt () {
		var output = Run(VoteSlideIn + Yes + "click bt_exit; frames 1; show");
		Assert.Contains("Do you like the app?", Shows(output)[^1]);
		// No on the exit question closes the dialog without quitting.
		output = Run(VoteSlideIn + Yes + BackToMenu + VoteSlideIn + No + "frames 1; show");
		Assert.DoesNotContain("Exit game?", Shows(output)[^1]);
		Assert.DoesNotContain("quit", output);
	}

	[Fact]
	public void PlayerBouncesAndTheCameraFollowsAboveZero () {
		// The player starts above platform1. The 100 frames at tilt -1 carry the player left and
		// below zero, while the camera's y stays exactly 0.
		var output = Run(Play + "frames 40; show; tilt -1; frames 100; show");
		Assert.Contains("sound jump", output);
		Assert.Contains("platform1 0 0 on\n", output);
		Assert.Matches(@"Player -[\d.]+ -[\d.]+ on\n", Shows(output)[^1]);
		Assert.Matches(@"Main Camera -[\d.]+ 0\n", Shows(output)[^1]);
	}

	[Fact]
	public void PlatformAboveThePlayerStaysOff () {
		Assert.Contains("platform2 2 3 off\n", Run(Play + "frames 5; show"));
	}

	[Fact]
	public void CoinScoresAndItsStarGoes () {
		var output = Run(Play + "frames 60; show; frames 60; show");
		Assert.Contains("sound coin", output);
		// Show lists objects before texts, so the clone's line is followed directly by the score
		// label. Build took the star template out of the scene, so a star in the last show could
		// only be the clone.
		Assert.Contains("star(Clone) 0 3\nScore: 10\n", output);
		Assert.Contains("score 10 ", output);
		Assert.DoesNotContain("coin1", Shows(output)[^1]);
		Assert.DoesNotContain("star", Shows(output)[^1]);
	}

	[Fact]
	public void FallingEndsTheRun () {
		// The first show has the player dead but no game over yet. The 150 further frames end the
		// run. The later pause tap leaves paused False, and bt_restart under the monster reloads
		// level1 as the last output.
		var output = Run(Fall + "show; frames 150; " + PauseIcon + "show; click bt_restart");
		Assert.Contains("play music\nstop music\n", output);
		Assert.Matches(@"monster -[\d.]+ 0\n", output);
		Assert.Contains("dead True gameover False", output);
		Assert.Contains("gameover True paused False\n", Shows(output)[^1]);
		Assert.EndsWith("load level1\n", output);
	}

	[Fact]
	public void PauseStallsTheGameOverTimer () {
		// At time scale 0, Frame's deltaTime is 0, so the 300 paused frames add no game time. The
		// game over comes only in the 150 frames after the second tap.
		var output = Run(Fall + PauseIcon + "frames 300; show; " + PauseIcon + "frames 150; show");
				// Index 1 is the first show; index 0 is the output before it.
				var paused = Shows(output)[1];
		Assert.Contains("timeScale 0\n", paused);
		Assert.EndsWith("dead True gameover False paused True", paused);
		Assert.DoesNotContain("bt_resume", paused);
		Assert.Contains("gameover True", Shows(output)[^1]);
	}

	[Fact]
	public void PauseIconPausesAndEachWayOutEndsIt () {
		// Before any pause, bt_resume is not active, so Click prints "no bt_resume".
		var output = Run(Play + "click bt_resume; " + PauseIcon + "show; " + PauseIcon + "show");
		Assert.Contains("no bt_resume\n", output);
		Assert.Contains("timeScale 0\n", output);
		Assert.Contains("pause 0.9 0.9 play\npausedMenu 0 0\nbt_resume 0 0\n", output);
		Assert.Contains("timeScale 1\n", Shows(output)[^1]);
		Assert.Contains("paused False\n", Shows(output)[^1]);
		// This run tries resume, restart and menu in turn, and each must leave time scale 1 and
		// the game unpaused.
		var shows = Shows(Run(Play + PauseIcon + "click bt_resume; show; " + PauseIcon + "click bt_restart; " + PauseIcon + "click bt_menu; show"));
		Assert.StartsWith("level1\ntimeScale 1\n", shows[1]);
		Assert.Contains("paused False\n", shows[1]);
		// The restart's load line is printed after the first show, so it falls in that show's
		// segment.
		Assert.Contains("\nload level1\n", shows[1]);
		Assert.StartsWith("main_menu\ntimeScale 1\n", shows[2]);
	}

	[Fact]
	public void AdShowsOnEveryThirdMenuStartOnAndroid () {
		var commands = "frames 1; " + BackToMenu + "frames 1; " + BackToMenu + "frames 1; " + BackToMenu + "frames 1";
		var output = Run(commands, RuntimePlatform.Android);
		// Only the first letter of each event name is kept: L for loaded, O for opened.
		var events = Regex.Matches(output, "Interstitial(Loaded|Opened)").Select(m => m.Groups[1].Value[0]);
		// Over four menu starts, an ad opens on the first start and the fourth.
		Assert.Equal("LOLLLO", string.Concat(events));
		Assert.Equal(3, Regex.Matches(output, "interstitial destroyed").Count);
		// Off Android, the same commands print no interstitial handler output.
		Assert.DoesNotContain("HandleInterstitial", Run(commands));
	}

	[Fact]
	public void PauseIconHitAreaFollowsTheScreenRatio () {
		Assert.Contains("paused True\n", Run(Play + "frames 1; tap 1800 800; frames 1; show", RuntimePlatform.Android));
	}
}
