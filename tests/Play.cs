using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>Drives the host's scenes with the host's own commands, from a new start of the player.</summary>
public abstract class Play
{
	readonly Shell shell = new Shell();

	protected Play()
	{
		// Statics that only a new process would reset.
		fireController.enemyLifeCount = 0;
		excavatorselectionscript.bus = 1;
	}

	/// <summary>Runs host commands and returns all that they printed.</summary>
	protected List<string> Run(params string[] commands) => commands.SelectMany(shell.Run).ToList();

	/// <summary>Loads a mission, taps LSB and waits out its opening.</summary>
	protected List<string> Open(int scene, float seconds = 10.1f) => Run("load " + scene, "click LSB", "wait " + seconds);

	protected static GameObject Get(string path) => EngineLoop.Find(path, false);

	protected static bool Active(string path) => Get(path).activeInHierarchy;

	protected static bool Grey(string path) => Get(path).GetComponent<Renderer>().material.name == "grey";

	/// <summary>How many coroutines the script has running, as the engine stand-in holds them.</summary>
	protected static int Coroutines<T>(string path) where T : MonoBehaviour =>
		((System.Collections.IList)typeof(MonoBehaviour).GetField("routines", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Get(path).GetComponent<T>())).Count;

	protected static string[] Fire(int shots) =>
		Enumerable.Range(0, shots).SelectMany(_ => new[] { "send gun b_fire", "wait 0.3" }).ToArray();
}
