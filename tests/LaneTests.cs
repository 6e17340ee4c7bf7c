/*
 * Drives single lanes through the host and checks their set-up, pins, throws, score, counters,
 * sound and music. PlayTest, which ClassTests also uses, supplies the helpers. These find
 * components by object path, get the current ball, filter the standing pins to those in play and
 * build throw commands aimed at a pin. A bot loop feeds Run one command per step until a condition
 * holds or the lane stops. LaneTests sets up a lane with PlayLane, sometimes with a seed or save
 * keys, plays a few throws, then compares show output, component fields and the sound last played.
 * Tolerance compares pairs of floats within 1e-3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Lane play: the game's objects by name, the standing pins, and a player who aims at them.</summary>
public abstract class PlayTest : LaneTest
{
	/// <summary>
	/// Gutter is the throw used when there is no pin to aim at, and the tests expect it to give a
	/// gutter ball and a miss. Hold only waits, leaving the ball in hand.
	/// </summary>
	protected const string Gutter = "throw 0.75 1.2", Hold = "wait 0.1";
	protected static T Game<T>(string path) where T : Component { return GameObject.Find(path).GetComponent<T>(); }
	protected static ballThrow Ball { get { return GameObject.FindWithTag("curr_ball").GetComponent<ballThrow>(); } }

	/// <summary>The standing pins on the visible lane.</summary>
	protected static List<Pin_Properties> Pins()
	{
		// Keeps pins past z -0.7 that are not falling, not shielded and below y 0.5.
		return GameObject.FindGameObjectsWithTag("active_pin").Select(p => p.GetComponentInChildren<Pin_Properties>())
			.Where(p => p.transform.position.z > -0.7f && !p.falling && !p.shield && p.transform.position.y < 0.5f).ToList();
	}

	/// <summary>A throw at the pin, or into the gutter when there is none.</summary>
	protected static string At(Pin_Properties p) { return p == null ? Gutter : $"throw {p.transform.position.x} {p.transform.position.z + 0.02f}"; }

	/// <summary>The front pin of the ball's colour, nearest the middle.</summary>
	protected static Pin_Properties Front() { return Pins().Where(p => p.flavor == Ball.flavor).OrderByDescending(p => Math.Round(p.transform.position.z, 1)).ThenBy(p => Math.Abs(p.transform.position.x)).FirstOrDefault(); }

	/// <summary>Plays each ball as next says until done, or the lane stops.</summary>
	protected void Bot(Func<bool> done, Func<string> next, float seconds = 120)
	{
		// Each step checks done, a game-time limit (120 s by default), that play is not paused and
		// that a current ball exists. A ball already clicked gets Hold, so next is asked only for
		// unthrown balls.
		for (float end = Time.time + seconds; !done() && Time.time < end && Time.timeScale > 0 && GameObject.FindWithTag("curr_ball"); )
			Run(Ball.clicked ? Hold : next());
	}

	/// <summary>
	/// A misc sound by index from the SFX Manager, compared in the tests with LastSound.
	/// </summary>
	protected static AudioClip Sfx(int i) { return Game<SFX_Manager>("SFX Manager").miscSFX[i]; }
	/// <summary>
	/// The SFX Manager's most recent one-shot clip.
	/// </summary>
	protected static AudioClip LastSound { get { return GameObject.Find("SFX Manager").audio.lastOneShot; } }
}

/// <summary>A lane's set-up, its pins, throws and score, counters and sound.</summary>
public class LaneTests : PlayTest
{
	[Fact]
	public void SetUp_ConfiguresTheLaneFromTheLevel_OkCountsDownToPlay()
	{
		// Lane 6 is left at its objective window, which shows its title and goals; objLimit 210 is
		// the 3:30 limit in seconds.
		string screen = PlayLane(6, false);
		Assert.StartsWith("level: Lane_center (paused)\nwindows: GUI_Objective window\n", screen);
		foreach (string s in new[] { "Lane Title: Lane 6 - Beginner / Campaign", "main: Knock down 250 pins.", "limit: Finish in 3:30 or less.", "bonus: Finish in 3:00 or less." })
			Assert.Contains(s + "\n", screen);
		Lane_Rules rules = Game<Lane_Rules>("Ln_Rules");
		Curr_Level cl = Game<Curr_Level>("Game Manager");
		Assert.Equal((250, 1, 210, true), (rules.pinLimit, rules.objLimitType, rules.objLimit, rules.streakLane));
		Assert.Equal(("Lane_center-center trans", "Lane_center"), (cl.transLane, cl.nextLane));
		Assert.Equal((17, 3, true), (Game<SpeedZone>("Speed Zone").spdDiv, Game<PinSetter>("PinSetter").hi, Game<PinSetter>("PinSetter").jump));
		// && binds before ||, so this takes root-level clones plus all children of the back
		// conveyor, grouped by name: 91 pins, 3 balls, and a few of each bonus and hazard.
		var pool = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name.EndsWith("(Clone)") && t.parent == null || t.parent && t.parent.tag == "back_conveyor").ToLookup(t => t.name);
		Assert.Equal((91, 3, 2, 1, 1, 5, 1), (pool["Bowling Pin_parent(Clone)"].Count(), pool["Bowling Ball(Clone)"].Count(), pool["Dollar_bonus(Clone)"].Count(), pool["2x_bonus(Clone)"].Count(), pool["Meteor_parent(Clone)"].Count(), pool["Spike_parent(Clone)"].Count(), pool["Alarm Clock_parent(Clone)"].Count()));
		Assert.False(cl.started);
		// OK starts the countdown with 3 and Bowl! both showing; three seconds later play runs and
		// the conveyor is on.
		screen = Run("click GUI_Ok_Objectives_button", "show");
		Assert.Contains("GUI Text_3: 3\n", screen);
		Assert.Contains("GUI Text_Bowl: Bowl!\n", screen);
		screen = Run("wait 3", "show");
		Assert.StartsWith("level: Lane_center\nwindows: \n", screen);
		Assert.DoesNotContain("Bowl!", screen);
		Assert.True(cl.started && Game<ConveyorMotion>("Conveyor_back").enabled);
	}

	[Theory]
	[InlineData(6, "GUI_Pro Shop unlocked: The Pro Shop is now open!", "player0_pShopMessage", "True")]
	[InlineData(22, "GUI_Survival unlocked: Survival mode unlocked!", "player0_survivalLock", "False")]
	[InlineData(32, "GUI_Tournaments unlocked: Tournaments unlocked!", "player0_miniGameLock", "False")]
	public void UnlockMessage_ShowsOnceOnTheLaneEnteredWithThePanelsOn_AndIsSaved(int level, string message, string key, string saved)
	{
		Assert.DoesNotContain(message, PlayLane(level));	// from the menu the panels slide in: no message
		// Reset replays the lane with its panels already on, so the message shows there and is
		// saved. A second reset does not show it again.
		string reset = Run("click GUI_Reset_button", "click GUI_Reset_Confirm_button", "wait 0.5", "show");
		Assert.Contains(message, reset);
		Assert.Equal(saved, Saved()[key]);
		Assert.DoesNotContain(message, Run("wait 3", "click GUI_Ok_Objectives_button", "wait 3", "click GUI_Reset_button", "click GUI_Reset_Confirm_button", "wait 0.5", "show"));
	}

	[Fact]
	public void NewShopItems_ShowOnLane16_ReachedByNextFromLane15()
	{
		PlayLane(15);
		// done is always false, so the bot plays until the lane stops or no current ball is left.
		Bot(() => false, () => At(Front()));
		Assert.Contains("GUI_Victory window", Run("wait 2", "show"));
		string next = Run("click GUI_Next_button", "wait 4", "show");
		Assert.Contains("GUI Text_Lane Title: Lane 16 - Beginner / Campaign\n", next);
		Assert.Contains("GUI_New items: New items in the Pro Shop!\n", next);
	}

	[Fact]
	public void ObjectiveWindow_OffersTheProShopOnceItIsOpen()
	{
		PlayLane(7, false, "player0_pShopMessage=True");
		// With the shop message flag saved as True, the objective window's Pro Shop button opens
		// the shop.
		Assert.Contains("windows: GUI_Pro Shop window\n", Run("click GUI_Objective_Pro Shop_button", "show"));
	}

	[Fact]
	public void Throw_WhileTheObjectiveWindowIsOpen_LeavesItOpenAndThrowsNothing()
	{
		PlayLane(6, false);
		// A throw under the paused objective window leaves the window open and plays no ball
		// sound.
		Assert.StartsWith("level: Lane_center (paused)\nwindows: GUI_Objective window\n", Run("throw 0 0.5", "wait 4", "show"));
		Assert.DoesNotContain(LastSound, Game<SFX_Manager>("SFX Manager").ballSFX);
	}

	[Fact]
	public void Conveyor_RefillsTheGridWhilePinsAreToBeSet_PastTheFirst91()
	{
		PlayLane(5);
		PinSetter setter = Game<PinSetter>("PinSetter");
		SpeedZone zone = Game<SpeedZone>("Speed Zone");
		Assert.Equal((90, 1, true), (setter.pinSetTotal, setter.objectSetTotal - setter.pinSetTotal, setter.setting));	// one slot holds a bonus or hazard
		Assert.True(zone.pinCount > 0);
		Assert.Equal(0.7f / 17, Game<ConveyorMotion>("Conveyor_back").speed);	// slowed while pins are in the speed zone
		// Keeps throwing until a 92nd pin is set, which takes one more pass of the conveyor.
		Bot(() => setter.pinSetTotal > 91, () => At(Front()));
		Assert.Equal(1, setter.conveyorReps);
	}

	[Fact]
	public void PinSetter_StopsAtThePinLimit()
	{
		PlayLane(10);
		PinSetter setter = Game<PinSetter>("PinSetter");
		// Lane 10's limit stops the setter at 36 pins, all of them active.
		Assert.Equal((36, false), (setter.pinSetTotal, setter.setting));
		Assert.Equal(36, GameObject.FindGameObjectsWithTag("active_pin").Length);
	}

	[Fact]
	public void RedZone_WarnsYellowThenRedOnceAPinIsAcrossTheFoulLine()
	{
		PlayLane(5);
		RedZone red = Game<RedZone>("Red Zone Collider");
		while (red.redZonePinCount == 0) Run("wait 0.5");
		// With a pin in the red zone the foul line shows yellow and sound 16 plays; once a pin is
		// across it, red.
		Assert.Contains("\nfoul line: z 1.15, red zone yellow\n", Run("show"));
		Assert.Same(Sfx(16), LastSound);
		while (Game<FoulLine>("Foul Line").foulPinCount == 0) Run("wait 0.5");
		Assert.Contains("\nfoul line: z 1.15, red zone red\n", Run("show"));
	}

	[Fact]
	public void Pins_JumpBounceAndParachutesDrop()
	{
		PlayLane(9);	// jump and parachute pins
		var all = GameObject.FindGameObjectsWithTag("active_pin").Select(p => p.GetComponentInChildren<Pin_Properties>()).ToList();
		Pin_Properties chute = all.First(p => p.parachute);
		// A parachute pin waits hidden, 1.75 above its parent and frozen on all axes; no jump pin
		// carries a shield or a parachute.
		Assert.Equal((1.75f, false, RigidbodyConstraints.FreezeAll), (chute.transform.localPosition.y, chute.renderer.enabled, chute.rigidbody.constraints));
		Assert.DoesNotContain(all, p => p.jump && (p.shield || p.parachute));
		// Plays until the parachute pin drops. It then plays Pin Drop at or past its drop z and is
		// frozen only in y.
		Bot(() => !chute.parachute, () => At(Front()));
		Assert.True(chute.animation.IsPlaying("Pin Drop") && chute.transform.position.z >= chute.dropPos);
		Assert.Equal(RigidbodyConstraints.FreezePositionY, chute.rigidbody.constraints);
		// Then throws nothing until a jump pin bounces, which plays one of the jump sounds.
		Bot(() => all.Any(p => p.jump && p.animation.IsPlaying("Pin Bounce")), () => Hold);
		Assert.Contains(Game<SFX_Manager>("SFX Manager").pinJumpSFX, c => c == LastSound);
	}

	[Fact]
	public void Throw_KnocksThePinsOfTheBallsColour_ScoresTheirSquareTimesTen_AndRotatesTheBalls()
	{
		PlayLane(5);
		ballThrow ball = Ball;
		int flavor = ball.flavor;
		// The current ball's colour is among those on the ball setter's conveyor.
		Assert.Contains(flavor, Game<BallSetter>("BallSetter").conveyorArray.Select(p => p.GetComponent<Pin_Properties>().flavor));
		Run("wait 10");
		var before = Pins();
		int coming = GameObject.FindWithTag("return_ball").GetComponent<ballThrow>().flavor;	// the return ball shows the colour to come
		Assert.Equal(flavor, GameObject.FindWithTag("next_ball").GetComponent<ballThrow>().flavor);	// the ball shown in place
		// Aim at the pin with the most of its colour on the line to it.
		Func<Pin_Properties, int> run = t => { Vector3 a = new Vector3(0, 0, 1.416f), d = (t.transform.position - a).normalized;
			// A pin counts when it has the ball's colour and lies within 0.1 of the line from z
			// 1.416 through the target, measured by the 2D cross product. For a target straight
			// ahead at x 0, d is (0, 0, -1) and the test becomes |v.x| < 0.1.
			return before.Count(p => { Vector3 v = p.transform.position - a; return p.flavor == flavor && Math.Abs(d.x * v.z - d.z * v.x) < 0.1f; }); };
		Run(At(before.Where(p => p.flavor == flavor).OrderByDescending(run).First()));
		Assert.Contains(LastSound, Game<SFX_Manager>("SFX Manager").ballSFX);
		string screen = Run("wait 2", "show");
		var down = before.Where(p => p.transform.parent.tag == "queue_pin").ToList();
		// The score is the square of the pins downed times ten, so 4 pins score 160.
		int n = down.Count, score = n * n * 10;
		Assert.True(n > 2, n + screen);
		Assert.All(down, p => Assert.Equal(flavor, p.flavor));
		Assert.Contains($"GUI Text_Score: {score:N0}\n", screen);
		Assert.Contains($"GUI Text_Score_Small 1: {score}\n", screen);
		Assert.Equal(n, Game<Curr_Level>("Game Manager").laneTotal);
		// More than five pins in one throw give two streak charges, otherwise one, and the streak
		// meter shows the texture for that count.
		Assert.Equal(n > 5 ? 2 : 1, ball.charges);
		Assert.Same(ball.streakTex[ball.charges], GameObject.Find("GUI_Streak_progress").renderer.material.GetTexture("_MainTex"));
		// The ball in hand now has the return ball's earlier colour, is unclicked and sits at its
		// start z.
		Assert.Equal((coming, false, 1.415898f), (ball.flavor, ball.clicked, ball.transform.position.z));
		Transform back = GameObject.FindWithTag("return_ball").transform, shadow = GameObject.Find("Return Ball Shadow").transform;
		// The return ball's shadow sits 0.03 right of it, 0.55 up and 0.04 back.
		Assert.Equal(back.position + new Vector3(0.03f, 0.55f, -0.04f), shadow.position);
	}

	[Fact]
	public void Throw_IntoAClumpOfTheBallsColour_TopplesTheClumpAndNoOtherPin()
	{
		PlayLane(5);
		Run("wait 20");
		var before = Pins();
		int flavor = Ball.flavor;
		// A clump: pins of the ball's colour, each a row behind another and at most half a column aside.
		Func<Pin_Properties, List<Pin_Properties>> clumpAt = head =>
		{
			var c = new List<Pin_Properties> { head };
			// c grows while it is walked. Each pin added is searched in turn for pins of the
			// colour behind it, within 0.25 in z and 0.15 in x.
			for (int i = 0; i < c.Count; i++)
				c.AddRange(before.Where(p => p.flavor == flavor && !c.Contains(p) && Math.Abs(p.transform.position.x - c[i].transform.position.x) < 0.15f
					&& p.transform.position.z < c[i].transform.position.z && p.transform.position.z > c[i].transform.position.z - 0.25f).ToList());
			return c;
		};
		// The largest clump by count, with its front pin first.
		var clump = before.Where(p => p.flavor == flavor).Select(clumpAt).OrderByDescending(c => c.Count).First();
		Run(At(clump[0]), "wait 2");
		Assert.Equal(7, clump.Count);	// wider than the ball's path: its pins knock on those behind them
		// Exactly the clump's pins were restocked, listed in their order in before.
		Assert.Equal(clump.OrderBy(before.IndexOf), before.Where(p => p.transform.parent.tag == "queue_pin"));
		Assert.Equal(7, Game<Curr_Level>("Game Manager").laneTotal);
	}

	[Fact]
	public void Strike_TenOrMorePinsInOneThrow_CountsOnTheStrikesCounter()
	{
		// The fixed throw below relies on the layout this seed gives.
		Seed = 5;
		Assert.DoesNotContain("gui:", PlayLane(5));	// lane 5's bonus asks for strikes
		string screen = Run("wait 30", "throw -0.102 -0.033", "wait 1.5", "show");	// into a clump of eleven pins of the ball's colour
		// Eleven pins score 11 * 11 * 10 = 1,210, and ten or more in one throw count as a strike.
		Assert.Contains("GUI Text_Score: 1,210\n", screen);
		Assert.Contains("GUI_Strike: STRIKE!\n", screen);
		Assert.Contains("gui: Strikes: 1", screen);
	}

	[Fact]
	public void Throw_AtANearPoint_RollsOnAlongTheLanesFloor_AndTheNextBallComes()
	{
		Assert.Contains("balls: current 2 (center), next 2, return 0\n", PlayLane(5));
		// Thrown at z 0.9, the ball rolls. Three seconds later colour 0 is both current and next,
		// and the return ball has colour 2.
		Assert.Contains("balls: current 2 (rolling), next 2, return 0\n", Run("throw 0 0.9", "show"));
		Assert.Contains("balls: current 0 (center), next 0, return 2\n", Run("wait 3", "show"));
	}

	[Fact]
	public void Miss_AddsAPinOfTheBallsColourBesideThePinHit_AGutterBallCountsAMiss()
	{
		PlayLane(5);
		// The front-most pin not of the ball's colour, with rows compared by z rounded to one
		// decimal.
		Pin_Properties other = Pins().Where(p => p.flavor != Ball.flavor).OrderByDescending(p => Math.Round(p.transform.position.z, 1)).First();
		int flavor = Ball.flavor;
		Run(At(other), "wait 1");
		Vector3 at = other.transform.parent.position;	// both ride the conveyor
		Assert.Same(Sfx(28), LastSound);
		Pin_Properties extra = GameObject.FindGameObjectsWithTag("active_pin").Select(p => p.GetComponentInChildren<Pin_Properties>()).Single(p => p.extraPin);
		Vector3 leg = extra.transform.parent.position;
		Assert.Equal(flavor, extra.flavor);
		// The extra pin's parent sits 0.102 less in x and 0.204 more in z than the hit pin's
		// parent, within 1e-3.
		Assert.Equal((at.x - 0.102f, at.z + 0.204f), (leg.x, leg.z), new Tolerance());
		Assert.Equal(1, Ball.missTotal);
		// The Gutter throw shows GUTTER BALL and, once the ball is back, raises the miss count to
		// 2.
		Assert.Contains("GUI_Gutter Ball: GUTTER BALL\n", Run(Gutter, "wait 0.5", "show"));
		Run("wait 3");
		Assert.Equal(2, Ball.missTotal);
	}

	[Theory]
	[InlineData(6, "Time remaining - 3:2")]
	[InlineData(4, "Balls remaining: 94")]
	[InlineData(11, "Misses: 1")]
	public void Counters_ShowTheLanesLimitOrBonusCount(int level, string label)
	{
		// No counter shows before the first throw. After a gutter ball and 4 s, lane 6 shows its
		// time left, lane 4 its balls left and lane 11 its misses.
		Assert.DoesNotContain("gui:", PlayLane(level));
		Assert.Contains("gui: " + label, Run(Gutter, "wait 4", "show"));
	}

	[Fact]
	public void Show_AfterAThrow_ListsTheStandingPinsAndTheBallsWithTheirColours()
	{
		PlayLane(6);
		string screen = Run(At(Front()), "wait 2", "show");
		Assert.NotEmpty(Pins());
		foreach (Pin_Properties p in Pins())
			Assert.Matches($"\n  Bowling Pin {p.flavor}( \\w+)* x {p.transform.position.x:F2} z {p.transform.position.z:F2}\n", screen);
		Func<string, int> colour = tag => GameObject.FindWithTag(tag).GetComponent<ballThrow>().flavor;
		Assert.Contains($"balls: current {colour("curr_ball")} (center), next {colour("next_ball")}, return {colour("return_ball")}\n", screen);
	}

	[Fact]
	public void ProgressBar_FollowsThePinsCleared()
	{
		PlayLane(5);
		AnimationState bar = GameObject.Find("GUI_Progress/GUI_Progress_bar").animation["Progress Bar"];
		Run("wait 8");
		Run(At(Front()), "wait 1");
		float target = Game<Curr_Level>("Game Manager").laneTotal / 250f;
		// The target is laneTotal / 250. The bar stops at or just past it, within 0.15 / 60 * 2 =
		// 0.005.
		Assert.True(target > 0 && bar.speed == 0 && bar.time >= target && bar.time < target + 0.15f / 60 * 2, target + " " + bar.time);	// it ran at 0.15 a second up to the target
	}

	[Fact]
	public void Music_ARandomLaneSong_TheNextWhenItEnds_NotWhilePaused()
	{
		// The lane songs are the list without its first entry.
		string[] songs = Game<Music_Manager>("Music Manager").songs.Skip(1).Select(c => "song: " + c.name + "\n").ToArray();
		string screen = PlayLane(5, false);
		Assert.Contains(songs, s => screen.Contains(s));
		Assert.DoesNotContain("song:", Run("wait 121", "show"));	// ended while the objective window pauses play
		screen = Run("click GUI_Ok_Objectives_button", "show");
		Assert.Contains(songs, s => screen.Contains(s));
		Assert.Same(Sfx(3), LastSound);	// the countdown
	}
}

/// <summary>
/// Two pairs are equal when both parts lie within 1e-3. The constant hash puts every pair in the
/// same bucket, so Equals alone decides.
/// </summary>
class Tolerance : IEqualityComparer<(float, float)>
{
	public bool Equals((float, float) a, (float, float) b) { return Math.Abs(a.Item1 - b.Item1) < 1e-3 && Math.Abs(a.Item2 - b.Item2) < 1e-3; }
	public int GetHashCode((float, float) a) { return 0; }
}
