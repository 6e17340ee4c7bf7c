/*
 * Sets up one bowling lane from its level number, then watches it each frame until the lane ends.
 * Start reads the level from the current player's progress for the active game mode: 0 is
 * campaign, 1–6 are mini-game series, and 7 is survival, which runs as level 0. It then runs a
 * fixed sequence of setup methods that push settings into the PinSetter, BallSetter, QueueStartup,
 * SpeedZone, Stopwatch and Curr_Level components and write the objective and title text. Several
 * steps read fields that earlier steps set, such as pinLimit and puzzle from PinLimit and the lane
 * tables from FillArrays, so their order matters. Update moves the progress bar toward pins
 * knocked down or boss damage, stops pin setting at the limit, and calls EndGame once no active
 * pin remains.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Lane_Rules : MonoBehaviour
{
	/// <summary>
	/// Found by name in Start, which replaces any Inspector value. The Curr_Level and Stopwatch
	/// components on this object hold the game mode, next and transition lane names, music and
	/// countdown used throughout the class.
	/// </summary>
	public GameObject gm;

	/// <summary>
	/// The currPlayer of its Player_List supplies the Player whose progress fields, items array and
	/// savedScore are read here.
	/// </summary>
	public GameObject playList;

	/// <summary>
	/// Its PinSetter component receives most lane settings: limits, pin abilities, modifiers,
	/// hazards and colour range values.
	/// </summary>
	public GameObject pinSetter;

	public GameObject ballSetter;

	/// <summary>
	/// QueueFill sets the QueueStartup counts on this object. On the first visit to lane 1, Start
	/// also enables that component.
	/// </summary>
	public GameObject queueObj;

	/// <summary>
	/// Object whose "Progress Bar" animation time is compared with a completion fraction by Update.
	/// EndGame lets that animation run on briefly.
	/// </summary>
	public GameObject progress;

	public GameObject progTxt;

	/// <summary>
	/// Not assigned in this class. Start dereferences these three and ln1Tips only on lane 1, and
	/// only while Curr_Level.introSeen is false.
	/// </summary>
	public Transform introWarning;

	public Transform introTxt1;

	public Transform introTxt2;

	public Transform ln1Tips;

	/// <summary>
	/// Level number. Levels 1–30, 31–60 and 61–90 form three tiers with boss lanes at 30, 60 and
	/// 90. Survival mode (gameMode 7) uses 0.
	/// </summary>
	public int currLevel;

	/// <summary>
	/// Parallel with timedValues: the lane in timedLanes[i] has a limit of timedValues[i] seconds.
	/// FillArrays writes all 27 slots.
	/// </summary>
	public int[] timedLanes;

	public int[] timedValues;

	/// <summary>
	/// Parallel with ballValues: the lane in ballLanes[i] allows ballValues[i] throws. FillArrays
	/// writes all 30 slots.
	/// </summary>
	public int[] ballLanes;

	public int[] ballValues;

	/// <summary>
	/// Parallel with scoreValues, which holds the points added to savedScore to form a score bonus
	/// target. FillArrays writes all 12 slots.
	/// </summary>
	public int[] scoreLanes;

	public int[] scoreValues;

	/// <summary>
	/// Pins to knock down on this lane, set by PinLimit. Update divides by it for the progress
	/// fraction and compares PinSetter.pinSetTotal against it.
	/// </summary>
	public int pinLimit;

	/// <summary>
	/// 0 means no limit, 1 a time limit and 2 a ball limit. ObjectiveText uses it to pick the limit
	/// line.
	/// </summary>
	public int objLimitType;

	/// <summary>
	/// Seconds when objLimitType is 1, throws when it is 2.
	/// </summary>
	public int objLimit;

	/// <summary>
	/// Selects the bonus line in ObjectiveText: 0 strikes, 1 time, 2 balls, 3 score, 4 balls
	/// without scoring, 5 foul warnings, 6 special balls, 7 series points.
	/// </summary>
	public int bonusType;

	/// <summary>
	/// Quantity for bonusType, in the units its text uses: seconds for 1, points for 3 and 7, and
	/// counts otherwise.
	/// </summary>
	public int bonus;

	/// <summary>
	/// While true, Update skips the progress, pin-limit and end-of-lane checks. The constructor
	/// sets it true, and Start clears it only after every setup step has run.
	/// </summary>
	public bool gameOver;

	/// <summary>
	/// Found in Start. Particle emission is switched on only above level 11, and a scene without
	/// this object is tolerated.
	/// </summary>
	public GameObject fog;

	/// <summary>
	/// Set by StreakLanes from puzzle and the level number.
	/// </summary>
	public bool streakLane;

	/// <summary>
	/// Set true by PinLimit on the puzzle lanes 10, 15, 24, 40, 45, 54, 70, 75 and 84. StreakLanes
	/// reads it afterwards.
	/// </summary>
	public bool puzzle;

	/// <summary>
	/// Set by LaneTitle: by level range in campaign mode, always true in modes 4–6, and false in
	/// the other modes.
	/// </summary>
	public bool galactic;

	/// <summary>
	/// Read only on levels 30, 60 and 90, where Update takes the Boss_Object hp and currHp from it
	/// to fill the progress bar.
	/// </summary>
	public Transform boss;

	/// <summary>
	/// Sizes the lane tables to exactly the entry counts FillArrays writes. gameOver starts true so
	/// Update does nothing before Start finishes.
	/// </summary>
	public Lane_Rules()
	{
		timedLanes = new int[27];
		timedValues = new int[27];
		ballLanes = new int[30];
		ballValues = new int[30];
		scoreLanes = new int[12];
		scoreValues = new int[12];
		gameOver  = true;
	}

	/// <summary>
	/// Runs as a coroutine so the first-visit intro on lane 1 can wait between steps. All lane
	/// setup happens synchronously before the first yield.
	/// </summary>
	public IEnumerator Start()
	{
		// Each name must match a scene object or path, since only fog is null-checked before use.
		gm = GameObject.Find("Game Manager");
		playList = GameObject.Find("GUI_Player List");
		pinSetter = GameObject.Find("PinSetter");
		ballSetter = GameObject.Find("BallSetter");
		queueObj = GameObject.Find("Queue");
		progress = GameObject.Find("GUI_Progress/GUI_Progress_bar");
		progTxt = GameObject.Find("GUI Text_Progress");
		// Shown by default; survival mode hides it again below.
		progress.renderer.enabled = true;
		// Each mode keeps its own progress field on the Player, so the level comes from the field
		// for the active mode. A gameMode outside 0–7 leaves currLevel unchanged.
		if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 0))
		{
			currLevel = ((Player) ((Player_List) playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).levelProgress;
		}
		else if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 1))
		{
			currLevel = ((Player) ((Player_List) playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).normTournProg;
		}
		else if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 2))
		{
			currLevel = ((Player) ((Player_List) playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).advTournProg;
		}
		else if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 3))
		{
			currLevel = ((Player) ((Player_List) playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).hardTournProg;
		}
		else if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 4))
		{
			currLevel = ((Player) ((Player_List) playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).normGTournProg;
		}
		else if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 5))
		{
			currLevel = ((Player) ((Player_List) playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).advGTournProg;
		}
		else if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 6))
		{
			currLevel = ((Player) ((Player_List) playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).hardGTournProg;
		}
		else if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 7))
		{
			// Survival runs as level 0, which falls outside every tier range used below.
			currLevel = 0;
			progress.renderer.enabled = false;
		}
		// Order matters. PinLimit must run before StreakLanes, which reads puzzle, and before
		// SetConditions, whose objective text shows pinLimit. FillArrays must run before
		// SetConditions, which looks the lane up in the tables.
		QueueFill();
		PinLimit();
		FillArrays();
		fog = GameObject.Find("Fog Machine_light");
		// Fog appears only beyond level 11. The null check allows scenes that have no fog machine.
		if ((currLevel > 11) && fog != null)
		{
			fog.particleSystem.enableEmission = true;
		}
		PinBehavior();
		SpeedSet();
		TransitionLane();
		NextLane();
		ColorSet();
		StreakLanes();
		SetConditions();
		LaneTitle();
		// Cleared before the intro wait, so Update already runs during the seven-second intro on
		// lane 1.
		gameOver = false;
		// Lane 1 requests song 2. Its very first visit plays a timed intro instead of the usual
		// GUI setup.
		if ((currLevel == 1))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).PlaySong(2, true);
			if (!((Curr_Level) gm.GetComponent(typeof(Curr_Level))).introSeen)
			{
				introWarning.gameObject.SetActive(true);
				introTxt1.gameObject.SetActive(true);
				introTxt2.gameObject.SetActive(true);
				((QueueStartup) queueObj.GetComponent(typeof(QueueStartup))).enabled = true;
				// Intro sequence: seven seconds of warning text with the queue running, then the
				// gate opens and the ball setter starts. After half a second the first tip shows,
				// and introSeen is set so later visits take the else branch.
				yield return new WaitForSeconds(7f);
				((Curr_Level) gm.GetComponent(typeof(Curr_Level))).GateUp();
				((BallSetter) ballSetter.GetComponent(typeof(BallSetter))).enabled = true;
				yield return new WaitForSeconds(0.5f);
				((Ln1_Tips) ln1Tips.GetComponent(typeof(Ln1_Tips))).tip1 = true;
				((Curr_Level) gm.GetComponent(typeof(Curr_Level))).Tips("This is your ball.", new Vector3(0.5f, 0.215f, 0f));
				((Curr_Level) gm.GetComponent(typeof(Curr_Level))).introSeen = true;
				((Curr_Level) gm.GetComponent(typeof(Curr_Level))).started = true;
				((Curr_Level) gm.GetComponent(typeof(Curr_Level))).FindCircles();
			}
			else
			{
				((Curr_Level) gm.GetComponent(typeof(Curr_Level))).FindCircles();
				StartCoroutine(((Curr_Level) gm.GetComponent(typeof(Curr_Level))).GameGuiSetup());
			}
		}
		else
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).PlaySong(UnityEngine.Random.Range(1, 7), false);
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).FindCircles();
			StartCoroutine(((Curr_Level) gm.GetComponent(typeof(Curr_Level))).GameGuiSetup());
		}
		// These checks run after SetConditions and override it. For example, lane 30 is timed, so
		// SetConditions turns clock on, and this line turns it off again.
		if ((((currLevel > 0) && (currLevel < 3)) || (currLevel == 30) || (currLevel == 60) || (currLevel == 90)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).clock = false;
		}
		// Lanes 1–3 never keep the shrinker, even when SetConditions picked it as a random
		// modifier.
		if (((currLevel > 0) && (currLevel < 4)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shrinker = false;
		}
		// Range(1, 100) yields 1–99, so "> 50" holds for 49 of the 99 values, just under half.
		// Meteors can appear on levels 5–89.
		if ((((currLevel > 4) && (currLevel < 90)) && (UnityEngine.Random.Range(1, 100) > 50)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).meteor = true;
		}
		// Spikes get the same chance on 6–29, 31–59 and 61–89. The three blocks leave out boss
		// lanes 30 and 60, and 90 lies outside every range.
		if ((((currLevel > 5) && (currLevel < 30)) && (UnityEngine.Random.Range(1, 100) > 50)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).spike = true;
		}
		if ((((currLevel > 30) && (currLevel < 60)) && (UnityEngine.Random.Range(1, 100) > 50)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).spike = true;
		}
		if ((((currLevel > 60) && (currLevel < 90)) && (UnityEngine.Random.Range(1, 100) > 50)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).spike = true;
		}
		// Levels 1–6 lose the foul arrow, even on ball-limited lane 4, where SetConditions had
		// turned it on.
		if (((currLevel > 0) && (currLevel < 7)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).foulArrow = false;
		}
		// Circles are off for 1–7, which undoes SetConditions on timed lanes 3 and 6.
		if (((currLevel > 0) && (currLevel < 8)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).circles = false;
		}
		// The final boss lane also drops the foul arrow and circles.
		if ((currLevel == 90))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).foulArrow = false;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).circles = false;
		}
	}

	/// <summary>
	/// Each frame, advances the progress bar toward the completion fraction, enforces the pin limit
	/// and detects the end of the lane. Music upkeep at the bottom runs even after gameOver.
	/// </summary>
	public virtual void Update()
	{
		if ((!gameOver))
		{
			// Boss lanes measure progress by damage dealt rather than pins.
			if (((currLevel == 30) || (currLevel == 60) || (currLevel == 90)))
			{
				// The target is damage over max hp. With hp 200 and currHp 150, it is 50 × 0.005 =
				// 0.25. Below the target the bar plays at speed 0.15, then holds still, so it
				// catches up smoothly instead of jumping.
				if ((progress.animation["Progress Bar"].time < (((Boss_Object) boss.GetComponent(typeof(Boss_Object))).hp - ((Boss_Object) boss.GetComponent(typeof(Boss_Object))).currHp) * (1f / ((Boss_Object) boss.GetComponent(typeof(Boss_Object))).hp)))
				{
					progress.animation["Progress Bar"].speed = 0.15f;
				}
				else
				{
					progress.animation["Progress Bar"].speed = 0f;
				}
			}
			else
			{                
				// The target is laneTotal / pinLimit. With pinLimit 250 and laneTotal 125, the bar
				// runs until its time reaches 0.5.
				if ((progress.animation["Progress Bar"].time < (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).laneTotal * (1f / pinLimit))))
				{
					progress.animation["Progress Bar"].speed = 0.15f;
				}
				else
				{
					progress.animation["Progress Bar"].speed = 0f;
				}
				// Exact equality: pin setting stops on the frame pinSetTotal equals the limit.
				if ((((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).pinSetTotal == pinLimit))
				{
					((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).setting = false;
				}
				// Parachute pins stop 40 pins before the limit. With pinLimit 250, that happens at
				// pinSetTotal 210.
				if ((((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).pinSetTotal == (pinLimit - 40)))
				{
					((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachute = false;
				}
				// FindWithTag returns one tagged object or null. The lane ends only when no
				// active_pin object remains and pin setting has already begun.
				GameObject actPin = GameObject.FindWithTag("active_pin");
				if ((actPin == null && ((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).pinStarted == true))
				{
					// EndGame sets gameOver before its first yield, so later frames skip this
					// branch and the coroutine starts only once.
					StartCoroutine(EndGame());
				}
			}
		}
		// Starts a random song from 1 to 6 whenever nothing is playing, but only while
		// Time.timeScale is exactly 1.
		if ((Time.timeScale == 1) && !((Curr_Level) gm.GetComponent(typeof(Curr_Level))).musicManager.audio.isPlaying)
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).PlaySong(UnityEngine.Random.Range(1, 7), false);
		}
	}

	/// <summary>
	/// Blocks further checks in Update, lets the bar play at speed 0.15 for 0.1 s, then reports the
	/// win through Curr_Level.Victory.
	/// </summary>
	public IEnumerator EndGame()
	{
		gameOver = true;
		progress.animation["Progress Bar"].speed = 0.15f;
		yield return new WaitForSeconds(0.1f);
		((Curr_Level) gm.GetComponent(typeof(Curr_Level))).Victory();
	}

	/// <summary>
	/// Sets how many of each item QueueStartup offers, and sets PinSetter.minExp. Outside survival,
	/// the level thresholds build on one another. Counts that no threshold reaches keep whatever
	/// QueueStartup already holds.
	/// </summary>
	public virtual void QueueFill()
	{
		QueueStartup qs = (QueueStartup) queueObj.GetComponent(typeof(QueueStartup));
		if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode != 7))
		{
			// Worked case, level 50: dollar 2 then 1, meteor 1 then 3, twoX 1 then 2, spike 5,
			// threeX 1, coin 1, fourX 1, gem 1 and nukeCell 1.
			if ((currLevel > 2))
			{
				qs.dollarNum = 2;
			}
			if ((currLevel > 4))
			{
				qs.meteorNum = 1;
				qs.twoXNum = 1;
			}
			if ((currLevel > 5))
			{
				qs.spikeNum = 5;
			}
			if ((currLevel > 15))
			{
				qs.threeXNum = 1;
				// The += and -= steps build on values set by lower thresholds, so these blocks
				// must stay in ascending order.
				qs.meteorNum += 2;
			}
			if ((currLevel > 30))
			{
				qs.dollarNum -= 1;
				qs.coinNum = 1;
				qs.twoXNum += 1;
			}
			if ((currLevel > 45))
			{
				qs.fourXNum = 1;
				qs.gemNum = 1;
				qs.nukeCellNum = 1;
			}
			if ((currLevel > 60))
			{
				qs.threeXNum += 1;
				qs.twoXNum -= 1;
			}
			// The last matching threshold wins. Levels 1–16 get 30, 17–30 get 20, 31–40 get 15,
			// 41–60 get 20, and levels above 60 get 30.
			if ((currLevel > 0))
			{
				((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).minExp = 30;
			}
			if ((currLevel > 16))
			{
				((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).minExp = 20;
			}
			if ((currLevel > 30))
			{
				((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).minExp = 15;
			}
			if ((currLevel > 40))
			{
				((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).minExp = 20;
			}
			if ((currLevel > 60))
			{
				((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).minExp = 30;
			}
		}
		else
		{
			// Survival uses a fixed mix of meteors and spikes and sets every other item count to
			// zero.
			qs.meteorNum = 2;
			qs.spikeNum = 4;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).minExp = 20;
			qs.dollarNum = 0;
			qs.coinNum = 0;
			qs.gemNum = 0;
			qs.twoXNum = 0;
			qs.threeXNum = 0;
			qs.fourXNum = 0;
			qs.nukeCellNum = 0;
		}
		// items is the player's slot array. IndexOf finds the first false slot. A result of -1
		// means no slot is free, so the dollar, coin and gem counts are zeroed.
		int emptySlot = Array.IndexOf(((Player) ((Player_List) playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).items, false);
		if ((emptySlot == -1))
		{
			qs.dollarNum = 0;
			qs.coinNum = 0;
			qs.gemNum = 0;
		}
	}

	/// <summary>
	/// Picks the SpeedZone divisor: 20 on levels 1–4, 17 on 5–15 and 31–60, 16 on 16–30 and 14
	/// above 60. Survival uses 15 regardless of level, and levels above 30 also set
	/// PinSetter.clumpChance to 65.
	/// </summary>
	public virtual void SpeedSet()
	{
		GameObject spd = GameObject.FindWithTag("speedZone");
		int speedDivisor = 0;
		if ((currLevel > 0) && (currLevel < 5))
		{
			speedDivisor = 20;
		}
		if ((currLevel > 4) && (currLevel < 16))
		{
			speedDivisor = 17;
		}
		if ((currLevel > 15) && (currLevel < 31))
		{
			speedDivisor = 16;
		}
		if ((currLevel > 30) && (currLevel < 61))
		{
			speedDivisor = 17;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).clumpChance = 65;
		}
		if ((currLevel > 60))
		{
			speedDivisor = 14;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).clumpChance = 65;
		}
		if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 7))
		{
			speedDivisor = 15;
		}
		// A lane without a speedZone-tagged object keeps its speed settings untouched.
		if ((spd != null))
		{
			((SpeedZone) spd.GetComponent(typeof(SpeedZone))).spdDiv = speedDivisor;
		}
	}

	/// <summary>
	/// Chooses the scene name stored in Curr_Level.transLane. The checks are not exclusive, so the
	/// last one that matches wins. Each mode-specific test must follow the generic one it refines.
	/// Example: level 23 in mode 1 first gets the centre-centre name from the 16–24 range, then the
	/// centre-right name.
	/// </summary>
	public virtual void TransitionLane()
	{
		if ((currLevel == 1))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_left-center trans";
		}
		if ((currLevel == 31))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_left-center trans_gold";
		}
		if ((currLevel == 61))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_left-center trans_red";
		}
		if ((currLevel == 29))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-right trans";
		}
		if (((currLevel == 29) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 4)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center_Galactic end";
		}
		if ((currLevel == 30))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_right wall_40_end";
		}
		if ((currLevel == 59))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-right trans_gold";
		}
		if (((currLevel == 59) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 5)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center_Galactic end";
		}
		if ((currLevel == 89))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-right trans_red";
		}
		if (((currLevel == 89) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 6)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center_Galactic end";
		}
		// Generic ranges for the rest of each tier. The Galactic variant covers 11–15 and 25–28
		// and the same slots 30 and 60 higher, such as 41–45 and 85–88.
		if (((currLevel > 1) && (currLevel < 11)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-center trans";
		}
		if (((currLevel > 10) && (currLevel < 16)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-center_Galactic trans";
		}
		if (((currLevel > 15) && (currLevel < 25)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-center trans";
		}
		if (((currLevel == 23) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 1)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-right trans";
		}
		if (((currLevel > 24) && (currLevel < 29)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-center_Galactic trans";
		}
		if (((currLevel > 31) && (currLevel < 41)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-center trans_gold";
		}
		if (((currLevel > 40) && (currLevel < 46)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-center_Galactic trans";
		}
		if (((currLevel > 45) && (currLevel < 55)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-center trans_gold";
		}
		if (((currLevel == 53) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 2)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-right trans_gold";
		}
		if (((currLevel > 54) && (currLevel < 59)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-center_Galactic trans";
		}
		if ((currLevel == 60))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_right wall_80_end";
		}
		if (((currLevel > 61) && (currLevel < 71)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-center trans_red";
		}
		if (((currLevel > 70) && (currLevel < 76)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-center_Galactic trans";
		}
		if (((currLevel > 75) && (currLevel < 85)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-center trans_red";
		}
		if (((currLevel == 83) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 3)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-right trans_red";
		}
		if (((currLevel > 84) && (currLevel < 89)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_center-center_Galactic trans";
		}
		if ((currLevel == 90))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).transLane = "Lane_right wall_120_end";
		}
	}

	/// <summary>
	/// Sets Curr_Level.nextLane, the scene that follows this lane, with the same last-match-wins
	/// pattern. Example: level 10 in mode 1 is set to the Galactic centre lane by the 10–13 range,
	/// then back to "Lane_center".
	/// </summary>
	public virtual void NextLane()
	{
		if (((currLevel >= 1) && (currLevel < 9)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center";
		}
		if ((currLevel == 9))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_puzzle1";
		}
		if (((currLevel > 9) && (currLevel < 14)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center_Galactic";
		}
		if (((currLevel == 10) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 1)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center";
		}
		if ((currLevel == 14))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_puzzle2";
		}
		if (((currLevel > 14) && (currLevel < 23)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center";
		}
		if (((currLevel == 15) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 4)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center_Galactic";
		}
		if ((currLevel == 23))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_puzzle3";
		}
		if (((currLevel == 23) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 1)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_right wall";
		}
		if (((currLevel > 23) && (currLevel < 29)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center_Galactic";
		}
		if ((currLevel == 29))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_right wall";
		}
		// In the Galactic series (modes 4–6), lanes 29, 59 and 89 lead back to the title menu
		// instead of a boss lane.
		if (((currLevel == 29) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 4)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Title-Menu";
		}
		// After a boss lane, campaign mode goes to "Restart_trans" and every other mode goes to
		// the title menu.
		if (((currLevel == 30) || (currLevel == 60) || (currLevel == 90)))
		{
			if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 0))
			{
				((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Restart_trans";
			}
			else
			{
				((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Title-Menu";
			}
		}
		if (((currLevel > 30) && (currLevel < 39)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center_gold";
		}
		if ((currLevel == 39))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_puzzle4";
		}
		if (((currLevel > 39) && (currLevel < 44)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center_Galactic";
		}
		if (((currLevel == 40) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 2)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center_gold";
		}
		if ((currLevel == 44))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_puzzle5";
		}
		if (((currLevel > 44) && (currLevel < 53)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center_gold";
		}
		if (((currLevel == 45) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 5)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center_Galactic";
		}
		if ((currLevel == 53))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_puzzle6";
		}
		if (((currLevel > 53) && (currLevel < 59)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center_Galactic";
		}
		// Must stay after the generic level-53 assignment so that mode 2 overrides it.
		if (((currLevel == 53) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 2)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_right wall_gold";
		}
		if ((currLevel == 59))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_right wall_gold";
		}
		if (((currLevel == 59) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 5)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Title-Menu";
		}
		if (((currLevel > 60) && (currLevel < 69)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center_red";
		}
		if ((currLevel == 69))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_puzzle7";
		}
		if (((currLevel > 69) && (currLevel < 74)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center_Galactic";
		}
		if (((currLevel == 70) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 3)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center_red";
		}
		if ((currLevel == 74))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_puzzle8";
		}
		if (((currLevel > 74) && (currLevel < 83)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center_red";
		}
		if (((currLevel == 75) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 6)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center_Galactic";
		}
		if ((currLevel == 83))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_puzzle9";
		}
		if (((currLevel > 83) && (currLevel < 89)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_center_Galactic";
		}
		// Must stay after the level-83 puzzle assignment so that mode 3 overrides it.
		if (((currLevel == 83) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 3)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_right wall_red";
		}
		if ((currLevel == 89))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Lane_right wall_red";
		}
		if (((currLevel == 89) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 6)))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).nextLane = "Title-Menu";
		}
	}

	/// <summary>
	/// Sets PinSetter.hi and BallSetter.hibackup, plus the tier's streakMod, then calls
	/// Curr_Level.StreakMod. Later ranges override earlier ones: level 24 gets 4 then 3, level 30
	/// gets hi 3 with backup 1, and levels 76–90 rise from 7 to 8. Levels 1–15 leave streakMod as
	/// it was.
	/// </summary>
	public virtual void ColorSet()
	{
		int hi = 0;
		int backup = 0;
		if ((currLevel == 0))
		{
			((BallSetter) ballSetter.GetComponent(typeof(BallSetter))).streakMod = 1;
			hi = 4;
			backup = 4;
		}
		if ((currLevel == 1))
		{
			hi = 2;
			backup = 2;
		}
		if (((currLevel > 1) && (currLevel < 16)))
		{
			hi = 3;
			backup = 3;
		}
		if (((currLevel > 15) && (currLevel < 31)))
		{
			((BallSetter) ballSetter.GetComponent(typeof(BallSetter))).streakMod = 1;
			hi = 4;
			backup = 4;
		}
		if ((currLevel == 24))
		{
			hi = 3;
			backup = 3;
		}
		if ((currLevel == 30))
		{
			hi = 3;
			backup = 1;
		}
		if (((currLevel > 30) && (currLevel < 46)))
		{
			((BallSetter) ballSetter.GetComponent(typeof(BallSetter))).streakMod = 2;
			hi = 5;
			backup = 5;
		}
		if (((currLevel > 45) && (currLevel < 61)))
		{
			((BallSetter) ballSetter.GetComponent(typeof(BallSetter))).streakMod = 3;
			hi = 6;
			backup = 6;
		}
		if (((currLevel > 60) && (currLevel < 91)))
		{
			((BallSetter) ballSetter.GetComponent(typeof(BallSetter))).streakMod = 4;
			hi = 7;
			backup = 7;
		}
		if ((currLevel > 75))
		{
			hi = 8;
			backup = 8;
		}
		// Only the intermediate boss lane also changes PinSetter.lo.
		if ((currLevel == 60))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).lo = 1;
		}
		((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).hi = hi;
		((BallSetter) ballSetter.GetComponent(typeof(BallSetter))).hibackup = backup;
		((Curr_Level) gm.GetComponent(typeof(Curr_Level))).StreakMod();
		// Campaign mode takes depth from the tier: 15 up to level 30, 10 for 31–60 and 12 above.
		// Other modes take it from the series: 15 for modes 1 and 4, 10 for modes 2 and 5, and 12
		// for modes 3, 6 and survival.
		if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 0))
		{
			if ((currLevel < 31))
			{
				((BallSetter) ballSetter.GetComponent(typeof(BallSetter))).depth = 15;
			}
			if (((currLevel > 30) && (currLevel < 61)))
			{
				((BallSetter) ballSetter.GetComponent(typeof(BallSetter))).depth = 10;
			}
			if ((currLevel > 60))
			{
				((BallSetter) ballSetter.GetComponent(typeof(BallSetter))).depth = 12;
			}
		}
		if (((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 1) || (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 4)))
		{
			((BallSetter) ballSetter.GetComponent(typeof(BallSetter))).depth = 15;
		}
		if (((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 2) || (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 5)))
		{
			((BallSetter) ballSetter.GetComponent(typeof(BallSetter))).depth = 10;
		}
		if ((((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 3) || (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 6)) || (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 7)))
		{
			((BallSetter) ballSetter.GetComponent(typeof(BallSetter))).depth = 12;
		}
	}

	/// <summary>
	/// Streaks are on by default and off on puzzle lanes and lane 1. Lane 24 is a puzzle in
	/// PinLimit yet gets streaks back, so that check must come last. PinLimit must have run first
	/// to set puzzle.
	/// </summary>
	public virtual void StreakLanes()
	{
		streakLane = true;
		if ((puzzle == true))
		{
			streakLane = false;
		}
		if ((currLevel == 1))
		{
			streakLane = false;
		}
		if ((currLevel == 24))
		{
			streakLane = true;
		}
	}

	/// <summary>
	/// laneInTier maps lanes 31 to 60 and 61 to 90 onto 1 to 30, so one rule covers the same slot in
	/// every tier. For example, lanes 41 and 71 both give 11.
	/// </summary>
	public virtual void SetConditions()
	{
		// Classifies the lane. Timed lanes take priority, then ball-limited lanes; any other lane
		// has no limit and gets random modifiers. FillArrays must already have filled the tables.
		int index = 0;
		int laneInTier = 0;
		if (((currLevel > 30) && (currLevel < 61)))
		{
			laneInTier = (currLevel - 30);
		}
		else if (((currLevel > 60)))
		{
			laneInTier = (currLevel - 60);
		}
		else
		{
			laneInTier = currLevel;
		}
		index = Array.IndexOf(timedLanes, currLevel);
		if ((index == -1))
		{
			index = Array.IndexOf(ballLanes, currLevel);
			if ((index == -1))
			{
				objLimitType = 0;
			}
			else
			{
				((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shrinker = true;
				((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).foulArrow = true;
				objLimitType = 2;
				bonusType = 2;
				objLimit = ballValues[index];
				bonus = (objLimit - 10);
			}
		}
		else
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).clock = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).circles = true;
			objLimitType = 1;
			bonusType = 1;
			objLimit = timedValues[index];
			((Stopwatch) gm.GetComponent(typeof(Stopwatch))).countDownStart = objLimit;
			bonus = (objLimit - 30);
		}
		if ((objLimitType == 0))
		{
			// Range(1, 5) yields 1–4. The loop redraws until the two picks differ, so this block
			// turns on exactly two of the four modifiers below.
			int mod1 = UnityEngine.Random.Range(1, 5);
			int mod2 = UnityEngine.Random.Range(1, 5);
			while ((mod2 == mod1))
			{
				mod2 = UnityEngine.Random.Range(1, 5);
			}
			if (((mod1 == 1) || (mod2 == 1)))
			{
				((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).clock = true;
			}
			if (((mod1 == 2) || (mod2 == 2)))
			{
				((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shrinker = true;
			}
			if (((mod1 == 3) || (mod2 == 3)))
			{
				((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).circles = true;
			}
			if (((mod1 == 4) || (mod2 == 4)))
			{
				((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).foulArrow = true;
			}
			// Bonus choice for lanes without a limit; the first match wins. laneInTier lets one
			// rule cover the same slot in each tier, and levels 31, 35, 61 and 65 are added
			// explicitly.
			if ((currLevel == 1))
			{
				bonusType = 0;
				bonus = 5;
			}
			else if ((currLevel == 5))
			{
				bonusType = 0;
				bonus = 3;
			}
			else if (((laneInTier == 11) || (laneInTier == 25)))
			{
				bonusType = 4;
				bonus = 5;
			}
			else if (((laneInTier == 14) || (laneInTier == 28) || (currLevel == 35) || (currLevel == 65)))
			{
				bonusType = 5;
				bonus = 2;
			}
			else if (((laneInTier == 19) || (currLevel == 31) || (currLevel == 61)))
			{
				bonusType = 6;
				bonus = 5;
			}
			else if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode != 7))
			{
				bonusType = 3;
				index = Array.IndexOf(scoreLanes, currLevel);
				bonus = scoreValues[index];
			}
		}
		// Series modes replace any lane bonus with a points target for the ten-lane series.
		// Campaign and survival keep the lane bonus.
		if ((((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode != 0) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode != 7))))
		{
			bonusType = 7;
			if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 1))
			{
				bonus = 120000;
			}
			if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 2))
			{
				bonus = 180000;
			}
			if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 3))
			{
				bonus = 365000;
			}
			if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 4))
			{
				bonus = 140000;
			}
			if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 5))
			{
				bonus = 230000;
			}
			if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 6))
			{
				bonus = 400000;
			}
		}
		// Runs last so the objective text sees the final limit and bonus values.
		ObjectiveText();
	}

	/// <summary>
	/// Sets the pins required per lane. Normal lanes need 200 to 600, rising by tier, while puzzle
	/// lanes use small fixed counts and set puzzle. The ranges do not overlap, so their order does
	/// not matter.
	/// </summary>
	public virtual void PinLimit()
	{
		if ((currLevel == 0))
		{
			pinLimit = 1;
		}
		if ((currLevel == 1))
		{
			pinLimit = 200;
		}
		if (((currLevel > 1) && (currLevel < 10)))
		{
			pinLimit = 250;
		}
		if ((currLevel == 10))
		{
			pinLimit = 36;
			puzzle = true;
		}
		if (((currLevel > 10) && (currLevel < 15)))
		{
			pinLimit = 250;
		}
		if ((currLevel == 15))
		{
			pinLimit = 32;
			puzzle = true;
		}
		if (((currLevel > 15) && (currLevel < 24)))
		{
			pinLimit = 300;
		}
		if ((currLevel == 24))
		{
			pinLimit = 59;
			puzzle = true;
		}
		if (((currLevel > 24) && (currLevel < 30)))
		{
			pinLimit = 300;
		}
		// Boss lanes 30 and 60 flag PinSetter.bossLane. Lane 90 only raises the pin count.
		if ((currLevel == 30))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).bossLane = true;
			pinLimit = 300;
		}
		if (((currLevel > 30) && (currLevel < 40)))
		{
			pinLimit = 300;
		}
		if ((currLevel == 40))
		{
			pinLimit = 43;
			puzzle = true;
		}
		if (((currLevel > 40) && (currLevel < 45)))
		{
			pinLimit = 300;
		}
		if ((currLevel == 45))
		{
			pinLimit = 46;
			puzzle = true;
		}
		if (((currLevel > 45) && (currLevel < 54)))
		{
			pinLimit = 350;
		}
		// Puzzle lanes 54, 70, 75 and 84 also call GrayNuke on Curr_Level.
		if ((currLevel == 54))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).GrayNuke();
			pinLimit = 62;
			puzzle = true;
		}
		if (((currLevel > 54) && (currLevel < 60)))
		{
			pinLimit = 350;
		}
		if ((currLevel == 60))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).bossLane = true;
			pinLimit = 400;
		}
		if (((currLevel > 60) && (currLevel < 70)))
		{
			pinLimit = 350;
		}
		if ((currLevel == 70))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).GrayNuke();
			pinLimit = 55;
			puzzle = true;
		}
		if (((currLevel > 70) && (currLevel < 75)))
		{
			pinLimit = 350;
		}
		if ((currLevel == 75))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).GrayNuke();
			pinLimit = 60;
			puzzle = true;
		}
		if (((currLevel > 75) && (currLevel < 84)))
		{
			pinLimit = 400;
		}
		if ((currLevel == 84))
		{
			((Curr_Level) gm.GetComponent(typeof(Curr_Level))).GrayNuke();
			pinLimit = 60;
			puzzle = true;
		}
		if (((currLevel > 84) && (currLevel < 90)))
		{
			pinLimit = 400;
		}
		if ((currLevel == 90))
		{
			pinLimit = 600;
		}
	}

	/// <summary>
	/// Turns on pin abilities (jump, shield, shield2, parachute) with a percentage for listed
	/// levels. The blocks overlap and only ever set flags true, so a level can collect several
	/// abilities. Abilities a level is not listed for keep PinSetter's existing values. Levels 0,
	/// 1, 2 and the boss lanes 30, 60 and 90 match no block.
	/// </summary>
	public virtual void PinBehavior()
	{
		if (((currLevel == 3) || (currLevel == 6) || (currLevel == 8) || (currLevel == 9) || (currLevel == 11) || (currLevel == 13) || (currLevel == 14)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jump = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jumpPercent = 0.9f;
		}
		if (((currLevel == 4) || (currLevel == 6) || (currLevel == 7) || (currLevel == 9)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shieldPercent = 0.9f;
		}
		if (((currLevel > 11) && (currLevel < 15)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shieldPercent = 0.9f;
		}
		if (((currLevel == 5) || (currLevel == 12) || (currLevel == 14)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachute = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachutePercent = 0.8f;
		}
		if (((currLevel > 6) && (currLevel < 10)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachute = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachutePercent = 0.8f;
		}
		// Level 29 appears here and in the jump and shield2 lists below, so it ends with parachute
		// 0.6, jump 0.8 and shield2 0.8.
		if (((currLevel == 17) || (currLevel == 20) || (currLevel == 22) || (currLevel == 23) || (currLevel == 26) || (currLevel == 27) || (currLevel == 29)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachute = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachutePercent = 0.6f;
		}
		if (((currLevel == 18) || (currLevel == 27) || (currLevel == 28)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shieldPercent = 0.8f;
		}
		if (((currLevel > 20) && (currLevel < 26)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shieldPercent = 0.8f;
		}
		if (((currLevel > 18) && (currLevel < 22)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jump = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jumpPercent = 0.8f;
		}
		if (((currLevel == 23) || (currLevel == 26) || (currLevel == 28) || (currLevel == 29)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jump = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jumpPercent = 0.8f;
		}
		if (((currLevel == 29) || (currLevel == 35)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield2 = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield2Percent = 0.8f;
		}
		if (((currLevel == 32) || (currLevel == 36) || (currLevel == 38) || (currLevel == 39) || (currLevel == 41) || (currLevel == 43) || (currLevel == 44)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jump = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jumpPercent = 0.7f;
		}
		if (((currLevel == 33) || (currLevel == 36) || (currLevel == 37) || (currLevel == 39)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shieldPercent = 0.7f;
		}
		if (((currLevel > 41) && (currLevel < 45)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shieldPercent = 0.7f;
		}
		if (((currLevel == 34) || (currLevel == 42) || (currLevel == 44)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachute = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachutePercent = 0.6f;
		}
		if (((currLevel > 36) && (currLevel < 40)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachute = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachutePercent = 0.6f;
		}
		if (((currLevel == 47) || (currLevel == 50) || (currLevel == 52) || (currLevel == 53) || (currLevel == 56) || (currLevel == 57) || (currLevel == 59)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachute = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachutePercent = 0.6f;
		}
		if (((currLevel == 48) || (currLevel == 55) || (currLevel == 57) || (currLevel == 58)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shieldPercent = 0.7f;
		}
		if ((currLevel == 59))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield2 = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield2Percent = 0.7f;
		}
		if (((currLevel > 50) && (currLevel < 54)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shieldPercent = 0.7f;
		}
		if ((currLevel == 49))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jump = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jumpPercent = 0.7f;
		}
		if (((currLevel == 50) || (currLevel == 51) || (currLevel == 53) || (currLevel == 56) || (currLevel == 58) || (currLevel == 59)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jump = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jumpPercent = 0.7f;
		}
		if (((currLevel == 62) || (currLevel == 71) || (currLevel == 79)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jump = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jumpPercent = 0.7f;
		}
		if (((currLevel == 66) || (currLevel == 68) || (currLevel == 69) || (currLevel == 73) || (currLevel == 74)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jump = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jumpPercent = 0.7f;
		}
		if ((currLevel == 63))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shieldPercent = 0.6f;
		}
		if (((currLevel == 69) || (currLevel == 78) || (currLevel == 85)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield2 = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield2Percent = 0.7f;
		}
		if (((currLevel > 64) && (currLevel < 68)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield2 = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield2Percent = 0.7f;
		}
		if (((currLevel > 71) && (currLevel < 75)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield2 = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield2Percent = 0.7f;
		}
		if (((currLevel == 64) || (currLevel == 72) || (currLevel == 74)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachute = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachutePercent = 0.6f;
		}
		if (((currLevel > 66) && (currLevel < 70)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachute = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachutePercent = 0.6f;
		}
		if (((currLevel == 80) || (currLevel == 81) || (currLevel == 83) || (currLevel == 86) || (currLevel == 88) || (currLevel == 89)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jump = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).jumpPercent = 0.7f;
		}
		if (((currLevel > 80) && (currLevel < 84)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield2 = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield2Percent = 0.7f;
		}
		if (((currLevel > 86) && (currLevel < 90)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield2 = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).shield2Percent = 0.7f;
		}
		if (((currLevel == 77) || (currLevel == 80) || (currLevel == 82) || (currLevel == 83) || (currLevel == 86) || (currLevel == 87) || (currLevel == 89)))
		{
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachute = true;
			((PinSetter) pinSetter.GetComponent(typeof(PinSetter))).parachutePercent = 0.6f;
		}
	}

	/// <summary>
	/// Writes the three objective lines from pinLimit, the limit fields and the bonus fields. It
	/// must run after PinLimit and after SetConditions has chosen the limit and bonus.
	/// </summary>
	public virtual void ObjectiveText()
	{
		int score = ((Player) ((Player_List) playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).savedScore;
		// Seconds are shown as m:ss. For 210, the minutes are 3 and the seconds 30, shown as
		// "3:30"; 75 gives "1:15".
		int limitMinutes = (objLimit / 60);
		int limitSeconds = (objLimit % 60);
		string limitTime = string.Format("{0:0}:{1:00}", limitMinutes, limitSeconds);
		int bonusMinutes = (bonus / 60);
		int bonusSeconds = (bonus % 60);
		string bonusTime = string.Format("{0:0}:{1:00}", bonusMinutes, bonusSeconds);
		GameObject mainTxt = GameObject.Find("GUI Text_Objective_main");
		GameObject limitTxt = GameObject.Find("GUI Text_Objective_limit");
		GameObject bonusTxt = GameObject.Find("GUI Text_Objective_bonus");
		// Regular lanes ask for pinLimit pins. Boss lanes get their own line, and level 0 gets an
		// empty one.
		if (((currLevel != 0) && (currLevel != 30) && (currLevel != 60) && (currLevel != 90)))
		{
			((GUIText) mainTxt.GetComponent(typeof(GUIText))).text = ("Knock down " + pinLimit.ToString() + " pins.");
		}
		else if ((currLevel == 0))
		{
			((GUIText) mainTxt.GetComponent(typeof(GUIText))).text = string.Empty;
		}
		else if ((currLevel == 30))
		{
			((GUIText) mainTxt.GetComponent(typeof(GUIText))).text = "Destroy the White Rocket before it escapes.";
		}
		else if ((currLevel == 60))
		{
			((GUIText) mainTxt.GetComponent(typeof(GUIText))).text = "Disable the Escape Craft's 4 components.";
		}
		else if ((currLevel == 90))
		{
			((GUIText) mainTxt.GetComponent(typeof(GUIText))).text = "Defeat the Flying Saucer";
		}
		if ((objLimitType == 1))
		{
			((GUIText) limitTxt.GetComponent(typeof(GUIText))).text = ("Finish in " + limitTime + " or less.");
		}
		else if ((objLimitType == 2))
		{
			((GUIText) limitTxt.GetComponent(typeof(GUIText))).text = ("Throw " + objLimit.ToString() + " balls or less.");
		}
		else
		{
			((GUIText) limitTxt.GetComponent(typeof(GUIText))).text = string.Empty;
		}
		// The strike bonus shows only in campaign mode. Otherwise this clears the line, and the
		// checks below overwrite it for the other bonus types.
		if ((bonusType == 0) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 0))
		{
			((GUIText) bonusTxt.GetComponent(typeof(GUIText))).text = ("Score " + bonus.ToString() + " or more Strikes.");
		}
		else
		{
			((GUIText) bonusTxt.GetComponent(typeof(GUIText))).text = string.Empty;
		}
		if ((bonusType == 1))
		{
			((GUIText) bonusTxt.GetComponent(typeof(GUIText))).text = ("Finish in " + bonusTime + " or less.");
		}
		if ((bonusType == 2))
		{
			((GUIText) bonusTxt.GetComponent(typeof(GUIText))).text = ("Throw no more than " + bonus.ToString() + " balls.");
		}
		// Shows the target total, not the increment. savedScore 40000 on lane 2, with bonus 17000,
		// reads "Raise your score to 57,000 or higher." The n0 format uses the current culture's
		// group separator.
		if ((bonusType == 3))
		{
			((GUIText) bonusTxt.GetComponent(typeof(GUIText))).text = ("Raise your score to " + (score + bonus).ToString("n0") + " or higher.");
		}
		if ((bonusType == 4))
		{
			((GUIText) bonusTxt.GetComponent(typeof(GUIText))).text = ("Throw no more than " + bonus.ToString() + " balls without scoring.");
		}
		if ((bonusType == 5))
		{
			((GUIText) bonusTxt.GetComponent(typeof(GUIText))).text = ("Receive no more than " + bonus.ToString() + " foul line warnings.");
		}
		if ((bonusType == 6))
		{
			((GUIText) bonusTxt.GetComponent(typeof(GUIText))).text = ("Throw no more than " + bonus.ToString() + " special balls.");
		}
		if ((bonusType == 7))
		{
			((GUIText) bonusTxt.GetComponent(typeof(GUIText))).text = ("Finish this 10 lane series with\n" + bonus.ToString("n0") + " points to claim the trophy.");
		}
	}

	/// <summary>
	/// Builds the lane title, copies it to the title and its shadow, and sets galactic. Campaign
	/// numbers restart in each tier, so lane 41 shows as "Lane 11 (Galactic) - Intermediate". Boss
	/// lanes 60 and 90 show as lane 30 of their tier, and survival replaces the title with
	/// "Survival Mode".
	/// </summary>
	public virtual void LaneTitle()
	{
		GameObject lanTitle = GameObject.Find("GUI Text_Lane Title");
		GameObject shadow = GameObject.Find("GUI Text_Lane Title/GUI Text_Title_shadow");
		string title = null;
		if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 0))
		{
			if (((currLevel < 11) || (currLevel == 30)))
			{
				title = "Lane " + currLevel + " - Beginner\nCampaign";
				galactic = false;
			}
			if (((currLevel > 10) && (currLevel < 16)))
			{
				title = "Lane " + currLevel + " (Galactic) - Beginner\nCampaign";
				galactic = true;
			}
			if (((currLevel > 15) && (currLevel < 25)))
			{
				title = "Lane " + currLevel + " - Beginner\nCampaign";
				galactic = false;
			}
			if (((currLevel > 24) && (currLevel < 30)))
			{
				title = "Lane " + currLevel + " (Galactic) - Beginner\nCampaign";
				galactic = true;
			}
			if ((((currLevel < 41) && (currLevel > 30)) || (currLevel == 60)))
			{
				title = "Lane " + (currLevel - 30) + " - Intermediate\nCampaign";
				galactic = false;
			}
			if (((currLevel > 40) && (currLevel < 46)))
			{
				title = "Lane " + (currLevel - 30) + " (Galactic) - Intermediate\nCampaign";
				galactic = true;
			}
			if (((currLevel > 45) && (currLevel < 55)))
			{
				title = "Lane " + (currLevel - 30) + " - Intermediate\nCampaign";
				galactic = false;
			}
			if (((currLevel > 54) && (currLevel < 60)))
			{
				title = "Lane " + (currLevel - 30) + " (Galactic) - Intermediate\nCampaign";
				galactic = true;
			}
			if ((((currLevel < 71) && (currLevel > 60)) || (currLevel == 90)))
			{
				title = "Lane " + (currLevel - 60) + " - Advanced\nCampaign";
				galactic = false;
			}
			if (((currLevel > 70) && (currLevel < 76)))
			{
				title = "Lane " + (currLevel - 60) + " (Galactic) - Advanced\nCampaign";
				galactic = true;
			}
			if (((currLevel > 75) && (currLevel < 85)))
			{
				title = "Lane " + (currLevel - 60) + " - Advanced\nCampaign";
				galactic = false;
			}
			if (((currLevel > 84) && (currLevel < 90)))
			{
				title = "Lane " + (currLevel - 60) + " (Galactic) - Advanced\nCampaign";
				galactic = true;
			}
		}
		if ((((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode != 0) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode != 7))))
		{
			// Series lanes map onto positions 1–10. Levels 6–10 and 11–15 give 1–5, 20–23 and
			// 25–28 give 6–9, and 29 and 30 give 10; the pattern repeats 30 and 60 higher.
			if ((((currLevel == 6) || (currLevel == 11)) || (currLevel == 36)) || (currLevel == 41) || (currLevel == 66) || (currLevel == 71))
			{
				title = "Lane 1 ";
			}
			if ((((currLevel == 7) || (currLevel == 12)) || (currLevel == 37)) || (currLevel == 42) || (currLevel == 67) || (currLevel == 72))
			{
				title = "Lane 2 ";
			}
			if ((((currLevel == 8) || (currLevel == 13)) || (currLevel == 38)) || (currLevel == 43) || (currLevel == 68) || (currLevel == 73))
			{
				title = "Lane 3 ";
			}
			if ((((currLevel == 9) || (currLevel == 14)) || (currLevel == 39)) || (currLevel == 44) || (currLevel == 69) || (currLevel == 74))
			{
				title = "Lane 4 ";
			}
			if ((((currLevel == 10) || (currLevel == 15)) || (currLevel == 40)) || (currLevel == 45) || (currLevel == 70) || (currLevel == 75))
			{
				title = "Lane 5 ";
			}
			if ((((currLevel == 20) || (currLevel == 25)) || (currLevel == 50)) || (currLevel == 55) || (currLevel == 80) || (currLevel == 85))
			{
				title = "Lane 6 ";
			}
			if ((((currLevel == 21) || (currLevel == 26)) || (currLevel == 51)) || (currLevel == 56) || (currLevel == 81) || (currLevel == 86))
			{
				title = "Lane 7 ";
			}
			if ((((currLevel == 22) || (currLevel == 27)) || (currLevel == 52)) || (currLevel == 57) || (currLevel == 82) || (currLevel == 87))
			{
				title = "Lane 8 ";
			}
			if ((((currLevel == 23) || (currLevel == 28)) || (currLevel == 53)) || (currLevel == 58) || (currLevel == 83) || (currLevel == 88))
			{
				title = "Lane 9 ";
			}
			if ((((currLevel == 30) || (currLevel == 29)) || (currLevel == 60)) || (currLevel == 59) || (currLevel == 90) || (currLevel == 89))
			{
				title = "Lane 10 ";
			}
			// Each series mode appends its difficulty, and modes 4–6 also add "(Galactic)".
			if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 1))
			{
				title = (title + "- Beginner\nMini-Game");
			}
			if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 2))
			{
				title = (title + "- Intermediate\nMini-Game");
			}
			if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 3))
			{
				title = (title + "- Advanced\nMini-Game");
			}
			if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 4))
			{
				title = (title + "(Galactic) - Beginner\nMini-Game");
			}
			if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 5))
			{
				title = (title + "(Galactic) - Intermediate\nMini-Game");
			}
			if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 6))
			{
				title = (title + "(Galactic) - Advanced\nMini-Game");
			}
		}
		// Outside campaign mode, this overrides the range result: modes 1–3 and survival are not
		// galactic, while modes 4–6 always are.
		if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode != 0))
		{
			galactic = false;
		}
		if ((((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode > 3) && (((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode < 7))))
		{
			galactic = true;
		}
		if ((((Curr_Level) gm.GetComponent(typeof(Curr_Level))).gameMode == 7))
		{
			title = "Survival Mode";
		}
		((GUIText) lanTitle.GetComponent(typeof(GUIText))).text = title;
		((GUIText) shadow.GetComponent(typeof(GUIText))).text = title;
	}

	/// <summary>
	/// Fills the three parallel lookup tables. Each lane table must stay index-aligned with its
	/// value table. A lane listed in both timedLanes and ballLanes would be treated as timed, since
	/// SetConditions checks timedLanes first.
	/// </summary>
	public virtual void FillArrays()
	{
		// Timed lanes occupy slots 3, 6, 10, 12, 17, 20, 24, 26 and 30 of each tier, so slot 24 of
		// the first tier is a timed puzzle lane.
		timedLanes[0] = 3;
		timedLanes[1] = 6;
		timedLanes[2] = 10;
		timedLanes[3] = 12;
		timedLanes[4] = 17;
		timedLanes[5] = 20;
		timedLanes[6] = 24;
		timedLanes[7] = 26;
		timedLanes[8] = 30;
		timedLanes[9] = 33;
		timedLanes[10] = 36;
		timedLanes[11] = 40;
		timedLanes[12] = 42;
		timedLanes[13] = 47;
		timedLanes[14] = 50;
		timedLanes[15] = 54;
		timedLanes[16] = 56;
		timedLanes[17] = 60;
		timedLanes[18] = 63;
		timedLanes[19] = 66;
		timedLanes[20] = 70;
		timedLanes[21] = 72;
		timedLanes[22] = 77;
		timedLanes[23] = 80;
		timedLanes[24] = 84;
		timedLanes[25] = 86;
		timedLanes[26] = 90;
		// Seconds, aligned with timedLanes. SetConditions subtracts 30 for the bonus, so lane 10's
		// limit of 90 s gives a 60 s bonus and lane 24's 75 s gives 45 s.
		timedValues[0] = 210;
		timedValues[1] = 210;
		timedValues[2] = 90;
		timedValues[3] = 210;
		timedValues[4] = 255;
		timedValues[5] = 255;
		timedValues[6] = 75;
		timedValues[7] = 255;
		timedValues[8] = 240;
		timedValues[9] = 270;
		timedValues[10] = 270;
		timedValues[11] = 150;
		timedValues[12] = 270;
		timedValues[13] = 315;
		timedValues[14] = 315;
		timedValues[15] = 165;
		timedValues[16] = 315;
		timedValues[17] = 225;
		timedValues[18] = 300;
		timedValues[19] = 300;
		timedValues[20] = 180;
		timedValues[21] = 315;
		timedValues[22] = 330;
		timedValues[23] = 330;
		timedValues[24] = 150;
		timedValues[25] = 360;
		timedValues[26] = 195;
		// Ball-limited lanes occupy slots 4, 7, 9, 13, 15, 18, 21, 23, 27 and 29 of each tier.
		ballLanes[0] = 4;
		ballLanes[1] = 7;
		ballLanes[2] = 9;
		ballLanes[3] = 13;
		ballLanes[4] = 15;
		ballLanes[5] = 18;
		ballLanes[6] = 21;
		ballLanes[7] = 23;
		ballLanes[8] = 27;
		ballLanes[9] = 29;
		ballLanes[10] = 34;
		ballLanes[11] = 37;
		ballLanes[12] = 39;
		ballLanes[13] = 43;
		ballLanes[14] = 45;
		ballLanes[15] = 48;
		ballLanes[16] = 51;
		ballLanes[17] = 53;
		ballLanes[18] = 57;
		ballLanes[19] = 59;
		ballLanes[20] = 64;
		ballLanes[21] = 67;
		ballLanes[22] = 69;
		ballLanes[23] = 73;
		ballLanes[24] = 75;
		ballLanes[25] = 78;
		ballLanes[26] = 81;
		ballLanes[27] = 83;
		ballLanes[28] = 87;
		ballLanes[29] = 89;
		// Throw counts, aligned with ballLanes. SetConditions subtracts 10 for the bonus, so lane
		// 15's 35 throws give a 25-throw bonus.
		ballValues[0] = 95;
		ballValues[1] = 100;
		ballValues[2] = 100;
		ballValues[3] = 95;
		ballValues[4] = 35;
		ballValues[5] = 145;
		ballValues[6] = 145;
		ballValues[7] = 155;
		ballValues[8] = 150;
		ballValues[9] = 160;
		ballValues[10] = 160;
		ballValues[11] = 160;
		ballValues[12] = 160;
		ballValues[13] = 180;
		ballValues[14] = 50;
		ballValues[15] = 190;
		ballValues[16] = 195;
		ballValues[17] = 195;
		ballValues[18] = 180;
		ballValues[19] = 190;
		ballValues[20] = 170;
		ballValues[21] = 200;
		ballValues[22] = 205;
		ballValues[23] = 195;
		ballValues[24] = 80;
		ballValues[25] = 220;
		ballValues[26] = 230;
		ballValues[27] = 235;
		ballValues[28] = 260;
		ballValues[29] = 240;
		// The lanes without a limit that SetConditions gives no other special bonus case.
		scoreLanes[0] = 2;
		scoreLanes[1] = 8;
		scoreLanes[2] = 16;
		scoreLanes[3] = 22;
		scoreLanes[4] = 32;
		scoreLanes[5] = 38;
		scoreLanes[6] = 46;
		scoreLanes[7] = 52;
		scoreLanes[8] = 62;
		scoreLanes[9] = 68;
		scoreLanes[10] = 76;
		scoreLanes[11] = 82;
		// Points added to the player's savedScore to form the displayed target, aligned with
		// scoreLanes.
		scoreValues[0] = 17000;
		scoreValues[1] = 12500;
		scoreValues[2] = 14000;
		scoreValues[3] = 11500;
		scoreValues[4] = 12000;
		scoreValues[5] = 16500;
		scoreValues[6] = 19000;
		scoreValues[7] = 17000;
		scoreValues[8] = 88000;
		scoreValues[9] = 82000;
		scoreValues[10] = 83000;
		scoreValues[11] = 81000;
	}
}
