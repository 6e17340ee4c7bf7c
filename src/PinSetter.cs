/*
 * Fills a moving conveyor grid with pins, bonuses and hazards taken from tagged queue objects, and
 * can add an extra pin beside a missed one. Start looks up the shared scene objects and, after a
 * short delay, launches FillConveyor. FillConveyor walks a staggered 14-row grid and runs FillSub
 * for each slot; FillSub waits for a queued pin, lets ClockCheck and GetLaneObject choose an
 * object with weighted rolls, then positions it. Each chooser writes the shared obj field, retags
 * the object so later tag searches skip it, and parents it to the back conveyor; an empty queue or
 * a disabled flag leads to a plain pin, while the nuke cell first falls back to a money roll. In
 * game mode 7, every finished pass rerolls debuffs and hazards and unlocks features at fixed pass
 * counts.
 */
using UnityEngine;
using System.Collections;

public class PinSetter : MonoBehaviour
{
	/// <summary>
	/// Object being placed in the current step. Every chooser overwrites it, and FillSub,
	/// RandomPinFlavor, SetBonus and the status setters then read it, so a choice and its use must
	/// happen within one FillSub step.
	/// </summary>
	private	GameObject	obj;
	/// <summary>
	/// RandomPinFlavor draws Random.Range(lo, hi), which excludes hi, so the colors drawn run from
	/// lo to hi-1; mode 7 raises hi by one at passes 10, 15, 20 and 25.
	/// </summary>
	public	int	lo;								//Value of first Material in pins[]
	public	int	hi;								//Value of last Material in pins[]
	public	Material[]	pinMats = new Material[8];			//List of all pin Materials in game
	public	Material[]	pinHitMats = new Material[8];			//List of all pinHit Materials in game
	public	Texture[]	pinGalacticTex = new Texture[8];	//List of all pin galactic Textures in game
	public	Texture		galacticReflect;				//Galactic reflective Texture
	public	Texture		parachuteGalactic;				//Galactic Parachute Texture
	public	int		conveyorReps;						//Counter of how many times the conveyor has filled a row
	public	bool	setting = true;						//Check to see if setter is enabled
	public	bool	pinStarted;							//Check to see if pins have been armed yet
	public	int		pinSetTotal;						//Counter for the total number pins (including repetitious rows)
	public	int		objectSetTotal;						//Counter for the total number objects (including repetitious rows)
	public	float	xPos;								//X position of the last object placed
	public	float	zPos;								//Z position of the last object placed
	public	bool	galactic;							//Check if this is the Galactic level
	public	bool	jump;								//Check to see if Jump is allowed
	public	float	jumpPercent;						//Percent chance a pin gets Jump status
	public	bool	shield;								//Check to see if Shield is allowed
	public	float	shieldPercent;						//Percent chance a pin gets Shield status
	public	bool	shield2;							//Check to see if Shield2 is allowed
	public	float	shield2Percent;						//Percent chance a pin gets Shield2 status
	public	bool	parachute;							//Check to see if Parachute is allowed
	public	float	parachutePercent;					//Percent change a pin gets Parachute status
	private	Transform	bonus;							//The bonus mesh that gets textured and animated
	public	bool	clock;								//Check to see if Alarm Clock Bonus is allowed
	public	int		clockChance;						//Object count from which a random range of 1-100 will generate an Alarm Clock from
	public	bool	shrinker;							//Check to see if Shrinker bonus is allowed
	public	bool	meteor;								//Check to see if Meteor hazard is allowed
	public	bool	spike;								//Check to see if Spike hazard is allowed
	public	bool	circles;							//Check to see if Circles bonus is allowed
	public	bool	foulArrow;							//Check to see if Foul Arrow debuff is allowed
	public	GameObject	playList;						//Player_List script source
	public	GameObject	gm;								//Game_Manager script source
	public	bool	bossLane;							//Check to see if this is a boss stage
	public	GameObject	ballSetter;						//BallSetter script source
	public	GameObject	queueObj;						//QueueStartup script source
	public	bool	itemsFull;							//When true, no more money bonuses will be put on the conveyor/lane
	public	int	lastColor;							//Index of last color set
	/// <summary>
	/// Copied onto each bonus object by SetBonus.
	/// </summary>
	public	int	minExp;
	/// <summary>
	/// RandomPinFlavor reuses lastColor only when a 1-99 roll is above this value, so 75 repeats
	/// the color on 24 rolls in 99.
	/// </summary>
	public	int	clumpChance = 75;					//The chance to repeat previous color
	public	GameObject	colorZone;					//This is used for the secondary ball program mesh


