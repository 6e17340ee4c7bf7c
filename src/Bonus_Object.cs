/*
 * Runs one pickup bonus through its cycle. Once its z position enters the play depth range it can
 * be set to expire after a delay, and when collected ActivateBonus applies its effect by kind:
 * alarm clock, shrinker, circles off, foul arrow, cash, nuke cell or score multiplier. Timed buffs
 * go through BuffSlot, which puts the object in the first free buff slot, holds the effect for
 * animMult*5 seconds and then undoes it. Each of these paths ends in RestockBonus, which parks the
 * object, restores its pose, tag and collider, and repacks the buffs still shown. All instances
 * share one slot occupancy array, where 0 marks a free slot and 1 a taken one.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Bonus_Object : MonoBehaviour {
	public GameObject	slot;
	public int[]		slotArray;
	/// <summary>
	/// Index of the slot this bonus holds while it is a buff. RestockBonus can rewrite it when it
	/// repacks the slots.
	/// </summary>
	public int			freeSlot;
	public Vector3		slotPos;
	public Transform 	bonusObj;
	public Transform	shadowObj;
	public Transform	partEmitter;
	public string		buffAnim;
	public Transform	countdown;
	public float		animMult;
	public int			scoreMult;
	public int			dollarAmt;
	public bool			nukeCell;
	public bool			alarmClock;
	public Texture		clockFlash;
	public bool			clockHit;
	public Transform	clockMinute;
	public Transform	clockHour;
	public bool			animateClock;
	public Texture		normalTex;
	public Texture		galacticTex;
	public GameObject	playList;
	public GameObject	gm;
	public Texture		cubeTex;
	public GameObject	nukeButton;
	/// <summary>
	/// Lets Update schedule an expiry only once per trip into the depth range. RestockBonus sets it
	/// back to true.
	/// </summary>
	public bool			checkZ 			= true;
	public int			minExp;
	/// <summary>
	/// Expiry delay bounds in whole seconds, passed to the int overload of Random.Range, so the
	/// upper bound is exclusive. With the defaults the delay is 0 to 29 seconds.
	/// </summary>
	public int			maxExp			= 30;
	public GameObject	colorZoneObj;
	public bool			colorZone;
	public int			colorZoneElement;
	public GameObject	foulCollider;
	public GameObject	redZnCollider;
	
	
// At Level Start / Get List of Assets
    public void Start() {
		playList 		= GameObject.Find("GUI_Player List");
		gm				= GameObject.Find("Game Manager");
		colorZoneObj	= GameObject.Find("Color Zone");
		
		slot		= GameObject.Find("Buff_Slots");
		nukeButton	= GameObject.Find("GUI_Usable_Nuke Ball");
		foulCollider	= GameObject.FindWithTag("foul_line");
		redZnCollider	= GameObject.Find("Red Zone Collider");
		// Arrays are reference types, so every instance writes to the same occupancy array held by
		// Buff_Slots.
		slotArray = slot.GetComponent<Buff_Slots>().slotArray;
		}
	
// Runs if Object is on Background Plane	
    public void Update() {
		// Expiry is only scheduled for non-cash bonuses that are not waiting to land as a clock,
		// and only while -0.85 < z < 1.2. The parked position z = 3 is outside this range, so a
		// restocked object does not expire until it is moved again.
		if(checkZ==true && animateClock==false && dollarAmt==0) if(transform.position.z > -0.85f) if(transform.position.z < 1.2f) {
	   		checkZ = false;
			Invoke("TimeOut", Random.Range(minExp, maxExp));
			}
		// A clock flagged to animate starts its landing routine once z reaches -0.75. Clearing
		// checkZ keeps Update from also giving it a random expiry.
		if(animateClock==true) if(transform.position.z >= -0.75f) {
			checkZ = false;
			animateClock = false;
			StartCoroutine(AnimateClock());
			}
   		}
	
	
// Remove Rendering from Bonus Object
	public void TimeOut() {
	    // The collider goes off first so the bonus cannot be collected while it blinks. The calls
	    // below blink it three times over 0.5 s and restock it at 0.6 s.
	    collider.enabled = false;
   		FlashOff();
   		Invoke("FlashOn", 0.1f);
   		Invoke("FlashOff", 0.2f);
   		Invoke("FlashOn", 0.3f);
   		Invoke("FlashOff", 0.4f);
   		Invoke("FlashOn", 0.5f);
   		Invoke("RestockBonus", 0.6f);
   		}
	
   	public void FlashOff() {
   		// For the clock, whole objects are deactivated, not only their renderers.
   		if(alarmClock==true) {
	   		bonusObj.gameObject.SetActive(false);
   			shadowObj.gameObject.SetActive(false);
   			}
   		else {
	   		bonusObj.renderer.enabled	= false;
	   		shadowObj.renderer.enabled	= false;
	   		}
		}
	
    public void FlashOn() {
   		if(alarmClock==true) {
   			bonusObj.gameObject.SetActive(true);
   			shadowObj.gameObject.SetActive(true);
   			}
   		else {
			bonusObj.renderer.enabled	= true;
			shadowObj.renderer.enabled	= true;
			}
		}
	   
	// Animate AlarmClock
	public IEnumerator AnimateClock() {
		bonusObj.animation.Play ();
		yield return new WaitForSeconds (0.5f);
		shadowObj.renderer.enabled = true;
				
		// Moves the collider centre down to y = 0.11 once the clock has landed. RestockBonus moves
		// it back to y = 1.
		Vector3 center						= ((BoxCollider)GetComponent (typeof(BoxCollider))).center;
		center.y							= 0.11f;
		((BoxCollider)GetComponent (typeof(BoxCollider))).center = center;

		// The clock expires 20 seconds after it lands unless it has been hit. A hit or a restock
		// cancels the pending TimeOut, so it cannot take the clock once it is back in the pool.
		if(clockHit==false) Invoke("TimeOut", 20);
		}
	
	
	//Apply Bonus to Level
    public IEnumerator ActivateBonus() {
		// Stops a pending expiry (a random one, or a landed clock's) so a collected bonus is not
		// restocked mid-buff.
		CancelInvoke("TimeOut");
		checkZ 	= false;
		transform.collider.enabled = false;
		shadowObj.renderer.enabled	= false;
		if(alarmClock==true) {
			gm.GetComponent<Curr_Level>().MiscSFX(7);
			clockHit = true;
			GameObject speedZone		= GameObject.Find("Speed Zone");
			// Lowering the speed divisor by 4 lasts for the buff. BuffSlot adds the 4 back when
			// the buff ends.
			speedZone.GetComponent<SpeedZone>().spdDiv	= speedZone.GetComponent<SpeedZone>().spdDiv - 4;
			bonusObj.renderer.material.SetTexture("_MainTex", clockFlash);
			yield return new WaitForSeconds(0.1f);
			bonusObj.renderer.material.SetTexture("_MainTex", normalTex);
			StartCoroutine(BuffSlot());
			}
		else if(bonusObj.name=="Shrinker") {
			gm.GetComponent<Curr_Level>().MiscSFX(12);
			bonusObj.renderer.material.SetTexture("_MainTex", clockFlash);
			yield return new WaitForSeconds(0.1f);
			bonusObj.renderer.material.SetTexture("_MainTex", normalTex);
			GameObject ballSetter		= GameObject.FindWithTag("ball_setter");
			GameObject currBall			= GameObject.FindWithTag("curr_ball");
			ballSetter.GetComponent<BallSetter>().shrunken 	= true;
			currBall.GetComponent<ballThrow>().shrunken		= true;
			StartCoroutine(BuffSlot());
			}
		else if(bonusObj.name=="Circles_Off") {
			gm.GetComponent<Curr_Level>().MiscSFX(29);
			bonusObj.renderer.material.SetTexture("_MainTex", clockFlash);
			yield return new WaitForSeconds(0.1f);
			bonusObj.renderer.material.SetTexture("_MainTex", normalTex);
			StartCoroutine(gm.GetComponent<Curr_Level>().CirclesOff());
			StartCoroutine(BuffSlot());
			}
		else if(bonusObj.name=="Foul Arrow") {
			gm.GetComponent<Curr_Level>().MiscSFX(30);
			bonusObj.renderer.material.SetTexture("_MainTex", clockFlash);
			yield return new WaitForSeconds(0.1f);
			bonusObj.renderer.material.SetTexture("_MainTex", normalTex);
			// Speed 1 plays the foul line and red zone moves forward. BuffSlot replays them at
			// speed -1 to move them back.
			foulCollider.animation["Foul Line Move"].speed	= 1;
			redZnCollider.animation["Red Zone Move"].speed	= 1;
			foulCollider.animation.Play();
			redZnCollider.animation.Play();
			StartCoroutine(BuffSlot());
			}
		else {
			// Cash, nuke cell and multiplier bonuses are tested in this order, so an object with
			// both a dollar amount and a score multiplier is only banked.
			bonusObj.renderer.enabled	= false;
			if(dollarAmt>0) {
				gm.GetComponent<Curr_Level>().MiscSFX(9);
				partEmitter.particleEmitter.emit	= true;
				// Waits one particle lifetime before applying the reward. The emitter is turned
				// off after a second such wait, in BuffEmitter.
				yield return new WaitForSeconds(partEmitter.particleEmitter.minEnergy);
				AddBank();
				}
			else if(nukeCell==true) {
				gm.GetComponent<Curr_Level>().MiscSFX(21);
				partEmitter.particleEmitter.emit	= true;
				yield return new WaitForSeconds(partEmitter.particleEmitter.minEnergy);
				AddNukeCell();
				}
			else if(scoreMult>0) { 
				gm.GetComponent<Curr_Level>().MiscSFX(10);
				partEmitter.particleEmitter.emit	= true;
				yield return new WaitForSeconds(partEmitter.particleEmitter.minEnergy);
				StartCoroutine(BuffSlot());
				}
			}
		}
	
	// Buff Slot Animations / Start case with different Animations for different Bonus
	public IEnumerator BuffSlot() {
		if(scoreMult>0) {
			bonusObj.animation.Rewind();
			bonusObj.animation.Sample();
			bonusObj.animation.Stop();
			bonusObj.localRotation		= Quaternion.identity;
			bonusObj.localPosition		= new Vector3(0, 0.05f, 0);
		}
		else if(alarmClock==true) {
			bonusObj.animation.Stop();
			bonusObj.localPosition		= new Vector3(0, 0, 0);
			Vector3 eulerX				= bonusObj.localEulerAngles;
			eulerX.x					= -90;
			bonusObj.localEulerAngles	= eulerX;
			Vector3 eulerY				= bonusObj.localEulerAngles;
			eulerY.y					= 25;
			bonusObj.localEulerAngles	= eulerY;
			Vector3 eulerZ				= bonusObj.localEulerAngles;
			eulerZ.z					= 0;
			bonusObj.localEulerAngles	= eulerZ;
			}
		else if(bonusObj.name =="Shrinker" || bonusObj.name=="Circles_Off" || bonusObj.name=="Foul Arrow")
			bonusObj.localRotation		= Quaternion.identity;

		transform.parent				= null;
		// Takes the lowest free slot by searching the shared array for the first 0. Setting it to
		// 1 reserves it for other bonuses.
		freeSlot						= System.Array.IndexOf(slotArray, 0);
		slotArray[freeSlot]				= 1;
		slotPos							= slot.GetComponent<Buff_Slots>().slotPosArray[freeSlot];
		transform.position				= slotPos;
		// The buff_bonus tag is how RestockBonus finds the buffs still on display when it repacks
		// the slots.
		transform.tag		= "buff_bonus";
		bonusObj.renderer.material.SetTexture("_Cube", cubeTex);
		bonusObj.renderer.enabled	= true;		
		StartCoroutine(BuffEmitter());
		// Speed works out to 1/animMult. For example, animMult 2 gives speed 0.5, so a larger
		// animMult slows the countdown in step with the longer wait below.
		countdown.animation["Buff_countdown"].speed	= animMult / (animMult * animMult);
		countdown.animation.Play();
		GameObject currBall			= GameObject.FindWithTag("curr_ball");
		// Adds this bonus's multiplier to the ball's total. Kinds with scoreMult 0 add nothing.
		// The ball reference is kept so the same object loses the amount again after the wait.
		currBall.GetComponent<ballThrow>().bonusMult	= currBall.GetComponent<ballThrow>().bonusMult + scoreMult;

		// The buff lasts animMult*5 seconds. For example, animMult 2 gives 10 seconds.
		yield return new WaitForSeconds(animMult * 5);
		currBall.GetComponent<ballThrow>().bonusMult	= currBall.GetComponent<ballThrow>().bonusMult - scoreMult;

		if(alarmClock==true) {
			GameObject speedZone		= GameObject.Find("Speed Zone");
			speedZone.GetComponent<SpeedZone>().spdDiv	= speedZone.GetComponent<SpeedZone>().spdDiv + 4;
			}
		if(bonusObj.name =="Shrinker") {
			GameObject ballSetter		= GameObject.FindWithTag("ball_setter");
			ballSetter.GetComponent<BallSetter>().shrunken 	= false;
			currBall.GetComponent<ballThrow>().shrunken		= false;
			}
		if(bonusObj.name =="Circles_Off") gm.GetComponent<Curr_Level>().CirclesOn();
		if(bonusObj.name =="Foul Arrow") {
			gm.GetComponent<Curr_Level>().BonusTxt(false);
			foulCollider.animation["Foul Line Move"].speed	= -1;
			redZnCollider.animation["Red Zone Move"].speed	= -1;
			// Starting at the clip's end with speed -1 plays the move backwards to its start.
			foulCollider.animation["Foul Line Move"].time	= foulCollider.animation["Foul Line Move"].length;
			redZnCollider.animation["Red Zone Move"].time	= redZnCollider.animation["Red Zone Move"].length;
			foulCollider.animation.Play();
			redZnCollider.animation.Play();
			}

		// Reads the field at this point, not its value from before the wait, so a slot changed by
		// a repack in the meantime is the one freed.
		slotArray[freeSlot]				= 0;
		RestockBonus();
		}
	
	
	// Stop Emitting Particles for Buff Slot
	public IEnumerator BuffEmitter() {
		if(partEmitter!=null) {
   			// Stops emission one particle lifetime after this coroutine starts.
   			yield return new WaitForSeconds(partEmitter.particleEmitter.minEnergy);
   			partEmitter.particleEmitter.emit	= false;
   			}
		}
	
	
	// If Dollar, Add to Balance
	public void AddBank() {
		StartCoroutine(BuffEmitter());
		// Adds the cash to whichever player is current at collection time, then refreshes the bank
		// display.
		playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>().currBank = 
									playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>().currBank + dollarAmt;
		gm.GetComponent<Curr_Level>().BankUpdate();
		RestockBonus();
		}
	
	
	// If Nuke, Add to a Free Usable Button Slot
	public void AddNukeCell() {
		Usable_button usable		= nukeButton.GetComponent<Usable_button>();
		StartCoroutine(BuffEmitter());
		// Fills the first empty of three cell slots. The button texture, entry 12, 13 or 14,
		// follows how many cells are stored. With all three full, nothing is added, but the bonus
		// is still restocked.
		if(usable.cellSlot1==false) {
			usable.cellSlot1		= true;
			nukeButton.renderer.material.SetTexture("_MainTex", gm.GetComponent<Curr_Level>().shopItemTex[12]);
			}
		else if(usable.cellSlot2==false) {
			usable.cellSlot2		= true;
			nukeButton.renderer.material.SetTexture("_MainTex", gm.GetComponent<Curr_Level>().shopItemTex[13]);
			}		
		else if(usable.cellSlot3==false) {
			usable.cellSlot3		= true;
			nukeButton.renderer.material.SetTexture("_MainTex", gm.GetComponent<Curr_Level>().shopItemTex[14]);
			}
		RestockBonus();
		}

	
	// Reset Bonus Object for random spawn
	public void RestockBonus() {
		// Cancels any pending expiry so it cannot restock this object a second time after it has
		// been reused.
		CancelInvoke("TimeOut");
		transform.parent			= null;
		// Parks the object at z = 3, outside the depth range that Update watches.
		transform.position			= new Vector3(0, -2, 3);
		checkZ						= true;
				
		if(bonusObj.name=="Shrinker" || bonusObj.name=="Circles_Off") {
			Vector3 euler			= bonusObj.localEulerAngles;
			euler.x					= -25;
			bonusObj.localEulerAngles	= euler;
		}
		if(bonusObj.name=="Foul Arrow") {
			Vector3 euler			= bonusObj.localEulerAngles;
			euler.x					= -90;
			bonusObj.localEulerAngles	= euler;
		}
		bonusObj.renderer.enabled	= true;	
		shadowObj.renderer.enabled	= true;
		if(colorZone==true) {
			colorZone				= false;
			// Releases this bonus's entry in the color zone list so that element can be reused.
			colorZoneObj.GetComponent<ColorZone>().colorArray[colorZoneElement]	= null;
			}

		// ReTag runs before the tag search below, so this object has left buff_bonus and is not
		// counted among the buffs to repack.
		ReTag();
		transform.collider.enabled = true;
		 
		if(alarmClock==true) {
			clockHit				= false;
			Vector3 pos				= bonusObj.localPosition;
			pos.y					= 1.5f;
			bonusObj.localPosition	= pos;
			bonusObj.localRotation		= Quaternion.identity;
			Vector3 center			= ((BoxCollider)GetComponent(typeof(BoxCollider))).center;
			// Restores the clock's collider centre and its raised model height for its next drop.
			center.y				= 1;
			((BoxCollider)GetComponent(typeof(BoxCollider))).center	= center;
			}

		// Repack the Buffs Still in the Buff Slots
		if(dollarAmt < 1 || !nukeCell || !alarmClock) {
	   		GameObject[] buffs;
	   		buffs 		= GameObject.FindGameObjectsWithTag("buff_bonus");
	    	// Clears the first buffs.Length + 1 entries, capped at the array length, before the
	    	// remaining buffs are laid out again.
	    	for(int t=0; t<=buffs.Length && t<slotArray.Length; t++) {
	       		slotArray[t] = 0;
	       		}
       		
	    	for(int i=0; i<buffs.Length; i++) {
		    	// Entries 0 to i-1 are already set to 1 and entry i was cleared, so the search
		    	// returns i. The remaining buffs fill slots 0 to n-1 in the order the tag search
		    	// returns them.
		    	buffs[i].GetComponent<Bonus_Object>().freeSlot	= System.Array.IndexOf(slotArray, 0);
	    		slotArray[i]		= 1;
		    	buffs[i].GetComponent<Bonus_Object>().slotPos	= slot.GetComponent<Buff_Slots>().slotPosArray[buffs[i].GetComponent<Bonus_Object>().freeSlot];
		    	buffs[i].transform.position				= buffs[i].GetComponent<Bonus_Object>().slotPos;
		    	}
			}
		}
	
	// Change Bonus Queue Tag for Emitter
    public void ReTag() {
		// Maps each clone name to its queue tag. Names not listed keep their current tag.
		if(transform.name=="Alarm Clock_parent(Clone)") transform.tag = "alarm_clock";
		if(transform.name=="2x_bonus(Clone)") transform.tag = "queue_2x";
		if(transform.name=="3x_bonus(Clone)") transform.tag = "queue_3x";
		if(transform.name=="4x_bonus(Clone)") transform.tag = "queue_4x";
		if(transform.name=="Dollar_bonus(Clone)") transform.tag = "queue_dollar";
		if(transform.name=="Coin_bonus(Clone)") transform.tag = "queue_coin";
		if(transform.name=="Gem_bonus(Clone)") transform.tag = "queue_gem";
		if(transform.name=="Nuke Cell(Clone)") transform.tag = "queue_cell";
		if(transform.name=="Ball_Shrinker(Clone)") transform.tag = "shrinker";
		if(transform.name=="Circles_Off_parent(Clone)") transform.tag = "circles_off";
		if(transform.name=="Foul_Arrow_parent(Clone)") transform.tag = "foul_arrow";
		}

}
