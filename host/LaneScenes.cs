using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The lane scenes: every playable "Lane_…" (one builder, parameterised by the level name) and the
/// transition and end lanes, which keep the lane's look only. The lane lies in x/z: +z runs toward
/// the foul line (z 1.15) and the player (the ball waits at z 1.416); the pin setter fills its grid
/// on the back conveyor behind the visible lane (z -0.8 to 1.15), and the conveyors carry it forward.
/// </summary>
public static class LaneScenes
{
	const float GridLength = 2.856f;	// 14 rows of .204: the grid PinSetter.FillConveyor lays out
	public const float CircleX = 0.4569431f;	// the left circle's x; the right one's is -CircleX

	public static void Register()
	{
		Func<string, bool> look = n => n.StartsWith("Lane_") && (n.Contains("trans") || n.EndsWith("end"));
		Engine.Register(n => n.StartsWith("Lane_") && !look(n), Lane);
		Engine.Register(look, Look);
	}

	/// <summary>What every lane scene shows: the camera over the lane and the lane structure.</summary>
	static void Look(string level)
	{
		Camera.topView = new Rect(-1.5f, -2.4f, 3, 4.4f);
		// Low over the lane: over all that shows there (the alarm clock's top at y 1.15), under the
		// parachute pins and meteors that wait hidden up high (y 1.6 and over), so its rays miss them.
		GameObject cam = Build.Obj("Main Camera", null, "MainCamera", new Vector3(0, 1.4f, 0.3f));
		cam.transform.eulerAngles = new Vector3(90, 0, 0);
		foreach (Type t in new[] { typeof(Camera), typeof(AudioListener), typeof(Animation), typeof(cm), typeof(MoveObject) }) cam.AddComponent(t);
		Part("Lane Gate", Build.Visual("LaneStructurePrefab_1").transform, true);
	}

	static GameObject Part(string name, Transform parent, bool anim = false, float x = 0, float y = 0, float z = 0, bool shown = true)
	{
		GameObject go = Build.Visual(name, parent, null, new Vector3(x, y, z));
		go.renderer.enabled = shown;
		if (anim) go.AddComponent<Animation>();
		return go;
	}

	static T Box<T>(GameObject go, float x, float y, float z, bool trigger = false, float cy = 0) where T : Collider
	{
		T c = go.AddComponent<T>();
		c.isTrigger = trigger;
		if (c is BoxCollider b) { b.size = new Vector3(x, y, z); b.center = new Vector3(0, cy, 0); }
		else (c as SphereCollider).radius = x;
		return c;
	}

	static GameObject Zone(string name, string tag, float z0, float z1)
	{
		GameObject go = Build.Obj(name, null, tag, new Vector3(0, 0.15f, (z0 + z1) / 2));
		go.layer = 2;	// Ignore Raycast: clicks pass through the zones to what lies under them
		Box<BoxCollider>(go, 1.4f, 0.5f, z1 - z0, true);
		return go;
	}

	static T[] Many<T>(string name, int n, Func<string, T> make) { return Enumerable.Range(0, n).Select(i => make(name + " " + i)).ToArray(); }
	static Texture[] Texs(string name, int n = 8) { return Many<Texture>(name, n, Build.Tex); }
	static Material Mat(string name) { return new Material { name = name }; }
	static Material[] Mats(string name) { return Many(name, 8, Mat); }
	static void SetTextures(Component c, params string[] fields) { foreach (string f in fields) c.GetType().GetField(f).SetValue(c, Build.Tex(c.name + " " + f)); }

