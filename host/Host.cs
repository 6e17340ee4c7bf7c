using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: builds the first scene, runs frames, turns typed commands into mouse and keyboard
/// input and prints the screen as text.
/// </summary>
public static class Host
{
	public static void Start(int? seed = null)
	{
		CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
		Engine.Reset();
		Build.windows.Clear();
		if (seed.HasValue) UnityEngine.Random.seed = seed.Value;
		MenuScenes.Register();
		LaneScenes.Register();
		Application.LoadLevel("Splash");
		Engine.Frame();
	}

	public static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Time.frameTime); i > 0; i--) Engine.Frame();
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>Runs one command line; returns what it prints.</summary>
	public static string Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1] : "";
		string[] args = rest.Split(' ');
		switch (words[0])
		{
			case "wait": Wait(Number(rest)); break;
			case "click":
				GameObject target = rest == "" ? null : GameObject.Find(rest);
				if (rest != "" && target == null) return "nothing named " + rest + "\n";
				if (target != null && !Seen(target)) return rest + " is not on the screen\n";
				Input.Click(target != null ? Camera.main?.WorldToScreenPoint(target.transform.position) ?? Vector3.zero : Vector3.zero, target);
				Wait(0.2f);
				break;
			case "throw":
				if (Camera.main == null) return "no lane to throw on\n";
				Vector3 point = new Vector3(Number(args[0]), 0, Number(args[1]));
				Vector3 screen = Camera.main.WorldToScreenPoint(point);
				RaycastHit hit;
				Input.Click(screen, Physics.Raycast(Camera.main.ScreenPointToRay(screen), out hit) ? hit.collider.gameObject : null);
				Wait(0.2f);
				break;
			case "key": Input.Press(rest); Engine.Frame(); break;
			case "type": foreach (char c in rest) { Input.typed = c.ToString(); Engine.Frame(); } break;
			case "slider": GUI.SetSlider(Number(args[0]), Number(args[1]), Number(args[2])); Engine.Frame(); break;
			case "toggle": GUI.SetToggle(Number(args[0]), Number(args[1])); Engine.Frame(); break;
			case "show": return Screen();
			case "": break;
			default: return "unknown command " + words[0] + "\n";
		}
		return "";
	}

	/// <summary>The GUI camera's view: panels and texts parked outside it, or with their renderer off, are not seen.</summary>
	static bool Seen(GameObject g)
	{
		Vector3 p = g.transform.position;
		return g.activeInHierarchy && (g.renderer == null || g.renderer.enabled) && p.x > -1 && p.x < 3.5f && p.y > -1 && p.y < 7;
	}

	/// <summary>The screen as text: level, pause, open windows, texts (shadows aside), GUI, song.</summary>
	public static string Screen()
	{
		StringBuilder s = new StringBuilder();
		s.Append("level: " + Application.loadedLevelName + (Time.timeScale == 0 ? " (paused)" : "") + "\n");
		s.Append("windows: " + string.Join(", ", Build.windows.Where(w => w && Seen(w)).Select(w => w.name)) + "\n");
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType<GUIText>().Where(t => t.enabled && t.text != "" && Seen(t.gameObject) && !t.name.Contains("shadow")))
			s.Append("  " + t.name + ": " + t.text.Replace("\n", " / ") + "\n");
		if (GUI.drawn.Count > 0) s.Append("gui: " + string.Join(" | ", GUI.drawn) + "\n");
		AudioSource music = UnityEngine.Object.FindObjectsOfType<Music_Manager>().Select(m => m.audio).FirstOrDefault();
		if (music != null && music.isPlaying) s.Append("song: " + music.clip.name + "\n");
		return s.ToString();
	}

	public static int Main(string[] args)
	{
		int seedAt = Array.IndexOf(args, "--seed");
		Start(seedAt >= 0 ? int.Parse(args[seedAt + 1]) : (int?)null);
		string line;
		while ((line = Console.ReadLine()) != null) Console.Write(Run(line));
		return 0;
	}
}
