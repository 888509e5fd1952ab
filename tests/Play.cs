using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes as the start does, with PlayerPrefs in this run's own folder.</summary>
public static class Play
{
	[ModuleInitializer]
	internal static void Setup()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());
		SceneManager.sceneLoaded += Scenes.Build;
	}

	/// <summary>Launches the game with only the given prefs saved.</summary>
	public static GameCore Launch(params (string key, int value)[] prefs)
	{
		PlayerPrefs.DeleteAll();
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt(key, value);
		return Relaunch();
	}

	/// <summary>Launches the game and runs its first frames.</summary>
	public static GameCore Relaunch()
	{
		Host.Clear();
		SceneManager.LoadScene("init");
		Host.Run(0.05f);
		return GameCore.instance;
	}

	public static Collider Body => GameCore.instance.player.GetComponent<Collider>();

	/// <summary>The player's contact with the target, then a frame.</summary>
	public static void Touch(Component target)
	{
		target.SendMessage("OnTriggerEnter", Body);
		Host.Frame();
	}

	public static FollowerController Waiting => Object.FindObjectsOfType<FollowerController>().First(f => !f.follow);

	public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
}

public static class Is
{
	public static void Near(Vector3 expected, Vector3 actual) =>
		Xunit.Assert.True((expected - actual).magnitude < 1e-3f, $"expected {expected}, got {actual}");
}