	static void Lane(string level)
	{
		bool boss = level.StartsWith("Lane_right wall"), first = level == "Lane_left wall";
		Look(level);
		GameObject foul = Zone("Foul Line", "foul_line", 1.15f, 1.3f), red = Zone("Red Zone Collider", null, 0.75f, 1.15f);
		foul.AddComponent<Renderer>().material = Mat("Foul Line");
		foul.AddComponent<FoulLine>();
		// The foul arrow's clips carry the foul line and red zone up the lane by a row pair (played backward, back).
		foreach (var (g, n) in new[] { (foul, "Foul Line Move"), (red, "Red Zone Move") })
		{
			float z = g.transform.position.z;
			g.AddComponent<Animation>().AddClip(n, 1, t => t.position = new Vector3(0, 0.15f, z - 0.408f), t => t.position = new Vector3(0, 0.15f, z));
		}
		RedZone rz = red.AddComponent<RedZone>();
		rz.redZone = Part("Red Zone", red.transform, true, shown: false).transform;
		rz.foulPinCount = foul.transform;
		Zone("Color Zone", null, -0.8f, 1.3f).AddComponent<ColorZone>();
		Transform[] conv = new[] { "back", "front" }.Select((n, i) =>
		{
			GameObject c = Build.Visual("Conveyor_" + n, null, n + "_conveyor", new Vector3(0, -2, -2.3f + i * GridLength));
			c.AddComponent<ConveyorMotion>().enabled = false;
			return c.transform;
		}).ToArray();
		SpeedZone sz = Zone("Speed Zone", "speedZone", -0.8f, 1.3f).AddComponent<SpeedZone>();
		sz.conveyor1 = conv[0];
		sz.conveyor2 = conv[1];
		sz.foulLine = foul.transform;
		foreach (var (x, z, w, d) in new[] { (-0.8f, -0.85f, 0.2f, 4.3f), (0.8f, -0.85f, 0.2f, 4.3f), (0f, -1.9f, 1.8f, 0.2f) })
			Box<BoxCollider>(Build.Obj("Gutter", null, "gutter", new Vector3(x, 0.1f, z)), w, 0.4f, d, true);

		// Over the pins, balls and zones, so a click on the lane throws; under the circles, which
		// take their own clicks. Pin clicks (streak and paint colour) come while it is off.
		GameObject plane = Build.Obj("Ball Click Plane", null, "throw_click", new Vector3(0, 0.5f, -0.55f));
		Box<BoxCollider>(plane, 1.6f, 0.02f, 3.7f).enabled = false;
		// The lane's floor under the pins takes the throws while the click plane is off (a streak).
		Box<BoxCollider>(Build.Obj("Lane Floor", null, "throw_click", new Vector3(0, -0.02f, -0.55f)), 1.6f, 0.02f, 3.7f);
		GameObject[] circles = new[] { ("R", "right", -CircleX), ("C", "center", 0f), ("L", "left", CircleX) }.Select(c =>
		{
			GameObject go = Part("Ball_position_" + c.Item1, null, false, c.Item3, 0, 1.416f);
			Box<BoxCollider>(go, 0.3f, 0.01f, 0.3f, false, 0.6f);
			SetTextures(go.AddComponent("Ball_Slide_" + c.Item2), "normal", "hover", "click");
			return go;
		}).ToArray();
		Build.Obj("Return Ball Shadow").AddComponent<Returnball_Shadow>().enabled = false;
		GameObject next = Build.Obj("Next Ball Shadow");
		Projector pr = next.AddComponent<Projector>();
		pr.material = Mat("Ball shadow");
		next.AddComponent<Projector_Color_update>().projector = pr;
		Part("Curr Ball Shadow", null, true).AddComponent<Currball_Shadow>().enabled = false;
		Build.Obj("Ball_key light").AddComponent<Light>().enabled = false;
		GameObject paint = Part("Paint Ball collider", null, true, -0.8f, 0.1f, 2);
		Box<SphereCollider>(paint, 0.3f, 0, 0, true);
		paint.AddComponent<Paint_Collider>().splatColors = Texs("Splat");
		// PaintBall shrinks the paint collider and PowerBall/NukeBall the power collider: their grow clips end full size.
		foreach (string c in new[] { "Paint", "Splatter" }) paint.animation.AddClip(c + "_collider_grow", 1, t => ((SphereCollider)t.collider).radius = 0.3f);
		GameObject power = Part("Power Ball collider", null, true, 0.8f, 0.1f, 2.5f);
		Box<SphereCollider>(power, 0.3f, 0, 0, true);
		power.AddComponent<Power_Collider>();
		power.animation.AddClip("Power_collider_grow", 1, t => t.localScale = Vector3.one);
		Part("GUI_Splat", null, true, -0.8f, 0.01f, 2);
		Part("Floor_ice", null, true, shown: false);
		Build.Obj("Fog Machine_light").AddComponent<ParticleSystem>().enableEmission = false;
		GameObject cloud = Build.Obj("Nuke_Mushroom cloud", null, null, new Vector3(2, 0, 3));
		foreach (string c in new[] { "a", "b", "c" }) Part("Mushroom Cloud " + c, cloud.transform, true, shown: false).AddComponent<ParticleSystem>();
		Buff_Slots slots = Build.Obj("Buff_Slots").AddComponent<Buff_Slots>();
		slots.slotArray = new int[6];
		slots.slotPosArray = new Vector3[6];
		Build.Obj("Ln2_Tips").AddComponent<Ln2_Tips>().enabled = false;
		SelectBallColors colors = Part("Ball Return", null, true, 0.84f, 0, 1.9f).AddComponent<SelectBallColors>();
		colors.anim = "Ball Colors";
		colors.speed = 1;

		PinSetter ps = Build.Obj("PinSetter").AddComponent<PinSetter>();
		ps.enabled = false;
		ps.pinMats = Mats("Pin");
		ps.pinHitMats = Mats("Pin hit");
		ps.pinGalacticTex = Texs("Pin galactic");
		ps.galacticReflect = Build.Tex("Galactic reflect");
		ps.parachuteGalactic = Build.Tex("Parachute galactic");
		BallSetter bs = Build.Obj("BallSetter", null, "ball_setter").AddComponent<BallSetter>();
		bs.enabled = false;
		bs.ballMats = Mats("Ball");
		QueueStartup q = Build.Obj("Queue").AddComponent<QueueStartup>();
		q.enabled = false;
		q.pinPrefab = PinPrefab(ps);
		q.ballPrefab = BallPrefab();
		q.twoX = Bonus("2x_bonus", "queue_2x", mult: 2);
		q.threeX = Bonus("3x_bonus", "queue_3x", mult: 3);
		q.fourX = Bonus("4x_bonus", "queue_4x", mult: 4);
		q.dollar = Bonus("Dollar_bonus", "queue_dollar", dollars: 5);
		q.coin = Bonus("Coin_bonus", "queue_coin", dollars: 10);
		q.gem = Bonus("Gem_bonus", "queue_gem", dollars: 25);
		q.nukeCell = Bonus("Nuke Cell", "queue_cell", cell: true);
		q.alarmClock = Bonus("Alarm Clock_parent", "alarm_clock", clock: true);
		q.shrinker = Bonus("Ball_Shrinker", "shrinker", "Shrinker");
		q.circles = Bonus("Circles_Off_parent", "circles_off", "Circles_Off");
		q.foulArrow = Bonus("Foul_Arrow_parent", "foul_arrow", "Foul Arrow");
		q.meteor = Hazard("Meteor_parent", "queue_meteor", "Meteorite_glowing", "Meteorite_Shadow", "Meteor_particle trail");
		q.spike = Hazard("Spike_parent", "queue_spike", "Spike", "Spike_Shadow");

		Lane_Rules rules = Build.Obj("Ln_Rules").AddComponent<Lane_Rules>();
		if (first)
		{
			Ln1_Tips tips = Build.Obj("Ln1_Tips").AddComponent<Ln1_Tips>();
			rules.ln1Tips = tips.transform;
			tips.ballRight = circles[0].transform;
			tips.ballCenter = circles[1].transform;
			tips.ballLeft = circles[2].transform;
			tips.foulLine = foul.transform;
			tips.puzzle = Build.Obj("Practice Pins").transform;
			for (int i = 0; i < 3; i++)
			{
				Transform pin = ((Transform)UnityEngine.Object.Instantiate(q.pinPrefab, new Vector3(0.204f * (i - 1), 0, 0.2f), Quaternion.identity));
				pin.gameObject.tag = "active_pin";
				pin.parent = tips.puzzle;
				pin.Find("Bowling Pin").GetComponent<Pin_Properties>().hitMat = ps.pinHitMats[0];
			}
			tips.puzzle.gameObject.SetActive(false);
			Transform[] intro = new[] { "warning", "1", "2" }.Select(n => Build.Text("GUI Text_Intro " + n, null, n == "warning" ? "Warning: pins ahead!" : n == "1" ? "Knock down the pins before they reach you." : "Match the ball's colour to the pins.").transform).ToArray();
			foreach (Transform t in intro)
			{
				// Each intro text's clip plays by itself when the text comes on, and its last frame hides it.
				Animation fade = t.gameObject.AddComponent<Animation>();
				fade.AddClip("Intro fade", 7, x => x.gameObject.SetActive(false));
				fade.playAutomatically = true;
				t.gameObject.SetActive(false);
			}
			rules.introWarning = intro[0];
			rules.introTxt1 = intro[1];
			rules.introTxt2 = intro[2];
		}
		if (boss) rules.boss = Boss(rules.transform);
		if (level.StartsWith("Lane_puzzle")) Blocks(level[level.Length - 1] - '0');
	}

