/*
 * Turns each text command into what the engine player would do and returns the lines it caused.
 * Run splits the line on spaces and hands the words to Command. It then collects whatever the
 * engine log gained meanwhile, folding repeats into one line with a count, and clears the log.
 * Command's own replies follow, then the current scene if the load counter moved. For click, send,
 * move and show, Command first resolves the named object; most commands then run at least one
 * frame so the scripts react.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Turns the host's commands into what the engine player would do: load a scene, press the mouse
/// over an object, release a key, deliver a button's message, move an object, let time pass.
/// Each command answers with the log lines it caused, a repeated line once with its count.
/// </summary>
public class Shell
{
	public const string Help = "commands: load N|NAME, click NAME, key NAME, send OBJECT METHOD [ARG], move OBJECT X Y Z, wait SECONDS, show OBJECT, state, platform android, quit";
	public bool Done { get; private set; }

	/// <summary>A new start of the player, with no scene loaded.</summary>
	public Shell()
	{
		// Register ignores a second call, so another Shell does not add the scenes twice; Reset
		// then wipes objects, time, preferences and the log.
		Scenes.Register();
		EngineLoop.Reset();
	}

	public List<string> Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var answer = new List<string>();
		// Read before the command, so a load it caused shows afterwards as a scene line, whether
		// it came directly or from a script's LoadLevel.
		int loads = EngineLoop.Loads;
		if (w.Length > 0)
		{
			try
			{
				Command(w, answer);
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
			{
				// A missing word, as in a bare "move Bike 1", or a number that will not parse
				// lands here rather than ending the host.
				answer.Add("usage: " + Help);
			}
		}
		// GroupBy keeps each line at its first appearance, so three identical ad lines around one
		// other become "... (x3)" followed by the other.
		var output = EngineLoop.Log.GroupBy(l => l).Select(g => g.Count() > 1 ? g.Key + " (x" + g.Count() + ")" : g.Key).ToList();
		EngineLoop.Log.Clear();
		output.AddRange(answer);
		if (EngineLoop.Loads != loads)
			output.Add("scene " + Application.loadedLevel + " " + EngineLoop.SceneName(Application.loadedLevel));
		return output;
	}

	void Command(string[] w, List<string> answer)
	{
		GameObject target = null;
		if (new[] { "click", "send", "move", "show" }.Contains(w[0]))
		{
			// A click needs an object on screen; the others also reach inactive ones.
			target = EngineLoop.Find(w[1], true) ?? (w[0] == "click" ? null : EngineLoop.Find(w[1], false));
			if (target == null)
			{
				answer.Add("no " + (w[0] == "click" ? "active " : "") + "object " + w[1]);
				return;
			}
		}
		switch (w[0])
		{
			case "load":
				// A number is taken as a scene index, anything else as a name; an unknown name
				// gives -1, which the range check turns away.
				int index = int.TryParse(w[1], out int n) ? n : EngineLoop.SceneIndex(w[1]);
				// With FirstMission 3 and Missions 10, the valid indexes run from 0 to 12: the
				// three menus, then Level1 to Level10.
				if (index < 0 || index > Scenes.FirstMission + Scenes.Missions - 1)
				{
					answer.Add("no scene " + w[1]);
					return;
				}
				EngineLoop.Load(index);
				EngineLoop.Frame();
				break;
			case "click":
				EngineLoop.Click(target.transform.position);
				// Click has already run the pressed frame; this one runs Awake and Start in any
				// scene that the click loaded.
				EngineLoop.Frame();
				break;
			case "key":
				if (!Enum.TryParse(w[1], true, out KeyCode key))
				{
					answer.Add("no key " + w[1]);
					return;
				}
				EngineLoop.KeyUp(key);
				break;
			case "send":
				target.SendMessage(w[2], w.Length > 3 ? w[3] : null);
				EngineLoop.Frame();
				break;
			case "move":
				// Invariant culture makes "1.5" parse the same in any locale.
				target.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
				EngineLoop.Frame();
				break;
			case "wait":
				// Seconds are rounded to 60-a-second frames, so wait 0.5 runs 30; timeScale
				// shortens deltaTime, not the count.
				EngineLoop.Run(Number(w[1]));
				break;
			case "show":
				Show(target, answer);
				break;
			case "state":
				answer.Add("scene " + Application.loadedLevel + " " + EngineLoop.SceneName(Application.loadedLevel) + ", timeScale " + Time.timeScale + ", volume " + AudioListener.volume);
				answer.Add("PlayerPrefs: myCash " + PlayerPrefs.GetInt("myCash") + ", LevelOpen " + PlayerPrefs.GetInt("LevelOpen") + ", choice " + PlayerPrefs.GetInt("choice"));
				answer.Add("life " + HealthController.lifecounter + ", targets " + HealthController.targetcounter + ", rivals counted " + enemyCollisionDetector.enemyCounter);
				break;
			case "platform":
				Application.platform = w[1].Equals("android", StringComparison.OrdinalIgnoreCase) ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
				answer.Add("platform " + Application.platform);
				break;
			case "quit":
				Done = true;
				break;
			default:
				answer.Add("unknown command " + w[0] + "; " + Help);
				break;
		}
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static void Show(GameObject g, List<string> answer)
	{
		Transform t = g.transform;
		var children = Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name);
		// "(parent inactive)" marks an object that is switched on itself but hidden by an inactive
		// ancestor.
		answer.Add(g.name + ": " + (g.activeSelf ? "active" : "inactive") + (g.activeSelf && !g.activeInHierarchy ? " (parent inactive)" : "")
			+ ", tag " + g.tag + ", position " + t.position + (t.childCount > 0 ? ", children " + string.Join(" ", children) : ""));
		foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			// Colliders, renderers, text and bodies replace this prefix with their own state;
			// sound, animation and radar append to it.
			string state = c is Behaviour b ? (b.enabled ? " enabled" : " disabled") : "";
			switch (c)
			{
				case BoxCollider box:
					state = (box.enabled ? " enabled" : " disabled") + (box.isTrigger ? ", trigger" : "");
					break;
				case Renderer r:
					state = (r.enabled ? " enabled" : " disabled") + ", material " + (r.material?.name ?? "none") + (r is SpriteRenderer s ? ", color " + s.color : "");
					break;
				case TextMesh text:
					state = " \"" + text.text + "\"";
					break;
				case Rigidbody body:
					state = body.isKinematic ? " kinematic" : "";
					break;
				case AudioSource audio:
					state += ", clip " + (audio.clip?.name ?? "none") + ", played " + audio.playCount + (audio.lastPlayed ? " (last " + audio.lastPlayed.name + ")" : "");
					break;
				case Animation animation:
					state += ", playing " + (animation.playing ?? "none");
					break;
				case RadarSystem radar:
					state += ", marks " + string.Join(" ", radar.marked.Select(e => e.name));
					break;
			}
			answer.Add("  " + c.GetType().Name + state);
		}
	}
}
