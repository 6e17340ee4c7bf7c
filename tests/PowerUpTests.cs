/*
 * Plays single lanes through the host and reads the live game objects between commands to check
 * ball position, special balls, bonuses, hazards, the boss, puzzle blocks and the MoveObject
 * helper. PlayLane starts a lane by level, and some calls also pass save keys; Seed, set first,
 * fixes which bonuses and hazards turn up. The static helpers look objects up again on every use,
 * because pins and bonuses are retagged between active and queued states as the game moves them.
 * Aim and the Bot loops keep playing until a wanted state arrives, so those tests rely on their
 * seed to reach it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Ball position, special balls, bonuses, hazards and bosses, moving
/// objects, played on a lane through the host.</summary>
public class PowerUpTests : PlayTest
{
	/// <summary>
	/// Eleven item flags, so a single flag put in front of them makes the full twelve.
	/// </summary>
	const string NoItems = "false,false,false,false,false,false,false,false,false,false,false";
	static SpeedZone Speed => GameObject.Find("Speed Zone").GetComponent<SpeedZone>();
	/// <summary>
	/// The button's collider is turned off while the ball is cooling down.
	/// </summary>
	static Collider Button(string ball) => GameObject.Find("GUI_Usable_" + ball + " Ball").collider;

	[Fact]
	public void BallPosition_TheCirclesSlideTheBallLeftAndRight()
	{
		PlayLane(50);
		Run("click Ball_position_L", "wait 1.2");
		// The left circle puts the ball on positive x.
		Assert.Equal(0.4569431f, Ball.transform.position.x);
		Run("click Ball_position_R", "wait 1.2");	// from the left circle straight to the right one
		Assert.Equal(-0.4569431f, Ball.transform.position.x);
		Run("click Ball_position_C", "wait 1.2");
		Assert.Equal(0f, Ball.transform.position.x);
		Run("click Ball_position_R", "wait 1.2");
		Run("throw 0 0", "wait 2");
		Assert.Equal(0f, Ball.transform.position.x);	// the next ball waits in the centre
	}

	[Fact]
	public void LeadBall_PushesTheLaneBackOnImpact_ThenCoolsDown()
	{
		// The first item flag gives the Lead Ball.
		PlayLane(50, true, "player0_items=true," + NoItems);
		Run("wait 20", "click GUI_Usable_Lead Ball");
		// The Lead Ball is flavour 9 and marked special.
		Assert.Equal((9, true), (Ball.flavor, Ball.special));
		Run("throw 0 0", "wait 0.4");
		// On impact the lane runs backwards at −10.
		Assert.Equal(-10f, Speed.lnSpeed);
		Assert.False(Button("Lead").enabled);
		Run("wait 1");
		// A second later the lane is back at its normal speed of 0.7.
		Assert.Equal(0.7f, Speed.lnSpeed);
		Run("wait 28.6");
		Assert.True(Button("Lead").enabled);	// 30 s cooldown
	}

	[Fact]
	public void QuickCharge_ShortensTheCooldownBy15Seconds()
	{
		// The first and twelfth flags give Lead Ball and Quick Charge.
		PlayLane(50, true, "player0_items=true,false,false,false,false,false,false,false,false,false,false,true");
		// Disabled at 14 s and enabled by 15.2 s: a 30 s cooldown less 15 is 15 s.
		Run("click GUI_Usable_Lead Ball", "throw 0 0", "wait 14");
		Assert.False(Button("Lead").enabled);
		Run("wait 1.2");
		Assert.True(Button("Lead").enabled);
	}

	[Fact]
	public void PaintBall_RecoloursThePinsInItsSplash_ThenItsColliderRegrows()
	{
		// The third flag gives the Paint Ball.
		PlayLane(50, true, "player0_items=false,false,true,false,false,false,false,false,false,false,false,false");
		Run("wait 20", "click GUI_Usable_Paint Ball", At(Zone[0].GetComponent<Pin_Properties>()));	// a click on a pin picks the paint's colour
		SphereCollider splash = (SphereCollider)GameObject.Find("Paint Ball collider").collider;
		// The splash collider's flavour is the colour picked by the click, and the count is taken
		// before the throw.
		int colour = splash.GetComponent<Paint_Collider>().flavor, before = Painted(colour);
		Run("throw 0 0", "wait 0.5");
		Assert.True(Painted(colour) > before);
		// After the splash its radius drops to 0.
		Assert.Equal(0f, splash.radius);
		Run("wait 1");
		Assert.Equal(0.3f, splash.radius);	// ready for the next paint ball
	}

	/// <summary>
	/// Counts every active pin of that colour, including ones already falling.
	/// </summary>
	static int Painted(int colour) => GameObject.FindGameObjectsWithTag("active_pin").Count(g => g.transform.Find("Bowling Pin").GetComponent<Pin_Properties>().flavor == colour);

	[Fact]
	public void NukeBall_WithoutThreeCells_OpensTheNukeWindowAndPauses()
	{
		// The ninth flag gives the Nuke Ball, with no cells filled.
		PlayLane(50, true, "player0_items=false,false,false,false,false,false,false,false,true,false,false,false");
		string screen = Run("click GUI_Usable_Nuke Ball", "show");
		Assert.Contains("(paused)", screen);
		Assert.Contains("GUI_Nuke window", screen);
		// Without three cells the ball is not made special.
		Assert.False(Ball.special);
	}

	[Fact]
	public void Bonus_3x_MultipliesTheScoreForTenSecondsFromABuffSlot()
	{
		PlayLane(50);
		Run("wait 20", "throw 0 0", "wait 1");	// the 3x bonus rides in the middle column, behind a few pins
		GameObject bonus = GameObject.FindWithTag("buff_bonus");
		Assert.Equal("3x_bonus(Clone)", bonus.name);
		Assert.Equal(new Vector3(2, 5.835f, -0.9801659f), bonus.transform.position);
		// The hit gives a score multiplier of 3.
		Assert.Equal(3, Ball.bonusMult);
		Run("wait 10");
		// After ten seconds the multiplier is 0, and the bonus goes back to the pool at (0, −2, 3)
		// tagged queue_3x.
		Assert.Equal(0, Ball.bonusMult);
		Assert.Equal("queue_3x", bonus.tag);
		Assert.Equal(new Vector3(0, -2, 3), bonus.transform.position);
	}

	[Fact]
	public void Bonus_NotHit_BlinksAndReturnsToThePool()
	{
		PlayLane(50);
		// The 3x bonus is already placed when the lane starts.
		GameObject bonus = GameObject.Find("3x_bonus(Clone)");
		Run("wait 40");
		Assert.Equal("queue_3x", bonus.tag);
		Assert.Equal(new Vector3(0, -2, 3), bonus.transform.position);
		// After blinking, the pooled bonus has its collider and renderer back on for its next use.
		Assert.True(bonus.collider.enabled && bonus.GetComponent<Bonus_Object>().bonusObj.renderer.enabled);
	}

	[Fact]
	public void Boss_PartsTakeHitsOfTheirColour_AndTheBarFollowsTheTotal()
	{
		// Lane 30 has the boss, and the first ball is colour 1.
		PlayLane(30);
		Boss_Object boss = GameObject.Find("Boss").GetComponent<Boss_Object>();
		Assert.Equal(1, Ball.flavor);
		Run("throw 0 -0.6", "wait 3.5");
		Assert.Equal(47, boss.currHp);	// the cockpit, a wing and the engine are colour 1
		// Any progress-bar animation time past 0 shows the bar moved with the boss's total.
		Assert.True(GameObject.Find("GUI_Progress_bar").animation["Progress Bar"].time > 0);
	}

	/// <summary>
	/// Pins of the colour zone that are still standing: non-null, under an active_pin parent and
	/// not falling.
	/// </summary>
	static Transform[] Zone => GameObject.Find("Color Zone").GetComponent<ColorZone>().colorArray.Where(t => t != null && t.parent.tag == "active_pin" && !t.GetComponent<Pin_Properties>().falling).ToArray();
	/// <summary>
	/// new hides the inherited Pins, giving every standing active pin, not just those in the colour
	/// zone.
	/// </summary>
	static new Pin_Properties[] Pins => GameObject.FindGameObjectsWithTag("active_pin").Select(g => g.transform.Find("Bowling Pin").GetComponent<Pin_Properties>()).Where(p => !p.falling).ToArray();

	/// <summary>Where a player aims from the ball to knock most pins of its colour: the ball runs on about
	/// 1.8 past the first pin it touches, toppling the free ones it passes.</summary>
	static (int pins, float x) Aim()
	{
		// all is used only to find the first contact; only unshielded pins of the ball's colour in
		// the colour zone are counted.
		Vector3 s = Ball.transform.position;
		Pin_Properties[] all = Pins, mine = Zone.Select(t => t.GetComponent<Pin_Properties>()).Where(p => p.flavor == Ball.flavor && !p.shield).ToArray();
		(int, float) best = (0, 0);
		// About 61 aim points, 0.02 apart across the lane.
		for (float x = -0.6f; x <= 0.6f; x += 0.02f)
		{
			// Each step is 1/12 of a unit along the line from the ball toward (x, ball height,
			// −0.5).
			Vector3 step = (new Vector3(x, s.y, -0.5f) - s).normalized / 12, p = s;
			// A pin counts as touched within 0.16 in both x and z of the point, a square and not a
			// circle.
			Func<Pin_Properties, bool> near = q => Math.Abs(q.transform.position.x - p.x) <= 0.16f && Math.Abs(q.transform.position.z - p.z) <= 0.16f;
			HashSet<Pin_Properties> hit = new HashSet<Pin_Properties>();
			// left stays −1 until the first contact, then counts down 22 more steps, 22/12 ≈ 1.8
			// units; the walk stops after 200 steps or when left reaches 0.
			for (int i = 0, left = -1; i < 200 && left != 0; i++, p += step)
				if (left > 0 || all.Any(near)) { left = left < 0 ? 22 : left - 1; hit.UnionWith(mine.Where(near)); }
			// The strict comparison keeps the first, leftmost x among ties, and (0, 0) comes back
			// when no line touches a pin of the ball's colour.
			if (hit.Count > best.Item1) best = (hit.Count, x);
		}
		return best;
	}

	[Fact]
	public void StreakBall_AfterAFullMeter_KnocksEveryPinOfThePickedColour()
	{
		Seed = 11;
		PlayLane(61);
		Assert.Equal(4, Ball.charges);	// lanes 61-90 start the meter at 4
		// For up to 80 turns, a ball is thrown only along a line that downs at least three pins of
		// its colour; otherwise the loop waits half a second.
		for (int t = 0; t < 80 && !Ball.streak; t++)
			if (Aim() is var (n, x) && n >= 3) Run("throw " + x + " -0.5", "wait 1");
			else Run("wait 0.5");
		Assert.True(Ball.streak);
		Run("wait 1.5");
		// The streak ball is flavour 8 until a colour is picked.
		Assert.Equal(8, Ball.flavor);
		// The first pin of the commonest colour in the zone.
		Transform pin = Zone.GroupBy(p => p.GetComponent<Pin_Properties>().flavor).OrderByDescending(g => g.Count()).First().First();
		Run(At(pin.GetComponent<Pin_Properties>()));	// a click on a pin picks its colour
		int colour = Ball.flavor;
		Transform[] picked = Zone.Where(p => p.GetComponent<Pin_Properties>().flavor == colour).ToArray();
		Assert.True(picked.Length > 3);
		Run("throw " + pin.position.x + " " + (pin.position.z + 0.1f), "wait 1");	// on the floor just short of the pin
		Assert.DoesNotContain(Zone, p => picked.Contains(p));	// rows come on behind
		// The streak ends and the meter falls back to lane 61's starting 4.
		Assert.Equal((false, 4), (Ball.streak, Ball.charges));
	}

	[Fact]
	public void StreakBall_LostToTheGutter_TheNextScoringStreakBallEndsTheStreak()
	{
		Seed = 5;
		PlayLane(5);
		// The same search as the full-meter test, until the streak ball is earned.
		for (int t = 0; t < 80 && !Ball.streak; t++)
			if (Aim() is var (n, x) && n >= 3) Run("throw " + x + " -0.5", "wait 1");
			else Run("wait 0.5");
		Run("wait 1.5", At(Zone[0].GetComponent<Pin_Properties>()), "throw 0.65 1.2", "wait 3.5");	// a click on a pin picks the colour; the ball rolls into the side gutter
		Pin_Properties pin = Front();
		Run("throw " + pin.transform.position.x + " " + (pin.transform.position.z + 0.1f), "wait 1");
		Assert.Contains("GUI_Streak_progress: Streak meter 0\n", Run("show"));	// back to lane 5's floor
	}

	[Fact]
	public void IceBall_SlowsTheLaneThenItRecovers()
	{
		PlayLane(50, true, "player0_items=false,true,false,false,false,false,false,false,false,false,false,false");
		Run("wait 20", "click GUI_Usable_Ice Ball", "throw 0 0", "wait 0.4");
		// The ice ball is given by the second flag.
		Assert.Equal((0.1f, true), (Speed.lnSpeed, Speed.iced));	// down to 0.05, then 0.05 a second back up to 0.7
		Assert.True(GameObject.Find("Floor_ice").renderer.enabled);
		Run("wait 2");
		// 0.1 plus 0.05 for each of two seconds comes to about 0.2.
		Assert.InRange(Speed.lnSpeed, 0.19f, 0.21f);
	}

	[Fact]
	public void EmpBall_StripsBothShieldLayersInItsBlast()
	{
		// The fifth and tenth flags are set, and the Power Ball button gives flavour 17.
		PlayLane(35, true, "player0_items=false,false,false,false,true,false,false,false,false,true,false,false");
		Run("wait 20", "click GUI_Usable_Power Ball");
		Assert.Equal(17, Ball.flavor);
		// The first pin in the zone that has the second shield layer.
		Pin_Properties pin = Zone.Select(t => t.GetComponent<Pin_Properties>()).First(p => p.shield2);
		Run("throw " + pin.transform.position.x + " " + pin.transform.position.z, "wait 0.5");
		Assert.False(pin.shield || pin.shield2);
	}

	/// <summary>Plays the lane and seed where the bonus comes by chance; throws at it once it is on the lane.</summary>
	GameObject Collect(int level, int seed, string bonus, string items = "false,false,false,false,false,false,false,false,true,false,false,false")
	{
		// Seed goes before PlayLane so the lane deals the bonus.
		Seed = seed;
		PlayLane(level, true, "player0_items=" + items);
		return Grab(bonus);
	}

	/// <summary>Throws at the bonus on the lane once it has come far enough.</summary>
	GameObject Grab(string bonus)
	{
		GameObject b = GameObject.Find(bonus + "(Clone)");
		// active_bonus means the bonus is out on the lane, not waiting in the pool.
		Assert.Equal("active_bonus", b.tag);
		while (b.transform.position.z < -0.75f) Run("wait 0.5");
		Run("throw " + b.transform.position.x + " " + b.transform.position.z, "wait 1.3");
		return b;
	}

	[Fact]
	public void MoneyBonus_AddsToTheBank()
	{
		// The dollar bonus adds $5 and goes back to the pool.
		GameObject b = Collect(66, 4, "Dollar_bonus");
		Assert.Contains("GUI Text_Bank: $5\n", Run("show"));
		Assert.Equal(("queue_dollar", new Vector3(0, -2, 3)), (b.tag, b.transform.position));
	}

	[Fact]
	public void NukeCellBonus_FillsACell()
	{
		Collect(62, 4, "Nuke Cell");
		Assert.True(GameObject.Find("GUI_Usable_Nuke Ball").GetComponent<Usable_button>().cellSlot1);
	}

	[Fact]
	public void NukeBall_WithThreeCells_KnocksDownEveryPin_AndUsesUpTheCells()
	{
		// The ninth and eleventh flags give the Nuke Ball and the Fusion Cell.
		Collect(52, 4, "Nuke Cell", "false,false,false,false,false,false,false,false,true,false,true,false");
		Usable_button nuke = Button("Nuke").GetComponent<Usable_button>();
		Assert.True(nuke.cellSlot1 && nuke.cellSlot2 && !nuke.cellSlot3);	// the Fusion Cell's free cell and a pickup
		// Reset and confirm replay the lane from its objective window.
		Run("click GUI_Reset_button", "click GUI_Reset_Confirm_button", "wait 3", "click GUI_Ok_Objectives_button", "wait 4");
		Assert.True(nuke.cellSlot2);	// a replay keeps the cells
		Grab("Nuke Cell");
		Assert.True(nuke.cellSlot3);
		Run("click GUI_Usable_Nuke Ball");
		Assert.Equal((13, true), (Ball.flavor, Ball.special));
		// Shielded pins are left out, because the test checks only the unshielded ones go down.
		Transform[] standing = Zone.Where(t => !t.GetComponent<Pin_Properties>().shield).ToArray();
		Assert.NotEmpty(standing);
		Run("throw 0 0", "wait 2.5");
		Assert.DoesNotContain(Zone, standing.Contains);
		Assert.Equal((true, false, false), (nuke.cellSlot1, nuke.cellSlot2, nuke.cellSlot3));	// the Fusion Cell keeps the first
	}

	[Fact]
	public void AlarmClock_ComesOnTheSecondGridPass_AndChangesTheConveyorDivisorForItsBuff()
	{
		Seed = 2;
		PlayLane(63);
		GameObject clock = GameObject.Find("Alarm Clock_parent(Clone)");
		Bot(() => clock.tag == "active_bonus" && ((BoxCollider)clock.collider).center.y < 0.5f && !Ball.clicked, () => At(Front()), 90);	// it has dropped onto the lane
		float landed = Time.time;
		// The setter's object count shows the clock came on the second pass over the grid.
		Assert.InRange(Game<PinSetter>("PinSetter").objectSetTotal, 109, 182);
		Run("throw " + clock.transform.position.x + " " + clock.transform.position.z, "wait 1");
		Assert.Equal((10, "buff_bonus"), (Speed.spdDiv, clock.tag));	// spdDiv 4 lower for the buff
		Bot(() => Time.time > landed + 16.5f, () => At(Front()));	// its buff lasts 15 s
		Assert.Equal((14, "alarm_clock"), (Speed.spdDiv, clock.tag));
		// After 19 s Hold stops the throws, so nothing hits the clock again before it is checked.
		Bot(() => Time.time > landed + 20.1f, () => Time.time > landed + 19 ? Hold : At(Front()));	// 20 s after it landed: a hit clock has no expiry left
		Assert.True(clock.collider.enabled);
	}

	[Fact]
	public void ShrinkerBonus_ShrinksTheBallsForItsBuff()
	{
		// The shrinker makes the ball half size and sets shrunken.
		Collect(57, 2, "Ball_Shrinker");
		Run("wait 1");
		Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), Ball.transform.localScale);
		Assert.True(Ball.shrunken);
		// Once the buff ends, the next ball thrown comes back at full size.
		Run("wait 9", "throw 0 -0.5", "wait 2");
		Assert.Equal(Vector3.one, Ball.transform.localScale);
	}

	[Fact]
	public void CirclesOffBonus_HidesTheSideCircles_ThenGivesTheBonus()
	{
		// While the bonus lasts, the side circles are gone and the ball stays in the centre.
		Collect(66, 5, "Circles_Off_parent");
		Assert.Null(GameObject.Find("Ball_position_L"));
		Assert.Contains("\nballs: current 6 (center), next 6, return 3\n", Run("show"));
		Run("wait 10");
		string after = Run("show");
		Assert.NotNull(GameObject.Find("Ball_position_L"));
		Assert.Contains("2500 pts + $40", after);	// $40 on lanes 61-90
		Assert.Contains("GUI Text_Bank: $45\n", after);
	}

	[Fact]
	public void FoulArrowBonus_MovesTheFoulLineUp_ThenBack()
	{
		// The foul line moves up to z 0.74 for the buff, then back to 1.15 ten seconds later.
		Collect(57, 5, "Foul_Arrow_parent");
		Run("wait 1");
		Assert.Contains("\nfoul line: z 0.74\n", Run("show"));	// a row pair up the lane
		Assert.Contains("\nfoul line: z 1.15\n", Run("wait 10", "show"));
	}

	[Fact]
	public void Spike_PopsUpOnTheLane_AndGoesBackToThePoolAtItsEnd()
	{
		Seed = 6;
		PlayLane(50);
		Spike spike = GameObject.FindWithTag("active_spike").GetComponent<Spike>();
		// Waits up to 45 s for the spike's rise animation.
		for (int t = 0; t < 90 && !spike.animation.IsPlaying("Spike"); t++) Run("wait 0.5");
		Assert.True(spike.animation.IsPlaying("Spike"));
		Assert.True(spike.transform.position.z >= -0.786f);
		float z = 0;
		// z keeps the spike's last position while it was active, since the pool moves it once it
		// is queued.
		Bot(() => { if (spike.tag == "active_spike") z = spike.transform.position.z; return spike.tag == "queue_spike"; }, () => At(Front()), 90);
		Assert.InRange(z, 1.14f, 1.16f);	// it rode to the lane's end
		Assert.Equal(("queue_spike", new Vector3(0, -2, 3), false), (spike.tag, spike.transform.position, spike.enabled));
	}

	[Fact]
	public void Spike_Raised_TakesAPlainBallThatMeetsIt_AndTheNextBallComes()
	{
		Seed = 3;
		PlayLane(50);
		Vector3 from = new Vector3(0, 0, 1.416f);
		// A raised spike part, with local y at or above 0, ahead of z −0.8, with no pin further up
		// the lane within 0.2 of the line from the ball's start; d is normalized, so the 2D cross
		// product is that sideways distance.
		Func<Transform> raised = () => GameObject.FindGameObjectsWithTag("laser").Select(g => g.transform).FirstOrDefault(s => s.localPosition.y >= 0 && s.position.z > -0.8f
			&& !Pins().Any(p => { Vector3 d = (s.position - from).normalized, v = p.transform.position - from; return p.transform.position.z > s.position.z && Math.Abs(d.x * v.z - d.z * v.x) < 0.2f; }));
		Bot(() => raised() != null, () => At(Front()));	// until a raised spike stands clear in the ball's way
		string before = Run("show");
		Assert.Contains("\n  Spike up x -0.41 z -0.21\n", before);
		// The throw targets 90% of the way from the start to the spike, so the ball meets it
		// before anything else.
		Vector3 aim = Vector3.Lerp(from, raised().position, 0.9f);
		string after = Run($"throw {aim.x} {aim.z}", "wait 0.3", "show");
		// The ball is gone and the next one comes up.
		Assert.Contains("balls: current 1 (center), next 1, return 5\n", after);
		foreach (string screen in new[] { before, after })	// no score, and no sound since the spike's: it met no pin and no gutter
		{
			// The score is the same 640 before and after the throw.
			Assert.Contains("GUI Text_Score: 640\n", screen);
			Assert.Contains("sound: miscSFX 26;", screen);
		}
	}

	[Fact]
	public void Meteor_Drops_ABallKnocksItBackOverAPin_ThenItRestocks()
	{
		Seed = 4;
		PlayLane(50);
		Transform rock = GameObject.FindWithTag("active_meteor").transform.Find("Meteorite_glowing");
		while (!rock.renderer.enabled) Run("wait 0.5");
		// It lands at height 0.1, within three decimals.
		Assert.Equal(0.1f, rock.position.y, 3);	// dropped into its grid slot
		// The single standing pin 0.408 behind the rock and 0.1 below it.
		Pin_Properties behind = Pins.Single(p => Vector3.Distance(p.transform.position, rock.position - new Vector3(0, 0.1f, 0.408f)) < 0.02f);
		Run("throw " + rock.position.x + " " + rock.position.z);
		while (!rock.collider.isTrigger) Run("wait 0.05");	// the ball's hit makes it a trigger
		// The rock starts rolling backwards, and the pin behind it is still standing.
		Assert.True(rock.parent.animation.IsPlaying("Meteor_backward") && !behind.falling);
		Run("wait 0.35");
		Assert.True(behind.falling);	// the rock rolled over it
		// After rolling back it returns to the pool at (0, −2, 3), no longer a trigger.
		Assert.Equal(("queue_meteor", new Vector3(0, -2, 3), false), (rock.parent.tag, rock.parent.position, rock.collider.isTrigger));
	}

	[Fact]
	public void PuzzleBlocks_Bob_AndSwitchesRaiseAndLowerThem()
	{
		PlayLane(10);
		Puzzle_Block block = GameObject.Find("Puzzle_Block").GetComponent<Puzzle_Block>();
		Assert.Contains("Puzzle_Block down x 0.30", Run("show"));
		// Waits up to 10 s for the block to rise.
		for (int t = 0; t < 40 && !block.up; t++) Run("wait 0.25");
		Assert.True(block.up && block.animation.IsPlaying("Puzzle_Block_u-d"));
		Assert.Contains("Puzzle_Block up x 0.30", Run("wait 1", "show"));
		Seed = 3;
		// Lane 15 on seed 3 starts with the left block up and the right one down.
		Assert.Contains("Puzzle_Block up x -0.30 z 0.20\n  Puzzle_Block down x 0.30", PlayLane(15));
		Switch_1 one = GameObject.Find("Switch_1").GetComponent<Switch_1>();
		Run("throw 0 0.7", "wait 0.3");
		// The first switch leaves the left block down and the right one up.
		Assert.Equal((false, true), (one.blockLeft, one.blockRight));
		// The right block plays the same rise animation at speed −1, running it in reverse.
		Assert.True(one.leftObj.animation.IsPlaying("Puzzle_Block_Up") && one.rightObj.animation["Puzzle_Block_Up"].speed == -1);
		Assert.Contains("Puzzle_Block down x -0.30 z 0.20\n  Puzzle_Block up x 0.30", Run("wait 1.2", "show"));
		Run("throw 0.35 0.1", "wait 0.1");	// past the switch, into the raised block
		// The throw ends in sound 17 from the raised block.
		Assert.Same(Sfx(17), LastSound);
		PlayLane(24);
		Switch_3 three = GameObject.Find("Switch_3 0").GetComponent<Switch_3>();
		Run("throw 0.3 0.5", "wait 0.3");
		// A hit on the third switch starts the short block animation.
		Assert.True(three.parent.animation.IsPlaying("Puzzle_Block_short_u-d"));
		// The hit switch stops flashing and the other switch starts.
		Assert.Equal((false, true), (three.flashing, three.otherSwitch.GetComponent<Switch_3>().flashing));
	}

	[Fact]
	public void MoveObject_MovesByTimeOrSpeed_AndRotates()
	{
		PlayLane(50);
		Transform t = new GameObject("Mover").transform;
		MoveObject mo = MoveObject.use;
		// By time, the move takes 0.5 s, so it is about halfway after 0.25 s.
		mo.StartCoroutine(mo.Translation(t, new Vector3(1, 0, 0), 0.5f, MoveType.Time));
		Run("wait 0.25");
		Assert.InRange(t.position.x, 0.4f, 0.6f);
		Run("wait 0.3");
		Assert.Equal(new Vector3(1, 0, 0), t.position);
		// By speed, 2 units at 4 per second take 0.5 s, done by the 0.55 s wait.
		mo.StartCoroutine(mo.Translation(t, new Vector3(1, 0, 0), new Vector3(1, 0, 2), 4, MoveType.Speed));
		Run("wait 0.55");
		Assert.Equal(new Vector3(1, 0, 2), t.position);
		// A one-second turn to 90° about y, checked after 1.1 s.
		mo.StartCoroutine(mo.Rotation(t, new Vector3(0, 90, 0), 1));
		Run("wait 1.1");
		Assert.Equal(Quaternion.Euler(0, 90, 0), t.rotation);
	}
}
