/*
 * Runs the compiled example as a child process under faketime with a chosen start time, then
 * checks what it printed. Run builds the faketime command, waits for exit and returns the output
 * split into lines. Lines keeps the lines with one prefix and strips it, so index k is the k-th
 * once-a-second report. Each test picks a start time and a run length, then compares hand angles,
 * label texts or food heights at given reports.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// Each test runs the example under faketime at its date and reads what it prints once a second.
public class ClockTests {

	static string[] Run (string date, params string[] args) {
		// Standard output must be redirected so ReadToEnd can capture the reports.
		ProcessStartInfo start = new ProcessStartInfo ("faketime") { RedirectStandardOutput = true };
		// The example's arguments go last, so its own last argument is the run length in seconds.
		foreach (string arg in new[] { "-f", "@" + date, "dotnet", Path.Combine (AppContext.BaseDirectory, "example.dll") }.Concat (args))
			start.ArgumentList.Add (arg);
		using (Process process = Process.Start (start)) {
			// Reading to the end before WaitForExit keeps the child from stalling on a full output
			// pipe.
			string output = process.StandardOutput.ReadToEnd ();
			process.WaitForExit ();
			return output.Split ('\n');
		}
	}

	/// <summary>
	/// For example, "food: 55 55 55 55" with prefix "food: " gives "55 55 55 55".
	/// </summary>
	static string[] Lines (string[] output, string prefix) {
		return output.Where (line => line.StartsWith (prefix)).Select (line => line.Substring (prefix.Length)).ToArray ();
	}

	[Fact]
	public void HandsJumpInStepsOrTurnSmoothly () {
		Assert.Equal ("-540 -180 -90 -240 -306", Lines (Run ("2026-07-05 18:30:15", "1"), "hands: ")[0]);

		// With "analog" the angles include part of the current second, so the next lines check
		// ranges rather than exact values.
		float[] angles = Lines (Run ("2026-07-05 18:30:15", "analog", "1"), "hands: ")[0].Split (' ').Select (float.Parse).ToArray ();
		// At 18:30:15 and up to a second more.
		Assert.InRange (angles[0], -555.134f, -555.125f);
		Assert.InRange (angles[1], -6661.6f, -6661.5f);
		Assert.InRange (angles[2], -399696f, -399690f);
		// The last two hands read the same in both modes.
		Assert.Equal (new[] { -240f, -306f }, angles.Skip (3));
	}

	[Fact]
	public void CountsDownToTheMealWithTheFoodHeld () {
		string[] output = Run ("2026-07-05 18:30:15", "1");
		Assert.Equal ("İSTANBUL | İFTAR VAKTi | 2:17:45 |  | Ramazan | 8", Lines (output, "labels: ")[0]);
		Assert.Equal ("55 55 55 55", Lines (output, "food: ")[0]);
	}

	[Fact]
	public void DropsTheFoodAtMealTimeAndPutsItBack () {
		string[] output = Run ("2026-07-05 21:00:00", "6");
		Assert.All (Lines (output, "labels: "), labels => Assert.Equal ("İSTANBUL | İFTAR VAKTi | 0:0:0 | Yemek Zamanı :) | Ramazan | 8", labels));
		float[][] food = Lines (output, "food: ").Select (line => line.Split (' ').Select (float.Parse).ToArray ()).ToArray ();
		// It falls past -58 after about five seconds, then starts again from 55.
		Assert.All (food[4], height => Assert.InRange (height, -58f, 0f));
		Assert.All (food[5], height => Assert.InRange (height, 50f, 55f));
	}

	[Theory]
	[InlineData ("2026-12-13 12:00:00")]
	[InlineData ("2026-06-27 12:00:00")]
	[InlineData ("2026-07-28 12:00:00")]
	public void WishesAHappyHolidayOutsideThePeriod (string date) {
		string[] output = Run (date, "1");
		Assert.Equal ("İSTANBUL | İFTAR VAKTi | Hayırlı Bayramlar", Lines (output, "labels: ")[0]);
		Assert.Equal ("55 55 55 55", Lines (output, "food: ")[0]);
	}

	[Theory]
	[InlineData ("2026-06-28 18:55:10", "1:53:50 |  | Ramazan | 1")]
	[InlineData ("2026-07-27 12:00:00", "8:35:0 |  | Ramazan | 30")]
	public void TakesTheFastingDayAndMealTimeFromTheTable (string date, string countdown) {
		Assert.Equal ("İSTANBUL | İFTAR VAKTi | " + countdown, Lines (Run (date, "1"), "labels: ")[0]);
	}

	[Fact]
	public void MealTimeStartsAtTheMealSecond () {
		// Two seconds give two reports, one second apart, on either side of the meal second.
		string[] labels = Lines (Run ("2026-07-05 20:47:59", "2"), "labels: ");
		Assert.Equal ("İSTANBUL | İFTAR VAKTi | 0:0:1 |  | Ramazan | 8", labels[0]);
		Assert.Equal ("İSTANBUL | İFTAR VAKTi | 0:0:0 | Yemek Zamanı :) | Ramazan | 8", labels[1]);
	}
}
