// The start: does Unity's part on the engine stand-in (loads the game's scenes, runs frames, passes
// input) and plays the game from typed commands, one a line, each followed by its frames:
//   frames N | tap X Y | key Escape | click PATH METHOD [ARG] | slide PATH VALUE | pause | resume | show
// Options: --data DIR sets the persistent data folder, --seed N the random seed. The argument "framework" runs the framework example.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "framework") {
			FrameworkExample.Run();
			return 0;
		}
		int seed = Array.IndexOf(args, "--seed");
		if (seed >= 0 && seed + 1 < args.Length) UnityEngine.Random.InitState(int.Parse(args[seed + 1]));
		int data = Array.IndexOf(args, "--data");
		if (data >= 0 && data + 1 < args.Length) EngineHost.persistentDataPath = Path.GetFullPath(args[data + 1]);
		EngineHost.paceToClock = true;
		Scenes.Register();
		EngineHost.Boot("game_title");
		string line;
		while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null) {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			try {
				Command(w);
			} catch (Exception e) {
				Console.WriteLine("! " + e.Message);
			}
		}
		PlayerPrefs.Save();
		return 0;
	}

	static void Command(string[] w)
	{
		switch (w[0]) {
		case "frames": EngineHost.RunFrames(int.Parse(w[1])); return;
		case "tap": EngineHost.Press(float.Parse(w[1]), float.Parse(w[2])); break;
		case "key": EngineHost.HoldKey(Enum.Parse<KeyCode>(w[1])); break;
		case "click": Click(w[1], w[2], w.Length > 3 ? int.Parse(w[3]) : (int?)null); break;
		case "slide": Find(w[1]).GetComponent<Slider>().value = float.Parse(w[2]); break;
		case "pause": EngineHost.SendApplicationPause(true); break;
		case "resume": EngineHost.SendApplicationPause(false); break;
		case "show": Console.Write(Scenes.Show()); return;
		default: Console.WriteLine("! unknown command: " + w[0]); return;
		}
		EngineHost.Frame();
	}

	/// <summary>What a button or event trigger on that object does: the named method on its components.</summary>
	public static void Click(string path, string method, int? arg)
	{
		var go = Find(path);
		if (method == "OnMouseUpAsButton") {
			EngineHost.SendMouseUpAsButton(go);
			return;
		}
		bool called = false;
		foreach (var c in go.GetComponents<MonoBehaviour>()) {
			var mi = c.GetType().GetMethod(method, arg.HasValue ? new[] { typeof(int) } : Type.EmptyTypes);
			if (mi == null) continue;
			mi.Invoke(c, arg.HasValue ? new object[] { arg.Value } : null);
			called = true;
		}
		if (!called) throw new ArgumentException("no " + method + " on " + path);
	}

	/// <summary>An active object by path; "PATH#N" is the Nth (from 0) of several with that path.</summary>
	public static GameObject Find(string path)
	{
		int hash = path.LastIndexOf('#');
		var go = hash < 0 ? GameObject.Find(path)
			: Scenes.Active().Where(a => a.path == path.Substring(0, hash)).Select(a => a.go).ElementAtOrDefault(int.Parse(path.Substring(hash + 1)));
		if (go == null) throw new ArgumentException("no active object " + path);
		return go;
	}
}