	/// <summary>A pin under its queue_pin parent, with shadow, shield and frozen overlay beside it and the
	/// parachute on it.</summary>
	static Transform PinPrefab(PinSetter ps)
	{
		GameObject root = Build.Obj("Bowling Pin_parent", null, "queue_pin");
		// The parent's clip ends with the pin shown on the lane: it brings in the miss pin (or the
		// parachute pin recoloured for one) that PinSetter.GetMissPin leaves hidden up high.
		root.AddComponent<Animation>().AddClip("Pin_drop", 1, t => { Transform p = t.Find("Bowling Pin"); p.localPosition = Vector3.zero; p.renderer.enabled = true; });
		GameObject pin = Part("Bowling Pin", root.transform, true);
		// The parachute pin's own drop clip ends with it on the lane.
		pin.animation.AddClip("Pin Drop", 1, t => { t.localPosition = Vector3.zero; t.renderer.enabled = true; });
		pin.renderer.material = ps.pinMats[0];
		Box<BoxCollider>(pin, 0.12f, 0.35f, 0.12f, false, 0.175f);
		Rigidbody rb = pin.AddComponent<Rigidbody>();
		rb.isKinematic = true;
		Pin_Properties pp = pin.AddComponent<Pin_Properties>();
		pp.hitMat = ps.pinHitMats[0];
		pp.flashMat = Mat("Pin flash");
		pp.shieldMat = Mat("Shield");
		pp.shield2Mat = Mat("Shield 2");
		pp.hitShieldMat = Mat("Shield hit");
		pp.shadow = Part("Pin_Shadow", root.transform, true).transform;
		pp.shieldObj = Part("Pin_Shield", root.transform, shown: false).transform;
		pp.frozenObj = Part("Pin_Frozen", root.transform, true, shown: false).transform;
		pp.parachuteObj = Part("Parachute", pin.transform, true).transform;
		return Engine.Prefab(root).transform;
	}

