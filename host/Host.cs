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
			case "slider": GUI.SetSlider(Number(args[0]), Number(args[1]), Number(args[2])); Wait(0.2f); break;
			case "toggle": GUI.SetToggle(Number(args[0]), Number(args[1])); Wait(0.2f); break;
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

	/// <summary>An art name less its owner's name, which the scene builders put before it.</summary>
	static string Without(string art, string owner) { return art.StartsWith(owner + " ") ? art.Substring(owner.Length + 1) : art; }

	/// <summary>What a renderer shows: the name of its texture.</summary>
	static string Look(GameObject g)
	{
		Texture t = g.renderer == null ? null : g.renderer.material?.mainTexture;
		return t == null ? null : Without(t.name, g.name);
	}

	static string Name(GameObject g) { return g.name.Replace("(Clone)", ""); }

	/// <summary>A thing on the lane that a throw can hit or a click pick: name, colour, what it shows, and the
	/// renderer that shows it; null for anything else.</summary>
	static (string name, string colour, string state, Renderer shown)? Thing(GameObject g)
	{
		if (g.GetComponent<Pin_Properties>() is Pin_Properties p)
			return ("Bowling Pin", " " + p.flavor, (p.shield2 ? " shield2" : p.shield ? " shield" : "") + (p.jump ? " jump" : "") + (p.frozen ? " frozen" : "") + (p.falling ? " falling" : ""), g.renderer);
		if (g.GetComponent<Shuttle_Object>() is Shuttle_Object so) return (g.name, " " + so.flavor, "", g.renderer);
		if (g.GetComponent<Bonus_Object>() is Bonus_Object b) return (Name(g), "", "", b.bonusObj.renderer);
		if (g.GetComponent<Meteor>() is Meteor m) return ("Meteor", "", m.glowing ? " glowing" : "", g.renderer);
		if (g.transform.parent != null && g.transform.parent.GetComponent<Spike>()) return ("Spike", "", g.transform.localPosition.y < 0 ? "" : " up", g.renderer);
		if (g.tag == "block") return ("Puzzle_Block", "", g.transform.localPosition.y < 0 ? " down" : " up", g.renderer);
		if (g.GetComponent<Switch_1>() || g.GetComponent<Switch_2>() || g.GetComponent<Switch_3>()) return (g.name, "", Look(g) is string look ? " " + look : "", g.renderer);
		return null;
	}

	/// <summary>The screen as text: level, pause, open windows, texts (shadows aside), GUI, the GUI's pictures,
	/// on a lane what lies on it front first, the foul line and red zone, the balls, the bar and the buffs; then
	/// song, sound and volumes.</summary>
	public static string Screen()
	{
		StringBuilder s = new StringBuilder();
		s.Append("level: " + Application.loadedLevelName + (Time.timeScale == 0 ? " (paused)" : "") + "\n");
		s.Append("windows: " + string.Join(", ", Build.windows.Where(w => w && Seen(w)).Select(w => w.name)) + "\n");
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType<GUIText>().Where(t => t.enabled && t.text != "" && Seen(t.gameObject) && !t.name.Contains("shadow")))
			s.Append("  " + t.name + ": " + t.text.Replace("\n", " / ") + "\n");
		if (GUI.drawn.Count > 0) s.Append("gui: " + string.Join(" | ", GUI.drawn) + "\n");
		string[] pictures = UnityEngine.Object.FindObjectsOfType<Renderer>().Select(r => r.gameObject)
			.Where(g => g.transform.root.name.StartsWith("GUI") && Seen(g)).Select(g => (g.name, look: Look(g))).Where(x => x.look != null).Select(x => "  " + x.name + ": " + x.look + "\n").ToArray();
		if (pictures.Length > 0) s.Append("pictures:\n" + string.Concat(pictures));
		if (GameObject.Find("Ln_Rules"))
		{
			var things = UnityEngine.Object.FindObjectsOfType<Collider>().Where(c => c.enabled).Select(c => (c.gameObject, thing: Thing(c.gameObject)))
				.Where(x => x.thing.HasValue && x.thing.Value.shown.enabled && x.gameObject.transform.position.z > -0.8f && x.gameObject.transform.position.z < 1.3f)
				.OrderByDescending(x => x.gameObject.transform.position.z).ThenBy(x => x.gameObject.transform.position.x);
			s.Append("lane:\n");
			foreach (var (g, thing) in things)
				s.Append($"  {thing.Value.name}{thing.Value.colour}{thing.Value.state} x {g.transform.position.x:F2} z {g.transform.position.z:F2}\n");
			RedZone red = UnityEngine.Object.FindObjectsOfType<RedZone>().First();
			Transform foul = red.foulPinCount;
			Renderer zone = red.redZone.renderer;
			s.Append("foul line: z " + (foul.position.z - ((BoxCollider)foul.collider).size.z / 2).ToString("F2")
				+ (zone.enabled ? ", red zone " + (zone.material.color == Color.red ? "red" : "yellow") : "") + "\n");
			ballThrow Ball(string tag) { GameObject b = GameObject.FindWithTag(tag); return b ? b.GetComponent<ballThrow>() : null; }
			ballThrow curr = Ball("curr_ball"), next = Ball("next_ball"), back = Ball("return_ball");
			// A thrown ball rolls until it is set back in place; one in place sits on the circle nearest it.
			string circle = !curr ? "" : !curr.rigidbody.isKinematic ? "rolling"
				: new[] { ("left", LaneScenes.CircleX), ("center", 0f), ("right", -LaneScenes.CircleX) }.OrderBy(c => Math.Abs(c.Item2 - curr.transform.position.x)).First().Item1;
			s.Append("balls: current " + (curr ? curr.flavor + " (" + circle + ")" : "-") + ", next " + (next ? next.flavor.ToString() : "-") + ", return " + (back ? back.flavor.ToString() : "-") + "\n");
			GameObject bar = GameObject.Find("GUI_Progress_bar");
			if (Seen(bar))
			{
				AnimationState share = bar.animation["Progress Bar"];
				s.Append("progress: " + (share.time / share.length).ToString("P0") + "\n");
			}
			s.Append("buffs: " + string.Join(", ", GameObject.FindGameObjectsWithTag("buff_bonus").OrderBy(b => b.GetComponent<Bonus_Object>().freeSlot).Select(Name)) + "\n");
		}
		AudioSource music = UnityEngine.Object.FindObjectsOfType<Music_Manager>().Select(m => m.audio).FirstOrDefault();
		if (music != null && music.isPlaying) s.Append("song: " + music.clip.name + "\n");
		AudioSource sfx = UnityEngine.Object.FindObjectsOfType<SFX_Manager>().Select(m => m.audio).FirstOrDefault();
		if (music != null && sfx != null)
			s.Append("sound: " + (sfx.lastOneShot != null ? Without(sfx.lastOneShot.name, sfx.name) : "-") + "; music volume " + music.volume.ToString("F2") + ", effects volume " + AudioListener.volume.ToString("F2") + "\n");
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
