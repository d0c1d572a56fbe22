using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh engine with its own PlayerPrefs folder, and sees the log.
public abstract class TestScene : IDisposable
{
	protected readonly List<string> Log = new List<string>();
	/// <summary>
	/// A new folder per test instance, so no prefs carry over between tests.
	/// </summary>
	readonly string prefsDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected TestScene()
	{
		// The variable must be set before the reload so the prefs load from the new, empty folder.
		// Because it, the engine and the log listener are all process-wide, the tests run one at a
		// time.
		Environment.SetEnvironmentVariable("GAME_PREFS_DIR", prefsDir);
		PlayerPrefs.Reload();
		Engine.Reset();
		// A fixed seed makes spawn points and zombie deals repeat from run to run.
		UnityEngine.Random.InitState(1);
		Debug.Listener = Log.Add;
	}

	protected GameScene Start(string game = null, params string[] flags)
	{
		return GameScene.Build(game, flags);
	}

	// A launch after the tutorial's end, with the shop items bought as a completed purchase leaves them.
	protected static void Returning(params int[] bought)
	{
		// 5 is what ending the tutorial saves.
		PlayerPrefs.SetInt("TutorialNo", 5);
		foreach (int no in bought) PlayerPrefs.SetInt("ShopSQBought" + no, 1);
	}

	// How far a look input held for a second tilts (x) and turns (y) the camera, in degrees.
	protected static Vector3 Turned(GameScene scene, string input)
	{
		Vector3 before = scene.CameraObj.transform.eulerAngles;
		scene.Command(input);
		scene.Frames(30);
		// Every number in the input is set to 0 to release it: "gyro 0 -1 0" becomes "gyro 0 0 0".
		scene.Command(Regex.Replace(input, @"-?[\d.]+", "0"));
		Vector3 after = scene.CameraObj.transform.eulerAngles;
		// DeltaAngle gives the signed shortest turn, so 350 to 10 degrees reads as 20, not -340.
		return new Vector3(Mathf.DeltaAngle(before.x, after.x), Mathf.DeltaAngle(before.y, after.y), 0f);
	}

	public void Dispose()
	{
		// The console listener is restored before the folder goes, so later logging does not feed
		// this test's list.
		Debug.Listener = Console.WriteLine;
		if (Directory.Exists(prefsDir)) Directory.Delete(prefsDir, true);
	}
}
