// Shared start for the game tests: a fresh engine with the example's scenes, at game_title, with a
// fresh persistent data folder and a fixed random seed; the engine's state is global, so tests run
// one at a time (see the assembly attribute in FrameworkTests).
using System;
using System.IO;
using System.Reflection;
using UnityEngine;


public abstract class GameTest : IDisposable
{
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		EngineHost.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		EngineHost.paceToClock = false;
		Time.timeScale = 1f;
		UnityEngine.Random.InitState(1);
		// statics that a new process would start with
		SetStatic(typeof(GameTitleControllerScript), "gameLogoState", 0);
		SetStatic(typeof(title_btn_start1), "createFlag", false);
		GameDataManager.gdNowScore = 0;
		GameDataManager.gdMaxScoreUpdateFlag = false;
		ButtonStop.isPaused = false;
		Console.SetOut(output);
		Scenes.Register();
		EngineHost.Boot("game_title");
	}

	/// <summary>A restart of the app on the same data folder.</summary>
	protected void Restart()
	{
		PlayerPrefs.Save();
		SetStatic(typeof(GameTitleControllerScript), "gameLogoState", 0);
		SetStatic(typeof(title_btn_start1), "createFlag", false);
		EngineHost.Boot("game_title");
	}

	public void Dispose()
	{
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		if (Directory.Exists(EngineHost.persistentDataPath)) Directory.Delete(EngineHost.persistentDataPath, true);
	}

	static void SetStatic(Type type, string field, object value)
	{
		type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
	}

	protected static GameObject Find(string path) { return Program.Find(path); }
	protected static T Get<T>(string path) { return Program.Find(path).GetComponent<T>(); }
	protected static void Click(string path, string method, int? arg = null) { Program.Click(path, method, arg); EngineHost.Frame(); }
	protected static void Frames(int count) { EngineHost.RunFrames(count); }

	/// <summary>Runs frames until the scene is active and its fade has ended.</summary>
	protected static void WaitScene(string scene)
	{
		for (int i = 0; i < 600 && (EngineHost.activeScene != scene || SceneChangeManager.Instance.isFade()); i++) EngineHost.Frame();
		Xunit.Assert.Equal(scene, EngineHost.activeScene);
	}

	protected string Printed() { return output.ToString(); }
}