	static Transform BallPrefab()
	{
		GameObject ball = Part("Bowling Ball", null, true);
		// The slide clips end with the ball on the circle the player picked (x of Ball_position_L or
		// _R) and start from the centre, or for "…2" from the other circle.
		foreach (string c in new[] { "left", "left2", "right", "right2" })
			foreach (string s in new[] { "", "_S" })
			{
				float x = (c[0] == 'l' ? 1 : -1) * CircleX;
				ball.animation.AddClip("Ball_Slide " + c + s, 1, t => t.position = new Vector3(x, t.position.y, t.position.z),
					t => t.position = new Vector3(c.EndsWith("2") ? -x : 0, t.position.y, t.position.z));
			}
		ball.tag = "queue_ball";
		Box<SphereCollider>(ball, 0.1f, 0, 0);
		ball.AddComponent<ParticleEmitter>().emit = false;
		Rigidbody rb = ball.AddComponent<Rigidbody>();
		rb.isKinematic = true;
		ballThrow bt = ball.AddComponent<ballThrow>();
		bt.ball = rb;
		bt.force = 5;
		bt.streakMat = Mat("Streak ball");
		bt.streakTex = Texs("Streak meter", 10);
		bt.scoreFnt1 = Build.Font("Score small");
		bt.scoreFnt2 = Build.Font("Score medium");
		bt.scoreFnt3 = Build.Font("Score large");
		bt.scoreMat1 = Mat("Score small");
		bt.scoreMat2 = Mat("Score medium");
		bt.scoreMat3 = Mat("Score large");
		return Engine.Prefab(ball).transform;
	}

