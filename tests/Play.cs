// The tests' start: the game's own start (FarmHost) on a saved-game file of the test's own.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	protected readonly string Prefs = Path.Combine(Path.GetTempPath(), "farm-test-" + Guid.NewGuid().ToString("N") + ".prefs");
	protected FarmHost Game;

	protected static MainCameraScript Main { get { return MainCameraScript.Instance; } }
	// Every timer in the game counts seconds since 1970 (MainCameraScript.Jan1st1970).
	protected static long Now { get { return (long)(DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds; } }
	protected static KhoScript Kho { get { return KhoScript.mKho; } }

	/// <summary>A new game: nothing saved, the guide on.</summary>
	protected FarmHost NewGame() { return Start(null); }

	/// <summary>A saved game past the guide; save writes more of it (PlayerPrefs) before the start.</summary>
	protected FarmHost SavedGame(Action save = null)
	{
		return Start(() =>
		{
			PlayerPrefs.SetInt("First", 1);
			PlayerPrefs.SetInt("LEVEL", 1);
			PlayerPrefs.SetInt("COIN", 20000);
			PlayerPrefs.SetInt("RUBI", 100);
			PlayerPrefs.SetInt("NUMK1", 1);
			PlayerPrefs.SetInt("NUMK2", 1);
			if (save != null) save();
		});
	}

	/// <summary>Starts the game again on the same file, as the next start of the game would.</summary>
	protected FarmHost Restart() { return Start(() => { }); }

	FarmHost Start(Action save)
	{
		if (Game != null) Game.Dispose();
		PlayerPrefs.FilePath = Prefs;
		if (save != null) save();
		Game = new FarmHost(Prefs);
		// Frames run as fast as they can; timers that would take minutes are set back instead.
		Engine.RealTime = false;
		return Game;
	}

	/// <summary>Runs the player's commands in order; returns what the screen shows after the last.</summary>
	protected string Do(params string[] commands)
	{
		string screen = null;
		foreach (string c in commands) screen = Game.Do(c);
		return screen;
	}

	/// <summary>Fails with what the game threw, if it threw (the engine logs it and goes on, as Unity does).</summary>
	protected static void NoFaults() { Assert.True(Engine.Exceptions.Count == 0, string.Join("\n", Engine.Exceptions.Select(e => e.GetType().Name + ": " + e.Message + " " + e.StackTrace))); }

	public void Dispose()
	{
		if (Game != null) Game.Dispose();
		File.Delete(Prefs);
	}
}
