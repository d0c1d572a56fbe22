using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh engine with its own PlayerPrefs folder, and sees the log.
public abstract class TestScene : IDisposable
{
	protected readonly List<string> Log = new List<string>();
	readonly string prefsDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected TestScene()
	{
		Environment.SetEnvironmentVariable("GAME_PREFS_DIR", prefsDir);
		PlayerPrefs.Reload();
		Engine.Reset();
		UnityEngine.Random.InitState(1);
		Debug.Listener = Log.Add;
	}

	protected GameScene Start(string game = null, params string[] flags)
	{
		return GameScene.Build(game, flags);
	}

	public void Dispose()
	{
		Debug.Listener = Console.WriteLine;
		if (Directory.Exists(prefsDir)) Directory.Delete(prefsDir, true);
	}
}