	/// <summary>A bonus named and tagged as Bonus_Object.ReTag expects: its trigger on the parent, the
	/// mesh, shadow, particle burst and buff countdown below it.</summary>
	static Transform Bonus(string name, string tag, string mesh = "Bonus", int mult = 0, int dollars = 0, bool cell = false, bool clock = false)
	{
		GameObject root = Build.Obj(name, null, tag);
		root.AddComponent<Animation>();
		Box<BoxCollider>(root, 0.15f, 0.3f, 0.15f, true, clock ? 1 : 0.15f);
		Bonus_Object b = root.AddComponent<Bonus_Object>();
		b.bonusObj = Part(mesh, root.transform, true, 0, clock ? 1.5f : 0.05f).transform;
		b.shadowObj = Part(name + "_Shadow", root.transform).transform;
		GameObject burst = Build.Obj(name + "_Particles", root.transform);
		ParticleEmitter pe = burst.AddComponent<ParticleEmitter>();
		pe.emit = false;
		pe.minEnergy = 0.5f;
		b.partEmitter = burst.transform;
		b.countdown = Part(name + "_Countdown", root.transform, true).transform;
		b.animMult = clock ? 3 : 2;
		b.scoreMult = mult;
		b.dollarAmt = dollars;
		b.nukeCell = cell;
		b.alarmClock = clock;
		SetTextures(b, "clockFlash", "normalTex", "galacticTex", "cubeTex");
		return Engine.Prefab(root).transform;
	}

	/// <summary>The meteor (glowing rock with its script, shadow, trail) or the spike (script on the
	/// parent, lowered spike and its shadow).</summary>
	static Transform Hazard(string name, string tag, string body, string shadow, string trail = null)
	{
		GameObject root = Build.Obj(name, null, tag);
		root.AddComponent<Animation>();
		bool meteor = trail != null;
		GameObject b = Part(body, root.transform, false, meteor ? -0.86f : 0, meteor ? 1.7f : -0.4f, 0, !meteor);
		Part(shadow, root.transform);
		if (meteor)
		{
			root.AddComponent<AudioSource>();
			b.tag = "meteorite";
			Box<SphereCollider>(b, 0.1f, 0, 0);
			Meteor m = b.AddComponent<Meteor>();
			m.enabled = false;
			m.sound = Build.Clip("Meteor");
			// The drop clip ends with the rock shown on the lane, in its grid slot; knocked back, it rolls
			// two rows up the lane, where its trigger marks the pin it meets, before Meteor restocks it.
			root.animation.AddClip("Meteor_drop", 1, t => { Transform r = t.Find(body); r.localPosition = new Vector3(0, 0.1f, 0); r.renderer.enabled = true; });
			root.animation.AddClip("Meteor_backward", 0.25f, t => t.Find(body).localPosition = new Vector3(0, 0.1f, -0.408f));
			Build.Obj(trail, root.transform, null, new Vector3(-0.86f, 1.7f, 0)).AddComponent<ParticleSystem>();
		}
		else
		{
			// The raised spike is the laser that a plain ball is lost to. Its clip raises it onto the
			// lane, its shadow grown, and has it down again under the lane by its end, 3 s on.
			b.tag = "laser";
			Box<BoxCollider>(b, 0.12f, 0.3f, 0.12f, true, 0.15f);
			root.AddComponent<Spike>().enabled = false;
			root.animation.AddClip("Spike", 3, (t, time) =>
			{
				t.Find(body).localPosition = new Vector3(0, time < 3 ? 0 : -0.4f, 0);
				t.Find(shadow).localScale = time < 3 ? Vector3.one : new Vector3(0, 0, 1);
			});
		}
		return Engine.Prefab(root).transform;
	}