	// Use this for initialization
	IEnumerator Start () {
		gm = GameObject.Find("Game Manager");
		ballSetter = GameObject.FindWithTag("ball_setter");
		queueObj = GameObject.Find("Queue");
		colorZone = GameObject.Find("Color Zone");
		pinSetTotal = 0;
		objectSetTotal = 0;
		conveyorReps = 0;
		// Only set to true here; nothing in this class clears it.
		if (Application.loadedLevelName == "Lane_center_Galactic") galactic = true;
		playList = GameObject.Find ("GUI_Player List");
		// IndexOf gives -1 when no entry of the current player's items array is false, that is,
		// when every entry is true.
		int itemCheck = System.Array.IndexOf(((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).items, false);
		if (itemCheck == -1) itemsFull = true;
		
		yield return new WaitForSeconds(0.1f);
		
		StartCoroutine(FillConveyor());
	}

	void RandomPinFlavor ()
	{
		int colorIndex;
		// Random.Range(1, 100) yields 1-99; a roll of 80 with clumpChance 75 keeps lastColor,
		// while a roll of 40 draws a fresh index.
		if (Random.Range(1, 100) > clumpChance) colorIndex = lastColor; 
		else colorIndex = Random.Range(lo, hi);
		lastColor = colorIndex;
		// Expects obj to be a pin root with a Bowling Pin child; GetQueuePin calls this after the
		// status setters have run.
		Transform pin = obj.transform.FindChild("Bowling Pin");
		pin.renderer.material = (pinMats[colorIndex]);
		((Pin_Properties)pin.GetComponent(typeof(Pin_Properties))).flavor = colorIndex;
		((Pin_Properties)pin.GetComponent(typeof(Pin_Properties))).hitMat = pinHitMats[colorIndex];
		if (galactic == true)
		{
			pin.renderer.material.SetTexture("_MainTex", pinGalacticTex[colorIndex]);
		 	Transform pinShadow = pin.parent.FindChild ("Pin_Shadow");
			pinShadow.gameObject.SetActive(false);
			pin.FindChild ("Parachute").renderer.material.SetTexture("_MainTex", parachuteGalactic);
		}
	}

	IEnumerator FillConveyor ()
	{
		GameObject speedZone = GameObject.FindWithTag ("speedZone");
		QueueStartup queue = (QueueStartup)queueObj.GetComponent(typeof(QueueStartup));
		
		// Each outer pass lowers zPos twice, so the 14 rows sit at z 1.326, 1.122 and so on down
		// to -1.326, which is the 14 * .204 the back conveyor moves before the next pass.
		zPos = 1.53f;
		// Seven pairs of rows: a 7-slot row at x .612 to -.612, then a 6-slot row shifted by half
		// a step, giving 91 slots per pass.
		for (int i = 0; i <= 6; i++)
		{
			xPos = .612f;
			zPos -= .204f;
			for (int j = 0; j <= 6; j++)
			{
				// On a boss lane, only the outer slots are filled, 4 in a wide row and 2 in a
				// narrow one; skipped slots still advance xPos so the columns stay aligned.
				if (!bossLane) 
				yield return StartCoroutine(FillSub());
				else
					if (j == 0 || j == 1 || j == 5 || j == 6) 
					yield return StartCoroutine(FillSub());
					else xPos -= .204f;
			}
			// Starts .102 in from the wide row, so each narrow-row slot falls between two wide-row
			// slots.
			xPos = .510f;
			zPos -= .204f;
			for (int j = 0; j <= 5; j++)
			{
				if (!bossLane) 
				yield return StartCoroutine(FillSub());
				else
					if (j == 0 || j == 5) 
					yield return StartCoroutine(FillSub());
					else xPos -= .204f;
			}
		}
		// Counts finished passes in every mode, but only the mode 7 block below reads the count.
		conveyorReps++;
		if (((Curr_Level)gm.GetComponent(typeof(Curr_Level))).gameMode == 7)
		{
			shrinker = false;
			foulArrow = false;
			circles = false;
			spike = false;
			meteor = false;
			// Range(1, 30) gives 1-29: 1-10 enables shrinker, 11-20 foul arrow, 21-29 circles. The
			// flags are cleared first, so exactly one debuff is active per pass.
			int debuff = Random.Range (1, 30);
			if (debuff > 0 && debuff < 11) shrinker = true;
			if (debuff > 10 && debuff < 21) foulArrow = true;
			if (debuff > 20 && debuff < 31) circles = true;
			// Same 1-29 roll for hazards: 1-10 meteor, 11-20 spike, 21-29 neither.
			int hazard = Random.Range (1, 30);
			if (hazard > 0 && hazard < 11) meteor = true;
			if (hazard > 10 && hazard < 21) spike = true;

			((Curr_Level)gm.GetComponent(typeof(Curr_Level))).SurvivalScore();
			// Every milestone tests conveyorReps for equality, so each one fires on a single pass
			// only.
			if (conveyorReps == 1 && !itemsFull)
			{
				queue.dollarNum = 1;
				queue.FillDollar();
			}
			if (conveyorReps == 2)
			{
				queue.twoXNum = 1;
				queue.Fill2X();
				jump = true;
				jumpPercent = .8f;
				clock = true;
			}
			if (conveyorReps == 4)
			{
				shield = true;
				shieldPercent = .8f;
			}
			if (conveyorReps == 6)
			{
				parachute = true;
				parachutePercent = .7f;
			}
			if (conveyorReps == 8)
			{
				shield = false;
				shield2 = true;
				shield2Percent = .8f;
			}
			if (conveyorReps == 10)
			{
				queue.threeXNum = 1;
				queue.Fill3X();
				queue.nukeCellNum = 1;
				queue.FillNukeCells();
				// Widening hi here and at passes 15, 20 and 25 lets one more pin color into
				// RandomPinFlavor's draw.
				hi++;
				((BallSetter)ballSetter.GetComponent(typeof(BallSetter))).depth = 10;
			}
			if (conveyorReps == 11)
			{
				((BallSetter)ballSetter.GetComponent(typeof(BallSetter))).streakMod = 2;
				((Curr_Level)gm.GetComponent(typeof(Curr_Level))).StreakMod();
				((BallSetter)ballSetter.GetComponent(typeof(BallSetter))).hibackup +=1;
				if (!itemsFull)
				{
					queue.coinNum = 1;
					queue.FillCoin();
				}
			}
			if (conveyorReps == 15)
			{
				queue.fourXNum = 1;
				queue.Fill4X();
				hi ++;
				((SpeedZone)speedZone.GetComponent(typeof(SpeedZone))).spdDiv = 14;
			}
			if (conveyorReps == 16)
			{
				((BallSetter)ballSetter.GetComponent(typeof(BallSetter))).streakMod = 3;
				((Curr_Level)gm.GetComponent(typeof(Curr_Level))).StreakMod();
				((BallSetter)ballSetter.GetComponent(typeof(BallSetter))).hibackup +=1;
			}
			if (conveyorReps == 20)
			{
				queue.Fill3X();
				if (!itemsFull)
				{
					queue.gemNum = 1;
					queue.FillGem();
				}
				hi ++;
			}
			if (conveyorReps == 21)
			{
				((BallSetter)ballSetter.GetComponent(typeof(BallSetter))).streakMod = 4;
				((Curr_Level)gm.GetComponent(typeof(Curr_Level))).StreakMod();
				((BallSetter)ballSetter.GetComponent(typeof(BallSetter))).hibackup +=1;
			}
			if (conveyorReps == 25)
			{
				clock = false;
				hi ++;
			}
			if (conveyorReps == 26) ((BallSetter)ballSetter.GetComponent(typeof(BallSetter))).hibackup +=1;
			// With the pass-15 change, spdDiv steps down from 14 to 10 in five-pass intervals.
			if (conveyorReps == 31) ((SpeedZone)speedZone.GetComponent(typeof(SpeedZone))).spdDiv = 13;
			if (conveyorReps == 36) ((SpeedZone)speedZone.GetComponent(typeof(SpeedZone))).spdDiv = 12;
			if (conveyorReps == 41) ((SpeedZone)speedZone.GetComponent(typeof(SpeedZone))).spdDiv = 11;
			if (conveyorReps == 46) ((SpeedZone)speedZone.GetComponent(typeof(SpeedZone))).spdDiv = 10;
		}
		// The grid repeats while pins are still to be set: the next pass fills it once the back
		// conveyor has carried this one on by its 14 rows.
		yield return StartCoroutine(((ConveyorMotion)GameObject.FindWithTag("back_conveyor").GetComponent(typeof(ConveyorMotion))).NextGrid(14 * .204f));
		// Clearing setting ends the loop after the current pass; the pass already running still
		// finishes its slots.
		if (setting) StartCoroutine(FillConveyor());
	}
	
	/// <summary>
	/// Polls once per frame until some object tagged queue_pin exists, so the choosers below, which
	/// run in the same frame, can rely on finding one.
	/// </summary>
	IEnumerator FillSub ()
	{
		while (GameObject.FindWithTag ("queue_pin") == null)	yield return null;
		if (setting == true)
		{
			// Chooses, retags and parents the object for this slot, leaving it in obj.
			ClockCheck();
			// One frame passes between choosing and positioning.
			yield return null;
			// A local position, taken relative to the back conveyor the chooser parented obj to; y
			// 2 is the same for every slot.
			obj.transform.localPosition = new Vector3 (xPos, 2, zPos);
			// Meteor and spike scripts are enabled only here, after the hazard has been
			// positioned.
			if (obj.gameObject.tag == "active_meteor")
				((Meteor)obj.transform.FindChild ("Meteorite_glowing").GetComponent(typeof(Meteor))).enabled = true;
			if (obj.gameObject.tag == "active_spike")
				((Spike)obj.GetComponent(typeof(Spike))).enabled = true;
			Transform pin = obj.transform.FindChild ("Bowling Pin");
			// Only pin roots have a Bowling Pin child; they join the end of the BallSetter list,
			// whereas GetMissPin inserts at the front.
			if (pin != null) ((BallSetter)ballSetter.GetComponent(typeof(BallSetter))).conveyorArray.Add (pin);
			if (obj.name == "Alarm Clock_parent(Clone)") ((Bonus_Object)obj.GetComponent(typeof(Bonus_Object))).animateClock = true;
			// xPos moves only when something was placed; with setting false, FillSub does nothing
			// after its wait.
			xPos -= .204f;
		}
	}
	
	/// <summary>
	/// Until the first multiple of 108 is reached, clockChance keeps its earlier value, and with
	/// clock off every slot goes straight to GetLaneObject.
	/// </summary>
	void ClockCheck ()
	{
		if (clock == true)
		if (objectSetTotal > 0)
		{
			// At objectSetTotal 216 this sets clockChance to 217-221; if it becomes 219, the slot
			// placed when the total reaches 219 rolls for the clock.
			if (objectSetTotal % 108 == 0) clockChance = Random.Range(1, 6) + objectSetTotal;
			if (objectSetTotal == clockChance)
			{
				// Rolls of 51-99 (49 of 99) give the clock; the rest fall through to a normal lane
				// object.
				int range = Random.Range (1, 100);
				if (range > 50) GetAlarmClock();
				else GetLaneObject ();
			}	
			else GetLaneObject ();
		}
		else GetLaneObject ();
		else GetLaneObject ();
	}

	/// <summary>
	/// 94 of 99 rolls place a plain pin; only rolls 1-5 reach the special pool.
	/// </summary>
	void GetLaneObject ()
	{
		int range = Random.Range (1, 100);
		if (range > 5) GetQueuePin();
		else 
		{
			// The ranges over 1-299 leave no gap: shrinker 1-14, multiplier 15-43, money 44-72,
			// nuke 73-100, meteor 101-180, spike 181-260, circles 261-280, foul arrow 281-299.
			int debuffRange = Random.Range (1, 300);
			if (debuffRange > 280 && debuffRange < 301) GetFoulArrow ();
			if (debuffRange > 260 && debuffRange < 281) GetCircles ();
			if (debuffRange > 180 && debuffRange < 261) GetSpike ();
			if (debuffRange > 100 && debuffRange < 181) GetMeteor ();
			if (debuffRange > 72 && debuffRange < 101) GetNukeCell ();
			if (debuffRange > 43 && debuffRange < 73) GetMoney();
			if (debuffRange > 14 && debuffRange < 44) GetBonus ();
			if (debuffRange > 0 && debuffRange < 15) GetShrinker ();
		}
	}

	void GetQueuePin ()
	{
		obj = GameObject.FindWithTag ("queue_pin");
		// Retagging takes this pin out of the queue, so the next FindWithTag("queue_pin") returns
		// another one.
		obj.gameObject.tag = "active_pin";

		Pin_Properties pp = (Pin_Properties)obj.transform.FindChild ("Bowling Pin").GetComponent(typeof(Pin_Properties));
		if (!pinStarted) pinStarted = true;
		// Statuses are tried in order, and each later one is skipped once an earlier one is set:
		// jump, then shield, then shield2, then parachute (only after 39 placed objects).
		if (jump == true) JumpSet ();
		if (shield == true)
		if (!pp.jump) ShieldSet ();
		if (shield2 == true)
		if (!pp.jump) Shield2Set ();
		if (parachute == true)
		if (objectSetTotal > 39)
		if (!pp.jump)
		if (!pp.shield)
		if (!pp.shield2)
		ParachuteSet ();
		// Coloring comes after the statuses; ParachuteSet hides the renderer but keeps its
		// material slot.
		RandomPinFlavor();
		GameObject back = GameObject.FindWithTag("back_conveyor");
		if (pp.transform.rotation != Quaternion.identity) pp.transform.rotation = Quaternion.identity;
		// A parachute pin keeps the raised y that ParachuteSet gave it; any other pin has its
		// local offset and rotation reset.
		if (!pp.parachute)
		if (pp.transform.localPosition != new Vector3 (0, 0, 0)) pp.transform.localPosition = new Vector3 (0, 0, 0);
		obj.transform.parent = back.transform;
		// In mode 7, pins are counted only in objectSetTotal.
		if (((Curr_Level)gm.GetComponent(typeof(Curr_Level))).gameMode != 7) pinSetTotal ++;	
		objectSetTotal ++;
	}

	/// <summary>
	/// Callers must set obj and bonus first. The tag checks below read the queue tag, so the retag
	/// to active_bonus has to come after them.
	/// </summary>
	void SetBonus ()
	{
		Transform shadow = ((Bonus_Object)obj.GetComponent(typeof(Bonus_Object))).shadowObj;
		if (galactic == true)
		{
			// In the galactic level, the alarm clock and circles get their own main texture, all
			// other bonuses get the reflective cube map, and every shadow is hidden.
			if (obj.gameObject.tag == "alarm_clock" || obj.gameObject.tag == "circles_off") 
			bonus.renderer.material.SetTexture("_MainTex", ((Bonus_Object)obj.GetComponent(typeof(Bonus_Object))).galacticTex);
			else bonus.renderer.material.SetTexture("_Cube", galacticReflect);
			shadow.renderer.enabled = false;
		}
		// The alarm clock and circles get no animation here; the alarm clock is animated through
		// Bonus_Object by FillSub instead.
		if (obj.gameObject.tag != "alarm_clock" && obj.gameObject.tag != "circles_off" && obj.gameObject.tag != "foul_arrow")
		bonus.animation.Play();
		else if (obj.gameObject.tag == "alarm_clock") shadow.renderer.enabled = false;
		else if (obj.gameObject.tag == "foul_arrow") obj.animation.Play();
		obj.gameObject.tag = "active_bonus";
		((Bonus_Object)obj.GetComponent(typeof(Bonus_Object))).minExp = minExp;
		GameObject back = GameObject.FindWithTag("back_conveyor");
		obj.transform.parent = back.transform;
		objectSetTotal++;

	}
	
	/// <summary>
	/// Rolls over 1-99: dollar 41-99, coin 11-40, gem 1-10.
	/// </summary>
	void GetMoney ()
	{
		int range = Random.Range (1, 100);
		if (range > 40) GetDollar ();
		if (range > 10 && range < 41) GetCoin ();
		if (range > 0 && range < 11) GetGem ();
	}

	/// <summary>
	/// The queue chooser pattern: take the first matching queue object as a bonus, or place a plain
	/// pin when none is left.
	/// </summary>
	void GetDollar()
	{
		obj = GameObject.FindWithTag ("queue_dollar");
		if (obj != null)
		{
			bonus = ((Bonus_Object)obj.GetComponent(typeof(Bonus_Object))).bonusObj;
			SetBonus ();
		}
		else GetQueuePin ();
	}

	void GetCoin()
	{
		obj = GameObject.FindWithTag ("queue_coin");
		if (obj != null)
		{
			bonus = ((Bonus_Object)obj.GetComponent(typeof(Bonus_Object))).bonusObj;
			SetBonus ();
		}
		else GetQueuePin ();
	}
	
	void GetGem ()
	{
		obj = GameObject.FindWithTag ("queue_gem");
		if (obj != null)
		{
			bonus = ((Bonus_Object)obj.GetComponent(typeof(Bonus_Object))).bonusObj;
			SetBonus ();
		}
		else GetQueuePin ();
	}
	
	/// <summary>
	/// Rolls over 1-99: 2x on 51-99, 3x on 16-50, 4x on 1-15.
	/// </summary>
	void GetBonus ()
	{
		int range = Random.Range (1, 100);
		if (range > 50) Get2x ();
		if (range > 15 && range < 51) Get3x ();
		if (range > 0 && range < 16) Get4x();
	}

	/// <summary>
	/// Needs the ninth entry of the current player's items to be true and a queued cell; otherwise
	/// the slot gets a money roll, which can itself end in a plain pin.
	/// </summary>
	void GetNukeCell ()
	{
		obj = GameObject.FindWithTag ("queue_cell");
		if (((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).items[8] == true)
		if (obj != null)
		{
			bonus = ((Bonus_Object)obj.GetComponent(typeof(Bonus_Object))).bonusObj;
			SetBonus ();
		}
		else GetMoney ();
		else GetMoney ();
	}

	void Get2x ()
	{
		obj = GameObject.FindWithTag ("queue_2x");
		if (obj != null)
		{
			bonus = ((Bonus_Object)obj.GetComponent(typeof(Bonus_Object))).bonusObj;
			SetBonus ();
		}
		else GetQueuePin ();
	}

	void Get3x ()
	{
		obj = GameObject.FindWithTag ("queue_3x");
		if (obj != null)
		{
			bonus = ((Bonus_Object)obj.GetComponent(typeof(Bonus_Object))).bonusObj;
			SetBonus ();
		}
		else GetQueuePin ();
	}

	void Get4x ()
	{
		obj = GameObject.FindWithTag ("queue_4x");
		if (obj != null)
		{
			bonus = ((Bonus_Object)obj.GetComponent(typeof(Bonus_Object))).bonusObj;
			SetBonus ();
		}
		else GetQueuePin ();
	}
	
	void GetAlarmClock ()
	{
		obj = GameObject.FindWithTag ("alarm_clock");
		if (obj != null)
		{
			bonus = ((Bonus_Object)obj.GetComponent(typeof(Bonus_Object))).bonusObj;
			SetBonus ();
		}
		else GetQueuePin ();
	}
	
	/// <summary>
	/// Shrinker, circles and foul arrow place an object only while their mode flag is on; otherwise
	/// the slot gets a plain pin.
	/// </summary>
	void GetShrinker ()
	{
		obj = GameObject.FindWithTag ("shrinker");
		if (shrinker == true)
		if (obj != null)
		{
			bonus = ((Bonus_Object)obj.GetComponent(typeof(Bonus_Object))).bonusObj;
			SetBonus ();
		}
		else GetQueuePin ();
		else GetQueuePin ();
	}
	
	void GetCircles ()
	{
		obj = GameObject.FindWithTag ("circles_off");
		if (circles == true)
		if (obj != null)
		{
			bonus = ((Bonus_Object)obj.GetComponent(typeof(Bonus_Object))).bonusObj;
			SetBonus ();
		}
		else GetQueuePin ();
		else GetQueuePin ();
	}
	
	void GetFoulArrow ()
	{
		obj = GameObject.FindWithTag ("foul_arrow");
		if (foulArrow == true)
		if (obj != null)
		{
			bonus = ((Bonus_Object)obj.GetComponent(typeof(Bonus_Object))).bonusObj;
			SetBonus ();
		}
		else GetQueuePin ();
		else GetQueuePin ();
	}

	void GetMeteor ()
	{
		// Meteors need more than 26 placed objects and the meteor flag. They skip SetBonus, so no
		// texture or animation is set and minExp is not copied.
		if (objectSetTotal > 26)
		{
		obj = GameObject.FindWithTag ("queue_meteor");
		if (meteor == true)
		if (obj != null)
		{
			// FillSub enables the Meteor script on the child when it sees this tag.
			obj.gameObject.tag = "active_meteor";
			GameObject back = GameObject.FindWithTag ("back_conveyor");
			obj.transform.parent = back.transform;
			objectSetTotal ++;
			
		}
		else GetQueuePin ();
		else GetQueuePin ();
		}
		else GetQueuePin ();
	}

	void GetSpike ()
	{
		obj = GameObject.FindWithTag ("queue_spike");
		if (spike == true)
		if (obj != null)
		{
			// In the galactic level, the spike gets the reflective cube map and its shadow is
			// hidden, as bonuses do in SetBonus.
			if (galactic == true)
			{
				obj.transform.FindChild ("Spike").renderer.material.SetTexture ("_Cube", galacticReflect);
				obj.transform.FindChild ("Spike_Shadow").renderer.enabled = false;
			}
			obj.gameObject.tag = "active_spike";
			GameObject back = GameObject.FindWithTag ("back_conveyor");
			obj.transform.parent = back.transform;
			objectSetTotal ++;
			
		}
		else GetQueuePin ();
		else GetQueuePin ();
	}

	/// <summary>
	/// Places or changes a pin in the grid slot next to a missed pin, on the side the ball came
	/// from. Pin slots are ±.204 in x on the same row, or ±.102 in x one row forward.
	/// </summary>
	public void GetMissPin (int ballFlavor, float ballX, float ballZ, float pinX, float pinZ)
	{
		// A local, so a miss during FillSub's one-frame wait leaves the object FillSub chose in obj.
		GameObject obj;
		bool actPin = false;
		Transform[] colorArrayTemp = ((ColorZone)colorZone.GetComponent(typeof(ColorZone))).colorArray;
		float legX = 0;
		float legZ = 0;
		// Pin at (0, .51) and ball at (.1, .7): ball x and z both exceed the pin's, so the target
		// is (.102, .714).
		if (ballX <= pinX)
		{
			if (ballZ <= pinZ)
			{
				legX = pinX - .204f;
				legZ = pinZ;
			} 
			else
			{
				legX = pinX - .102f;
				legZ = pinZ + .204f;
			}
		}
		else
		{
			if (ballZ <= pinZ)
			{
				legX = pinX + .204f;
				legZ = pinZ;
			}
			else
			{
				legX = pinX + .102f;
				legZ = pinZ + .204f;
			}
		}
		
		// The 91 entries match the slots in one grid pass. A match needs the parent within .01 of
		// the target on both axes, to allow for float drift.
		for (int i = 0; i < 91; i++)
		{
			if (colorArrayTemp[i] != null)
			if (colorArrayTemp[i].parent.transform.position.x < legX + .01f)
			if (colorArrayTemp[i].parent.transform.position.x > legX - .01f)
			if (colorArrayTemp[i].parent.transform.position.z < legZ + .01f)
			if (colorArrayTemp[i].parent.transform.position.z > legZ - .01f)
			{
				// A parachute pin found at the target is landed and recolored to the ball's
				// flavor; any other active pin leaves the slot untouched.
				if (colorArrayTemp[i].parent.tag == "active_pin") 
				{
					actPin = true;
					if (((Pin_Properties)colorArrayTemp[i].GetComponent(typeof(Pin_Properties))).parachute == true)
					{
						((Pin_Properties)colorArrayTemp[i].GetComponent(typeof(Pin_Properties))).parachute = false;
						colorArrayTemp[i].renderer.material = (pinMats[ballFlavor]);
						((Pin_Properties)colorArrayTemp[i].GetComponent(typeof(Pin_Properties))).flavor = ballFlavor;
						((Pin_Properties)colorArrayTemp[i].GetComponent(typeof(Pin_Properties))).hitMat = pinHitMats[ballFlavor];
						if (galactic == true)
						{
							colorArrayTemp[i].renderer.material.SetTexture("_MainTex", pinGalacticTex[ballFlavor]);
							Transform pinShadow = colorArrayTemp[i].parent.transform.FindChild ("Pin_Shadow");
							pinShadow.gameObject.SetActive(false);
						}
						((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX (28);
						colorArrayTemp[i].parent.animation.Play ();		//The parent transform of a pin contains its parachute animation
						break;
					}
					else
					{
						actPin = true;
						break;
					}
				}
				else if (colorArrayTemp[i].parent.tag == "active_spike")
				{
					((Spike)colorArrayTemp[i].parent.GetComponent(typeof(Spike))).Restock ();
					// actPin stays false after a restock, so the block below still places a new
					// pin at this slot.
					break;
				}
				else if (colorArrayTemp[i].tag == "meteorite")
				{
					actPin = true;
					// The meteor drops early only at exactly y 1.7; at any other height the scan
					// goes on, and actPin stays true, so no pin is added.
					if (colorArrayTemp[i].transform.position.y == 1.7f)
					{
						((Meteor)colorArrayTemp[i].GetComponent(typeof(Meteor))).CancelInvoke ("AnimateDrop");
						((Meteor)colorArrayTemp[i].GetComponent(typeof(Meteor))).AnimateDrop ();
						break;
					}
				}
			}
		}
		
		if (actPin == false)
		{
			((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX (28);
			// The fallback spawns pinPrefab below the lane and finds it again by tag, which relies
			// on the new instance carrying the queue_pin tag.
			obj = GameObject.FindWithTag ("queue_pin");
			if (obj == null)
			{
				Instantiate (((QueueStartup)queueObj.GetComponent(typeof(QueueStartup))).pinPrefab, new Vector3 (0, -2, 3), Quaternion.identity);
				obj = GameObject.FindWithTag ("queue_pin");
			}
			
			obj.gameObject.tag = "active_pin";
			Transform pin = obj.transform.FindChild ("Bowling Pin");
			pin.renderer.material = (pinMats[ballFlavor]);
			((Pin_Properties)pin.GetComponent(typeof(Pin_Properties))).flavor = ballFlavor;
			((Pin_Properties)pin.GetComponent(typeof(Pin_Properties))).hitMat = pinHitMats[ballFlavor];
			((Pin_Properties)pin.GetComponent(typeof(Pin_Properties))).extraPin = true;
			if (galactic == true)
			{
				pin.renderer.material.SetTexture("_MainTex", pinGalacticTex[ballFlavor]);
				Transform pinShadow = pin.parent.transform.FindChild ("Pin_Shadow");
				pinShadow.gameObject.SetActive(false);
			}
			GameObject back = GameObject.FindWithTag("back_conveyor");
			if (pin.transform.rotation != Quaternion.identity) pin.transform.rotation = Quaternion.identity;
			pin.renderer.enabled = false;
			// Set in world space before parenting; setting Transform.parent keeps the world
			// position, unlike FillSub, which sets localPosition.
			obj.transform.position = new Vector3(legX, 0, legZ);
			obj.transform.parent = back.transform;
			Vector3 pinPos = pin.transform.localPosition;
			// The pin is lifted and hidden and its Y is frozen while the root's animation plays.
			pinPos.y = 2.45f;
			pin.transform.localPosition = pinPos;
			((BallSetter)ballSetter.GetComponent(typeof(BallSetter))).conveyorArray.Insert(0, pin);
			obj.animation.Play ();
			pin.rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
		}
	}

	void JumpSet ()
	{
		// Random.value above jumpPercent sets jump, so .8 gives jump to about one pin in five.
		if (Random.value > jumpPercent)
		{
			Pin_Properties pp1 = ((Pin_Properties)obj.transform.FindChild ("Bowling Pin").GetComponent(typeof(Pin_Properties)));
			pp1.jump = true;
		}
	}

	void ShieldSet ()
	{
		 Transform pin = obj.transform.FindChild ("Bowling Pin");
		 Transform pinShield = obj.transform.FindChild ("Pin_Shield");
		 // Skipped for jump pins; with shieldPercent .8, about one pin in five gets a visible
		 // shield.
		 if (!((Pin_Properties)pin.GetComponent(typeof(Pin_Properties))).jump)
		 if (Random.value > shieldPercent)
		 {
		 	((Pin_Properties)pin.GetComponent(typeof(Pin_Properties))).shield = true;
			pinShield.renderer.enabled = true;
		 }
	}
	
	void Shield2Set ()
	{
		 Transform pin = obj.transform.FindChild ("Bowling Pin");
		 Transform pinShield = obj.transform.FindChild ("Pin_Shield");
		 // Sets both shield flags and switches the shield mesh to shield2Mat; only reached when
		 // neither jump nor shield is set.
		 if (!((Pin_Properties)pin.GetComponent(typeof(Pin_Properties))).jump)
		 if (!((Pin_Properties)pin.GetComponent(typeof(Pin_Properties))).shield)
		 if (Random.value > shield2Percent)
		 {
		 	((Pin_Properties)pin.GetComponent(typeof(Pin_Properties))).shield = true;
			((Pin_Properties)pin.GetComponent(typeof(Pin_Properties))).shield2 = true;
			pinShield.renderer.material = ((Pin_Properties)pin.GetComponent(typeof(Pin_Properties))).shield2Mat;
			pinShield.renderer.enabled = true;
		 }
	}
	
	/// <summary>
	/// Raises the pin to local y 1.75, hides the pin and its shadow, freezes its body and stores a
	/// random dropPos in [-.786, .55] on Pin_Properties. GetMissPin later undoes the parachute flag
	/// and plays the parent's animation.
	/// </summary>
	void ParachuteSet ()
	{
		Transform pin = obj.transform.FindChild ("Bowling Pin");
		if (!((Pin_Properties)pin.GetComponent(typeof(Pin_Properties))).jump)
		if (!((Pin_Properties)pin.GetComponent(typeof(Pin_Properties))).shield)
		if (Random.value > parachutePercent)
		{
			Vector3 pinPos = pin.transform.localPosition;
			pinPos.y = 1.75f;
			pin.transform.localPosition = pinPos;
			pin.renderer.enabled = false;
			Color c = obj.transform.FindChild ("Pin_Shadow").renderer.material.color;
			c.a = 0;
			obj.transform.FindChild ("Pin_Shadow").renderer.material.color = c;
			pin.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			((Pin_Properties)pin.GetComponent(typeof(Pin_Properties))).dropPos = Random.Range (-.786f, .55f);
			((Pin_Properties)pin.GetComponent(typeof(Pin_Properties))).parachute = true;
		}
	}
}
