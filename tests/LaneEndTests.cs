/*
 * Plays whole lanes through the host to their end, then reads the text that show prints, the saved
 * keys and game fields. A small bot does the playing: Ready polls for an unthrown current ball
 * while time runs, Play picks a target for each ball and throws at it with Throw, and Until0 lets
 * time pass until play stops. Each test sets up the save with PlayLane or NewPlayer and Rerun,
 * then checks the victory, defeat, pause, tutorial and tier-end windows. It also checks the bonus
 * and rank awarded and what Next or Reset leaves in the save.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>How a lane ends (victory, defeat), the screens around it, pause,
/// the tutorials and the end of a tier, played through the host.</summary>
public class LaneEndTests : LaneTest
{
	/// <summary>
	/// Every object tagged active_pin, with no filter on position or state, unlike PlayTest.Pins.
	/// </summary>
	static GameObject[] Pins() { return GameObject.FindGameObjectsWithTag("active_pin"); }
	static int Flavor(GameObject pin) { return pin.GetComponentInChildren<Pin_Properties>().flavor; }
	static Curr_Level Game() { return GameObject.Find("Game Manager").GetComponent<Curr_Level>(); }
	static Player Bob() { return GameObject.Find("GUI_Player List").GetComponent<Player_List>().currPlayer.GetComponent<Player>(); }

	/// <summary>Waits for the current ball to be ready; returns its colour, or -1.</summary>
	int Ready()
	{
		// Polls up to 40 times at 0.1 s, about 4 s of game time, for a current ball that exists,
		// is not yet clicked and is not paused; -1 means none came.
		for (int i = 0; i < 40; i++)
		{
			ballThrow b = GameObject.FindWithTag("curr_ball")?.GetComponent<ballThrow>();
			if (b != null && !b.clicked && Time.timeScale > 0) return b.flavor;
			Run("wait 0.1");
		}
		return -1;
	}

	/// <summary>
	/// Aims at the target's x and z, then waits 0.3 s before control returns to the caller.
	/// </summary>
	void Throw(GameObject target) { Run("throw " + target.transform.position.x + " " + target.transform.position.z, "wait 0.3"); }

	/// <summary>Throws until the lane is left or play stops: each ball at the pin of its colour nearest
	/// the foul line, or at a boss part of its colour while no such pin is near; a ball with neither
	/// goes at the nearest pin. With match false, each ball goes at a pin of another colour.</summary>
	void Play(int throws = 120, bool match = true, float near = 0.3f)
	{
		string lane = Application.loadedLevelName;
		// Stops after the given number of throws or once the scene name changes, as it does on a
		// win, whose window shows on a transition lane.
		for (int i = 0; i < throws && Application.loadedLevelName == lane; i++)
		{
			int f = Ready();
			if (f < 0) break;
			GameObject[] all = Pins().OrderByDescending(p => p.transform.position.z).ToArray();
			// Pins are sorted nearest the foul line first, so this is the nearest pin whose colour
			// matches the ball, or, with match false, the nearest whose colour differs.
			GameObject pin = all.FirstOrDefault(p => (Flavor(p) == f) == match);
			GameObject part = Object.FindObjectsOfType<Shuttle_Object>().Where(s => s.collider.enabled && s.flavor == f).Select(s => s.gameObject).FirstOrDefault();
			// For example, with a boss part of the ball's colour and the nearest matching pin at z
			// 0.1, which is below near 0.3, the part is chosen. With that pin at z 0.5 the pin is
			// chosen instead. With neither a part nor a matching pin, the nearest pin of any
			// colour is chosen.
			GameObject target = part != null && (pin == null || pin.transform.position.z < near) ? part : pin ?? all.FirstOrDefault();
			if (target == null) break;
			Throw(target);
		}
		Run("wait 1");
	}

	/// <summary>Lets time pass until play stops; returns the screen.</summary>
	string Until0()
	{
		// Waits at most 60 times 2 s, that is 120 s of game time, and stops early once timeScale
		// reaches 0.
		for (int i = 0; i < 60 && Time.timeScale > 0; i++) Run("wait 2");
		return Run("show");
	}

	/// <summary>
	/// Twelve item flags with only the ninth set; the pause test then finds GUI_Usable_Nuke Ball to
	/// click.
	/// </summary>
	static readonly string Items8 = "player0_items=False,False,False,False,False,False,False,False,True,False,False,False";

	[Fact]
	public void Victory_StoryLane_ShowsResultRankAndBonus_NextSavesAndGoesOn()
	{
		PlayLane(10);
		Play();
		string won = Run("show");
		// A win on story lane 10 loads the transition lane, paused, with the victory window over
		// it.
		Assert.StartsWith("level: Lane_center-center trans (paused)\nwindows: GUI_Victory window\n", won);
		Assert.Matches("GUI Text_Result: You finished in 0:[0-5][0-9].\n", won);
		Assert.Contains("GUI Text_Award: Rank + 1 / You have earned a bonus of $5.\n", won);
		Assert.Contains("GUI Text_Rank: Amateur\n", won);
		Assert.True(Game().bonusCheck.renderer.enabled);
		string score = Bob().currScore.ToString();
		Assert.StartsWith("level: Lane_center_Galactic\n", Run("click GUI_Next_button", "wait 2.5", "show"));
		Dictionary<string, string> save = Saved();
		// After Next, the save holds progress one past lane 10, rank 1, the $5 bonus as bank and
		// the score shown at the win.
		Assert.Equal(("11", "1", "5", score), (save["player0_levelProgress"], save["player0_rank"], save["player0_savedBank"], save["player0_savedScore"]));
	}

	[Theory]
	[InlineData(29, "$10", "Rank + 1 / You have earned a bonus of $10.", "Pro", 30)]
	[InlineData(60, "$50", "You have earned a bonus of $50.", "Hall of Famer", 60)]
	public void Victory_BonusMoneyAndRankFollowTheRankTier(int rank, string bank, string award, string title, int after)
	{
		// Starting at rank 29 gains one rank, to 30 ("Pro"), and $10. At 60 the win pays $50 with
		// no rank gain, so the rank stays 60.
		PlayLane(10, true, "player0_rank=" + rank);
		Play();
		string won = Run("show");
		Assert.Contains("GUI Text_Award: " + award + "\n", won);
		Assert.Contains("GUI Text_Rank: " + title + "\n", won);
		Assert.Contains("GUI Text_Bank: " + bank + "\n", won);
		Assert.Equal(after, Bob().rank);
	}

	[Fact]
	public void Victory_BallLane_CountsBalls_AndResetUndoesTheRankGain_CancelAndEscapeClose()
	{
		PlayLane(15);
		Play(match: true);
		string won = Run("show");
		// Lane 15 counts balls, so its result is the number thrown, 10 to 39 by the pattern.
		Assert.Matches("GUI Text_Result: You threw [1-3][0-9] balls.\n", won);
		Assert.Equal(1, Bob().rank);
		// Reset opens a confirm window over the victory window, and escape or Cancel closes it.
		// Confirm replays lane 15 on its puzzle lane and takes back the rank just gained.
		Assert.Contains("windows: GUI_Victory window, GUI_Reset window\n", Run("click GUI_Victory_Reset_button", "show"));
		Assert.StartsWith("level: Lane_center-center_Galactic trans (paused)\nwindows: GUI_Victory window\n", Run("key escape", "show"));
		Assert.Contains("windows: GUI_Victory window\n", Run("click GUI_Victory_Reset_button", "click GUI_Reset_Cancel_button", "show"));
		string again = Run("click GUI_Victory_Reset_button", "click GUI_Reset_Confirm_button", "wait 3", "show");
		Assert.StartsWith("level: Lane_puzzle2 (paused)\nwindows: GUI_Objective window\n", again);
		Assert.Equal(0, Bob().rank);
	}

	[Fact]
	public void Tournament_LaneGoesOnAlongItsList_WithoutRankOrAward()
	{
		NewPlayer();
		// A normal tournament saved at lane 10 with 500 points, resumed from the tournament menu.
		Rerun("player0_miniGameLock=False", "player0_normTournProg=10", "player0_normTournScore=500");
		Run("click GUI_Tournament_button", "click GUI_Normal_Tourney_button", "click GUI_Tourn_Resume_button", "wait 3", "click GUI_Ok_Objectives_button", "wait 4");
		Play();
		string won = Run("show");
		Assert.Contains("GUI Text_Objective_bonus: Finish this 10 lane series with / 120,000 points to claim the trophy.\n", won);
		// A tournament win shows the series goal, with no result or award text, no trophy and no
		// rank gain.
		Assert.DoesNotContain("GUI Text_Award", won);
		Assert.DoesNotContain("GUI Text_Result", won);
		Assert.False(Game().trophy.renderer.enabled);
		Assert.Equal(0, Bob().rank);
		string score = Bob().currScore.ToString();
		Assert.StartsWith("level: Lane_center\n", Run("click GUI_Next_button", "wait 2.5", "show"));
		// Next moves tournament progress from 10 to 20, the entry after 10 in the normal list, and
		// saves the score, leaving story progress at 1.
		Assert.Equal(("20", score, "1"), (Saved()["player0_normTournProg"], Saved()["player0_normTournScore"], Saved()["player0_levelProgress"]));
	}

	[Fact]
	public void TournamentLists_RunFromTheStartValueToTheLastLaneAndBack()
	{
		NewPlayer();
		Curr_Level g = Game();
		int[][] lists = { g.normTournLns, g.advTournLns, g.hardTournLns, g.normGTournLns, g.advGTournLns, g.hardGTournLns };
		// Each list holds ten lanes and then repeats its first; the other tests step from 10 to 20
		// and from 30 back to 6.
		Assert.Equal(new[] { 6, 7, 8, 9, 10, 20, 21, 22, 23, 30, 6 }, lists[0]);
		Assert.Equal(new[] { 36, 37, 38, 39, 40, 50, 51, 52, 53, 60, 36 }, lists[1]);
		Assert.Equal(new[] { 66, 67, 68, 69, 70, 80, 81, 82, 83, 90, 66 }, lists[2]);
		Assert.Equal(new[] { 11, 12, 13, 14, 15, 25, 26, 27, 28, 29, 11 }, lists[3]);
		Assert.Equal(new[] { 41, 42, 43, 44, 45, 55, 56, 57, 58, 59, 41 }, lists[4]);
		Assert.Equal(new[] { 71, 72, 73, 74, 75, 85, 86, 87, 88, 89, 71 }, lists[5]);
	}

	[Fact]
	public void BossLane_TournamentLastLane_GivesTheTrophy_NextUnlocksAndReturnsToTheMenu()
	{
		NewPlayer();
		// Progress 30 is the last lane of the normal list. Its boss must be destroyed, so Play
		// gets 200 throws and aims at boss parts.
		Rerun("player0_miniGameLock=False", "player0_normTournProg=30", "player0_normTournScore=120000", "player0_tournLocks=False,True,True,True,True,True");
		Run("click GUI_Tournament_button", "click GUI_Normal_Tourney_button", "click GUI_Tourn_Resume_button", "wait 3", "click GUI_Ok_Objectives_button", "wait 4");
		Play(200);
		Assert.Empty(Object.FindObjectsOfType<Boss_Object>());
		Assert.StartsWith("level: Lane_right wall_40_end\nwindows: GUI_Victory window\n", Run("show"));
		Assert.True(Game().trophy.renderer.enabled);
		Assert.StartsWith("level: Title-Menu\nwindows: GUI_Main Menu\n", Run("click GUI_Next_button", "wait 1", "show"));
		Dictionary<string, string> save = Saved();
		// Progress wraps to 6, the score resets, the normal trophy is saved and the second
		// tournament lock opens.
		Assert.Equal(("6", "0", "1", "False,False,True,True,True,True"), (save["player0_normTournProg"], save["player0_normTournScore"], save["player0_normTrophy"], save["player0_tournLocks"]));
	}

	[Theory]
	[InlineData(30, "40", "31", "Lane_left wall_gold", "31")]
	[InlineData(90, "120", "91", "Lane_left wall_red", "61")]	// the game beaten: back to lane 61
	public void EndOfTier_AfterABossLane_CongratsThenTheNextTier_Saved(int level, string end, string next, string lane, string saved)
	{
		// Levels 30 and 90 each close a tier. The congrats window on Restart_trans saves the next
		// level, then OK loads the next tier's lane. After 90 the saved progress goes from 91 to
		// 61.
		PlayLane(level);
		Play(200);
		Assert.StartsWith("level: Lane_right wall_" + end + "_end\nwindows: GUI_Victory window\n", Run("show"));
		Assert.StartsWith("level: Restart_trans\nwindows: GUI_Congrats window\n", Run("click GUI_Next_button", "wait 1.5", "show"));
		Assert.Equal(next, Saved()["player0_levelProgress"]);
		Assert.StartsWith("level: " + lane + "\n", Run("click GUI_Ok_Congrats_button", "wait 1", "show"));
		Assert.Equal(saved, Saved()["player0_levelProgress"]);
	}

	[Fact]
	public void Defeat_PinsAcrossTheFoulLine_ShowsDefeatType1_ResetReplaysTheLane()
	{
		PlayLane(10);
		string lost = Until0();
		// With no throws, lane 10's pins reach the foul line, giving defeat type 1 and its
		// texture.
		Assert.StartsWith("level: Lane_puzzle1 (paused)\nwindows: GUI_Defeat window\n", lost);
		Assert.Same(Game().defeat1Tex, Game().defeatWin.renderer.material.GetTexture("_MainTex"));
		Assert.StartsWith("level: Lane_puzzle1 (paused)\nwindows: GUI_Objective window\n", Run("click GUI_Defeat_Reset_button", "wait 3", "show"));
	}

	[Fact]
	public void Defeat_TimeRunsOut_ShowsDefeatType2()
	{
		PlayLane(24, true, "player0_items=false,true,false,false,false,false,false,false,false,false,false,false");	// a 1:15 puzzle lane
		Run("click GUI_Usable_Ice Ball");	// on a puzzle lane the ice keeps the lane slow: no pin reaches the foul line
		float start = Time.time;
		// The timer reads 1:1x just after the clock starts on the 1:15 limit.
		Throw(Pins().OrderByDescending(p => p.transform.position.z).First());	// the first throw starts the clock
		Assert.Contains("gui: Time remaining - 1:1", Run("show"));
		Assert.StartsWith("level: Lane_puzzle3 (paused)\nwindows: GUI_Defeat window\n", Until0());
		Assert.Equal(2, Game().defeatType);
		// Time runs out between 74 s and 76 s of game time after the first throw, matching the 75
		// s limit.
		Assert.InRange(Time.time - start, 74, 76);
		Assert.Same(Game().defeat2Tex, Game().defeatWin.renderer.material.GetTexture("_MainTex"));
	}

	[Fact]
	public void Defeat_LastBallThrownWithPinsStanding_ShowsDefeatType3()
	{
		PlayLane(15);
		// Throwing every ball at a pin of another colour leaves pins standing until lane 15's 35
		// balls are used up.
		Play(40, match: false);
		Assert.StartsWith("level: Lane_puzzle2 (paused)\nwindows: GUI_Defeat window\n", Run("show"));
		Assert.Same(Game().defeat3Tex, Game().defeatWin.renderer.material.GetTexture("_MainTex"));
		Assert.Equal(35, GameObject.FindWithTag("curr_ball").GetComponent<ballThrow>().ballTotal);
	}

	[Fact]
	public void Defeat_InSurvival_KeepsTheBestScore()
	{
		NewPlayer();
		// The survival best is preset to 5, so a defeat with a higher score must replace it.
		Rerun("player0_survivalLock=False", "player0_survivalScore=5");
		Run("click GUI_Survival_button", "wait 3", "click GUI_Ok_Objectives_button", "wait 4");
		Play(3);
		int score = Bob().currScore;
		Assert.True(score > 5);
		Assert.Contains("windows: GUI_Defeat window\n", Until0());
		Assert.Equal(score.ToString(), Saved()["player0_survivalScore"]);
	}

	[Fact]
	public void Pause_MenuButtonPauses_XPlayAndNukeOkResume()
	{
		PlayLane(10, true, Items8);
		// The menu button pauses on lane 10 and shows the main menu; X or Play resumes it. The
		// nuke ball's confirm window pauses play until OK.
		Assert.StartsWith("level: Lane_puzzle1 (paused)\nwindows: GUI_Main Menu\n", Run("click GUI_Menu_button", "show"));
		Assert.StartsWith("level: Lane_puzzle1\nwindows: \n", Run("click GUI_Menu_X_button", "show"));
		Assert.StartsWith("level: Lane_puzzle1\nwindows: \n", Run("click GUI_Menu_button", "click GUI_Play_button", "wait 1", "show"));
		Assert.StartsWith("level: Lane_puzzle1 (paused)\nwindows: GUI_Nuke window\n", Run("click GUI_Usable_Nuke Ball", "show"));
		Assert.StartsWith("level: Lane_puzzle1\nwindows: \n", Run("click GUI_Ok_Nuke_button", "show"));
	}

	[Fact]
	public void Pause_InSurvival_SurvivalResumes_PlayRestartsStoryMode()
	{
		NewPlayer();
		Rerun("player0_survivalLock=False", "player0_levelProgress=10");
		Run("click GUI_Survival_button", "wait 3", "click GUI_Ok_Objectives_button", "wait 4");
		// In survival, the menu's survival button resumes the same run in mode 7, while Play loads
		// story lane 10's lane in mode 0.
		Assert.StartsWith("level: Lane_center\nwindows: \n", Run("click GUI_Menu_button", "click GUI_Survival_button", "wait 1", "show"));
		Assert.Equal(7, Game().gameMode);
		Assert.StartsWith("level: Lane_puzzle1\n", Run("click GUI_Menu_button", "click GUI_Play_button", "wait 1", "show"));
		Assert.Equal(0, Game().gameMode);
	}

	[Fact]
	public void Tutorial_Lane1_IntroThenTipsChainToTheObjective()
	{
		NewPlayer();
		// A new player starts at lane 1, whose tutorial shows the intro and then a chain of tips.
		// The tips are advanced by a click, by two practice throws and by clicking the
		// ball-position circles.
		string intro = Run("click GUI_Play_button", "wait 1", "show");
		Assert.Contains("GUI Text_Intro warning: Warning: pins ahead!\n", intro);
		string ball = Run("wait 8", "show");
		Assert.Contains("GUI Text_Tip: This is your ball.\n", ball);
		Assert.DoesNotContain("Intro", ball);
		// A bare click with no target advances the current tip.
		Assert.Contains("GUI Text_Tip: Click on the lane to throw / a couple practice balls.\n", Run("click", "show"));
		Run("throw 0 -1", "wait 1");
		Run("throw 0 -1", "wait 3");
		Assert.Contains("GUI Text_Tip: Click a circle to change / your ball's starting position.\n", Run("show"));
		Assert.Contains("GUI Text_Tip: Throw white balls at white pins / red balls at red pins, etc.\n", Run("click Ball_position_L", "click Ball_position_C", "wait 1.5", "show"));
		// After up to 20 throws the foul-line tip shows; a click then closes it, and the objective
		// window opens.
		Play(20);
		Assert.Contains("GUI Text_Tip: To avoid defeat, don't let / the pins reach the foul line.\n", Run("show"));
		string objective = Run("click", "wait 4", "show");
		Assert.Contains("windows: GUI_Objective window\n", objective);
		Assert.DoesNotContain("GUI Text_Tip:", objective);
	}

	[Fact]
	public void Tutorial_Lane2_ClicksAdvanceTheStreakTipsToTheObjective()
	{
		// Lane 2, left at its objective stage, shows the streak tips. Five clicks in all step
		// through them to the objective window.
		PlayLane(2, false);
		Assert.Contains("GUI Text_Tip: This meter keeps track of / your Hot Streaks.\n", Run("show"));
		Assert.Contains("GUI Text_Tip: Knock down 3 or more pins at / once to increase the meter.\n", Run("click", "show"));
		Assert.Contains("GUI Text_Tip: When the meter is full you can / unleash a STREAK Ball.\n", Run("click", "click", "click", "show"));
		string objective = Run("click", "wait 3", "show");
		Assert.Contains("windows: GUI_Objective window\n", objective);
		Assert.DoesNotContain("GUI Text_Tip:", objective);
	}
}