	/// <summary>The boss of the right-wall lanes: five parts that take hits of their colour, their shadows,
	/// and the switch that swings the craft about. Pins fill only the outer columns there.</summary>
	static Transform Boss(Transform rules)
	{
		GameObject boss = Build.Obj("Boss", null, null, new Vector3(0, 0, -0.3f)), shadows = Build.Obj("Boss_Shadow", null, null, new Vector3(0, 0.002f, -0.3f));
		boss.AddComponent<Animation>();
		shadows.AddComponent<Animation>();
		Boss_Object bo = boss.AddComponent<Boss_Object>();
		Switch_2 sw = Part("Switch_2", null, false, 0, 0, 0.6f).AddComponent<Switch_2>();
		Box<BoxCollider>(sw.gameObject, 0.15f, 0.3f, 0.15f, true);
		SetTextures(sw, "normal", "lit");
		var parts = new[] { ("Cockpit", 0f, -0.3f), ("Fuselage", 0f, 0f), ("Wing_L", 0.15f, 0.05f), ("Wing_R", -0.15f, 0.05f), ("Engine", 0f, 0.3f) };
		Transform[] t = new Transform[10];
		for (int i = 0; i < 5; i++)
		{
			var (n, x, z) = parts[i];
			GameObject p = Part(n, boss.transform, true, x, 0, z);
			Box<BoxCollider>(p, 0.15f, 0.3f, 0.15f, false, 0.15f);
			Shuttle_Object so = p.AddComponent<Shuttle_Object>();
			so.hp = 10;
			so.flavor = 1 + i % 2;
			so.hitMat = Mat(n + " hit");
			so.normalMat = p.renderer.material;
			so.lnRules = rules;
			so.parent = boss.transform;
			so.shadow = Part(n + "_Shadow", shadows.transform, true, x, 0, z).transform;
			t[2 * i] = p.transform;
			t[2 * i + 1] = so.shadow;
		}
		bo.hp = bo.currHp = 50;
		sw.bossParent = boss.transform;
		sw.shadowParent = shadows.transform;
		(sw.cockpit, sw.cockpitShadow, sw.fuselage, sw.fuselageShadow, sw.wingL, sw.wingLShadow, sw.wingR, sw.wingRShadow, sw.engine, sw.engineShadow) = (t[0], t[1], t[2], t[3], t[4], t[5], t[6], t[7], t[8], t[9]);
		return boss.transform;
	}

	/// <summary>The puzzle lanes' blocks: bobbing blocks (1, 4, 7), a pair one switch swaps (2, 5, 8), or
	/// two short blocks each raised by its own switch (3, 6, 9). A block's clip raises it onto the lane, in
	/// the ball's way; played backward it lowers it under the lane, where the ball passes over it. Bobbing
	/// blocks start down; of a switched pair the first starts down and the other up.</summary>
	static void Blocks(int n)
	{
		Transform[] parents = new Transform[2];
		Switch_3[] s3 = new Switch_3[2];
		Vector3 down = new Vector3(0, -0.4f, 0);
		for (int i = 0; i < 2; i++)
		{
			float x = i == 0 ? 0.3f : -0.3f;
			GameObject parent = Build.Obj("Block_parent " + i, null, null, new Vector3(x, 0, 0.2f));
			parent.AddComponent<Animation>();
			parents[i] = parent.transform;
			GameObject block = Part("Puzzle_Block", parent.transform, true, 0, n % 3 == 1 || i == 0 ? down.y : 0);
			block.tag = "block";
			Box<BoxCollider>(block, 0.2f, 0.3f, 0.2f, false, 0.15f);
			if (n % 3 != 1)
				parent.animation.AddClip(n % 3 == 0 ? "Puzzle_Block_short_u-d" : "Puzzle_Block_Up", 1, t => t.Find("Puzzle_Block").localPosition = Vector3.zero, t => t.Find("Puzzle_Block").localPosition = down);
			else
			{
				block.animation.AddClip("Puzzle_Block_u-d", 1, t => t.localPosition = Vector3.zero, t => t.localPosition = down);
				GameObject shadow = Part("Puzzle_Block_Shadow", parent.transform, true);
				shadow.transform.localScale = new Vector3(0, 0, 1);
				shadow.animation.AddClip("Puzzle_Block_shad_u-d", 1, t => t.localScale = Vector3.one, t => t.localScale = new Vector3(0, 0, 1));
				block.AddComponent<Puzzle_Block>().shadow = shadow.transform;
			}
			if (n % 3 == 0)
			{
				GameObject sw = Part("Switch_3 " + i, null, false, x, 0, 0.7f);
				Box<BoxCollider>(sw, 0.15f, 0.3f, 0.15f, true);
				s3[i] = sw.AddComponent<Switch_3>();
				SetTextures(s3[i], "normal", "lit");
				s3[i].parent = parent.transform;
				s3[i].flashing = i == 0;
			}
		}
		if (n % 3 == 0)
			for (int i = 0; i < 2; i++) { s3[i].otherParent = parents[1 - i]; s3[i].otherSwitch = s3[1 - i].transform; }
		if (n % 3 == 2)
		{
			GameObject sw = Part("Switch_1", null, false, 0, 0, 0.7f);
			Box<BoxCollider>(sw, 0.15f, 0.3f, 0.15f, true);
			Switch_1 s1 = sw.AddComponent<Switch_1>();
			SetTextures(s1, "normal", "lit");
			s1.leftObj = parents[0];
			s1.rightObj = parents[1];
		}
	}
}
