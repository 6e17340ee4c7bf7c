/*
 * Drives one bowling ball from the click that throws it to the end of its turn. Start caches scene
 * objects by name or tag. Update filters clicks, and BallThrow launches the ball toward the
 * clicked floor point after ColorCheck frees the pins of its flavor. OnCollisionEnter or
 * OnTriggerEnter then handles the outcome: score, streak charges, miss counts, special-ball
 * effects and the fade-out. They share the fading flag, so only the first qualifying contact runs
 * that work. pinTotal, extraPins and fadeCount are read and reset here but are never increased in
 * this class.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]

public class ballThrow : MonoBehaviour {
	/// <summary>
	/// The thrown body. BallThrow pushes it, FadeOut fades its material alpha, and OnCollisionEnter
	/// moves it to y = -2 after the fade.
	/// </summary>
	public Rigidbody ball;
	/// <summary>
	/// Speed given to the ball along the aim direction; the direction is normalized, so this value
	/// is the launch speed itself.
	/// </summary>
	public float force; 
	
	/// <summary>
	/// Pin color this ball can knock; values below 8 count as plain balls in the miss, laser and
	/// streak checks, 8 is given to streak balls, and the special effects key off the values tested
	/// in OnCollisionEnter.
	/// </summary>
	public int flavor;
	/// <summary>
	/// Written on the next-ball object when a streak starts, together with nextMat.
	/// </summary>
	public int nextFlavor;
	
	public Material nextMat;
	
	/// <summary>
	/// Starts true so Update ignores clicks until another component clears it; BallThrow sets it
	/// back after a throw, so each ball launches once.
	/// </summary>
	public bool clicked = true; 
	/// <summary>
	/// Set by the first pin, block, meteorite or gutter contact; every later contact of this ball
	/// then skips the scoring and fade logic.
	/// </summary>
	public bool fading;
	/// <summary>
	/// OnCollisionEnter waits for this to reach zero before scoring; nothing in this class changes
	/// it.
	/// </summary>
	public int fadeCount;
	
	/// <summary>
	/// Pins credited to this ball, read when scoring and then reset to 0; extraPins is subtracted
	/// from the lane total only.
	/// </summary>
	public int pinTotal;
	public int extraPins;
	/// <summary>
	/// Throws made with this component, compared against objLimit on ball-limited lanes.
	/// </summary>
	public int ballTotal;
	public int strikesTotal;
	public int missTotal;
	public int specialTotal;
	
	/// <summary>
	/// Score multiplier used only when positive; 0 means plain scoring, not a zero score.
	/// </summary>
	public int bonusMult;
	
	public GameObject gm;
	public GameObject playList;
	public GameObject lnRules;
	public GameObject scr;
	
	/// <summary>
	/// Item queued to fire on the next throw; BallThrow activates it once and clears it.
	/// </summary>
	public Transform usableItem;
	
	public GameObject spdZone;
	public GameObject colorZone;
	
	/// <summary>
	/// Streak meter value and also the index into streakTex; reaching 8 starts a streak.
	/// </summary>
	public int charges;
	public bool streak;
	public bool colorChosen;
	public GameObject clickPlane;
	public Material streakMat;
	
	public GameObject streakProgress;
	/// <summary>
	/// One meter texture per charge level, indexed by charges.
	/// </summary>
	public Texture[] streakTex = new Texture[10];
	
	/// <summary>
	/// When set, misses cost no charges and are not counted in missTotal, and throws count toward
	/// specialTotal on bonus type 6 lanes.
	/// </summary>
	public bool special;
	public GameObject paintCollider;
	public GameObject splat;
	public GameObject powerCollider;
	public GameObject fader;
	public GameObject cam;
	
	public GameObject nukeCloud;	
	public GameObject mushroomA;
	public GameObject mushroomB;
	public GameObject mushroomC;
	
	public bool shrunken;
	
	/// <summary>
	/// Screen position at throw time, used later to place the small score text.
	/// </summary>
	public float mouseX;
	public float mouseY;
	public GameObject scoreTxtsm1;
	public GameObject scoreTxtsmShad1;
	public GameObject scoreTxtsm2;
	public GameObject scoreTxtsmShad2;
	public Font scoreFnt1;
	public Font scoreFnt2;
	public Font scoreFnt3;
	public Material scoreMat1;
	public Material scoreMat2;
	public Material scoreMat3;
	
	public GameObject pinSetter;
	/// <summary>
	/// Ball position at its first hit, read by MissPinCheck to choose between a miss pin and a
	/// gutter result.
	/// </summary>
	public float ballHitX;
	public float ballHitZ;
	
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//// Start /////////////////////////////////////////////////////////////////////////////////////////////
	
	public void Start () { 
		// Every lookup below matches an exact scene name or tag; GameObject.Find returns null when
		// nothing matches, and later uses would then throw.
		bonusMult = 0;
		clicked = true;
		gm = GameObject.Find("Game Manager");
		playList = GameObject.Find("GUI_Player List");
		lnRules = GameObject.Find("Ln_Rules");
		scr = GameObject.Find("GUI Text_Score");
		spdZone = GameObject.FindWithTag("speedZone");
		colorZone = GameObject.Find("Color Zone");
		pinSetter = GameObject.Find("PinSetter");
		clickPlane = GameObject.Find("Ball Click Plane");
		streakProgress = GameObject.Find("GUI_Streak_progress");
		// Shows the meter image for whatever charges value this ball was set up with.
		streakProgress.renderer.material.SetTexture("_MainTex", streakTex[charges]);
		paintCollider = GameObject.Find("Paint Ball collider");
		splat = GameObject.Find("GUI_Splat");
		powerCollider = GameObject.Find("Power Ball collider");
		fader = GameObject.Find("GUI_Full Screen_color fader");
		cam = GameObject.Find("Main Camera");
		
		nukeCloud = GameObject.Find("Nuke_Mushroom cloud");	
		mushroomA = GameObject.Find("Mushroom Cloud a");
		mushroomB = GameObject.Find("Mushroom Cloud b");
		mushroomC = GameObject.Find("Mushroom Cloud c");
		
		scoreTxtsm1 = GameObject.Find("GUI Text_Score_Small 1");	
		scoreTxtsmShad1 = GameObject.Find("GUI Text_Score_Small_shadow 1");	
		scoreTxtsm2 = GameObject.Find("GUI Text_Score_Small 2");	
		scoreTxtsmShad2 = GameObject.Find("GUI Text_Score_Small_shadow 2");	
	}
	
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//// Update /////////////////////////////////////////////////////////////////////////////////////////////
	
	public void Update () { 
		
		// Only a fresh left-button press counts, and only while time is running and the level has
		// started.
		if (Input.GetMouseButtonDown(0) && Time.timeScale > 0 && gm.GetComponent<Curr_Level>().started == true) { 
			
			// A plain ball throws at once if it has not been thrown yet.
			if (!streak && !clicked) { 
				BallThrow(); 
			}
		
			else if (streak == true && !clicked) {
				GameObject nextBall = GameObject.FindWithTag("next_ball");
		
				// During a streak, the click is ignored until the next-ball object's height is at
				// or below this value; the player must click again later.
				if (nextBall.transform.position.y <= 0.1095226f) {
					BallThrow(); 
				}
			}
		}
	}
	
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//// BallThrow /////////////////////////////////////////////////////////////////////////////////////////////
	
	public void BallThrow () {
	
	
		// Stored for the score popup, which OnCollisionEnter places at these coordinates for
		// scores of up to 9 pins.
		mouseX = Input.mousePosition.x;
		mouseY = Input.mousePosition.y;
		
		GameObject nextBall = GameObject.FindWithTag("next_ball");
	  
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		GameObject shadow;
		
		// Nothing happens unless the first thing under the cursor is tagged throw_click; clicked
		// stays false, so another click can retry.
		if (Physics.Raycast(ray, out hit) && hit.transform.tag == "throw_click") {
			if (!shrunken) { gm.GetComponent<Curr_Level>().BallThrowSFX(); }
			else { gm.GetComponent<Curr_Level>().ShrinkThrowSFX(); }
			
			// Tutorial progress in mode 0 at level progress 1. The first throw sets practice1 and
			// the second sets practice2. The practice2 test comes first, so a single throw cannot
			// set both flags.
			if (gm.GetComponent<Curr_Level>().gameMode == 0 && playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>().levelProgress == 1) {
				GameObject tipScript = GameObject.Find("Ln1_Tips");
				
				if (tipScript.GetComponent<Ln1_Tips>().practice1 == true && tipScript.GetComponent<Ln1_Tips>().practice2 == false) { 
					tipScript.GetComponent<Ln1_Tips>().practice2 = true; 
				}
				if (tipScript.GetComponent<Ln1_Tips>().practice1 == false) { 
					tipScript.GetComponent<Ln1_Tips>().practice1 = true; 
				}
			}
			
			// A queued item fires once here and is cleared, so it does not repeat on the next
			// throw.
			gm.GetComponent<Curr_Level>().UsableItemsOff();
			if (usableItem != null) { 
				StartCoroutine(usableItem.GetComponent<Usable_button>().ActivateItem());
				usableItem = null;
			}
			
			// The target is flattened to y = 0 before taking the direction. Example: ball at (0,
			// 0.1, -2) and hit at (0.3, 0.5, 2) give target (0.3, 0, 2) and direction (0.3, -0.1,
			// 4), which is then normalized.
			Vector3 hitPoint = hit.point;
			hitPoint.y = 0;
			hit.point = hitPoint;
			Vector3 dir = hit.point - ball.position;
			
			// Shows the ball and restores its shadow's alpha to 1.
			ball.renderer.enabled = true;
			shadow = GameObject.Find("Curr Ball Shadow");
			Color shadowColor = shadow.renderer.material.color;
			shadowColor.a = 1;
			shadow.renderer.material.color = shadowColor;
			
			// The body must be non-kinematic before AddForce, or the force would not move it.
			ball.rigidbody.isKinematic = false;
			
			// Runs before the launch, so matching pins are already dynamic and all other pins are
			// kinematic when the ball arrives.
			ColorCheck();
			
			// VelocityChange ignores mass, so every ball leaves at the same speed for the same
			// force.
			ball.rigidbody.AddForce(dir.normalized *force, ForceMode.VelocityChange); 
			
			ballTotal++;
			
			// On time-limited lanes (type 1), the first throw records the start time once.
			if (lnRules.GetComponent<Lane_Rules>().objLimitType == 1 && gm.GetComponent<Stopwatch>().timeStarted == false) { 
				gm.GetComponent<Stopwatch>().laneStartTime = (int)Time.time;
				gm.GetComponent<Stopwatch>().timeStarted = true;
			}

			// On ball-limited lanes (type 2), the GUI shows balls left. Example: limit 10 after
			// the 3rd throw shows 7.
			if (lnRules.GetComponent<Lane_Rules>().objLimitType == 2) { 
				if (gm.GetComponent<Stopwatch>().ballStarted == false) { gm.GetComponent<Stopwatch>().ballStarted = true; }
				gm.GetComponent<Stopwatch>().guiNumber = lnRules.GetComponent<Lane_Rules>().objLimit - ballTotal;
			} 
			
			// Counts special throws for the GUI on bonus type 6 lanes only.
			if (special == true && lnRules.GetComponent<Lane_Rules>().bonusType == 6) { // lane type special
				if (gm.GetComponent<Stopwatch>().specialStarted == false) { gm.GetComponent<Stopwatch>().specialStarted = true; }
				specialTotal++;
				gm.GetComponent<Stopwatch>().guiNumber = specialTotal;
			}
			
			// Locks this ball against further throws and hides the next-ball preview and its
			// projector shadow.
			clicked = true;
			nextBall.renderer.enabled = false;
			GameObject nextShadow;
			nextShadow = GameObject.Find("Next Ball Shadow");
			nextShadow.GetComponent<Projector>().enabled = false;
 		}
	}
	
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//// BallCollision /////////////////////////////////////////////////////////////////////////////////////////////
	
	public IEnumerator OnCollisionEnter (Collision col) {

		// Looked up on every contact because the miss and limit steps below call into it.
		GameObject ballSetter = GameObject.FindWithTag("ball_setter");

		// The parent null check runs first because the next condition reads parent.tag. Block and
		// meteorite hits must also have a parent to pass.
		if (col.transform.parent != null) {
			if (col.transform.parent.tag == "active_pin" || col.transform.tag == "block" || col.transform.tag == "meteorite") {
				
				// The first qualifying contact claims the ball's turn. Contacts during the fade
				// return here without doing anything.
				if (fading == false) {
					fading = true;
					
					// Snapshot of the contact point, taken before the fade moves the ball.
					ballHitX = transform.position.x;
					ballHitZ = transform.position.z;
					
					if (col.transform.tag == "block") { gm.GetComponent<Curr_Level>().MiscSFX(17); } 
					
					if (col.transform.tag == "meteorite") { gm.GetComponent<Curr_Level>().MiscSFX(24); } 
					
					// Effects start without being awaited, so they run during the fade.
					if (streak == true) { StartCoroutine(Streak()); }
					
					if (flavor == 9 || flavor == 14) { // lead ball
						gm.GetComponent<Curr_Level>().MiscSFX(13);
						StartCoroutine(LeadBall());
					}
					
					if (flavor == 10 || flavor == 15) { // ice
						gm.GetComponent<Curr_Level>().MiscSFX(14);
						StartCoroutine(IceBall());
					} 
					
					if (flavor == 11 || flavor == 16) { // paint
						gm.GetComponent<Curr_Level>().MiscSFX(19);
						StartCoroutine(PaintBall()); 
					}
					
					if (flavor == 12 || flavor == 17) { // power
						gm.GetComponent<Curr_Level>().MiscSFX(20);
						StartCoroutine(PowerBall());
					}
					
					if (flavor == 13) { // nuke
						gm.GetComponent<Curr_Level>().MiscSFX(22);
						StartCoroutine(NukeBall());
					}
					
					// The ball is only moved below the lane once its fade has finished.
					yield return StartCoroutine(FadeOut());
					
					Vector3 ballPos = ball.transform.position;
					ballPos.y = -2;
					ball.transform.position = ballPos;
					
					// A miss check runs only when no pins were credited, on a non-puzzle lane, for
					// a plain ball that is not streaking.
					if (pinTotal == 0 && lnRules.GetComponent<Lane_Rules>().puzzle == false && flavor < 8 && streak == false) {			
						// A pin counts as a miss only if it is unshielded, of another flavor, and
						// the player is not at level progress 1.
						if (col.transform.parent.tag == "active_pin" && col.transform.GetComponent<Pin_Properties>().shield == false && col.transform.GetComponent<Pin_Properties>().flavor != flavor && playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>().levelProgress != 1) {
							yield return StartCoroutine(MissPinCheck(col.transform));
						}
						
						if (col.transform.tag == "block") {
							yield return StartCoroutine(MissPinCheck(col.transform));
						}
						
						// Glowing meteorites are excluded from the miss check.
						if (col.transform.tag == "meteorite" && col.transform.GetComponent<Meteor>().glowing == false) {
							yield return StartCoroutine(MissPinCheck(col.transform));
						}
					}
						
					// Waits frame by frame for other components to bring fadeCount down to zero.
					while (fadeCount > 0) { yield return null; }
						
					// tally = pinTotal² × 10, times bonusMult when positive. Examples: 4 pins give
					// 160, 4 pins with bonusMult 3 give 480, and 10 pins give 1000.
					if (pinTotal > 0) {
						int tally = 0;
				
						if (bonusMult > 0) { tally = pinTotal * pinTotal * bonusMult * 10; }
						else { tally = pinTotal * pinTotal * 10; }
						
						GameObject txtChoice = null;
						GameObject txtShadChoice = null;
						Font fontChoice = null;
						Material fontMatChoice = null;
						int xPos = 0;
						int yPos = 0;
						string animChoice = null;
						string animShadChoice = null;
						
						// More than 9 pins uses the third font at fixed offset (400, 205). 6 to 9
						// pins uses the second font at the click point. Up to 5 pins uses the
						// first font at the click point.
						if (pinTotal > 9) {
							fontChoice = scoreFnt3;
							fontMatChoice = scoreMat3;
							xPos = 400;
							yPos = 205;
							animChoice = "Score3";
							animShadChoice = "ScoreShad3";
						}
						
						else if (pinTotal > 5) {
							fontChoice = scoreFnt2;
							fontMatChoice = scoreMat2;
							xPos = (int)mouseX;
							yPos = (int)mouseY;
							animChoice = "Score2";
							animShadChoice = "ScoreShad2";
						}
						
						else if (pinTotal < 6) {
							fontChoice = scoreFnt1;
							fontMatChoice = scoreMat1;
							xPos = (int)mouseX;
							yPos = (int)mouseY;
							animChoice = "Score1";
							animShadChoice = "ScoreShad1";
						}
						
						// Slot 1 is used unless its text is still active; otherwise slot 2. This
						// lets two popups show at once.
						if (scoreTxtsm1.GetComponent<Text_Color_update>().txtActive == false) { 
							txtChoice = scoreTxtsm1;
							txtShadChoice = scoreTxtsmShad1;
						}
					 			
						else {
							txtChoice = scoreTxtsm2;
							txtShadChoice = scoreTxtsmShad2;
						}
						
						txtChoice.guiText.font = fontChoice;
						txtShadChoice.guiText.font = fontChoice;
						txtChoice.guiText.material = fontMatChoice;
						txtShadChoice.guiText.material = fontMatChoice;
						txtChoice.guiText.text = tally.ToString();
						txtShadChoice.guiText.text = tally.ToString();
						
						Vector2 txtOffset = txtChoice.guiText.pixelOffset;
						txtOffset.x = xPos;
						txtChoice.guiText.pixelOffset = txtOffset;
						txtOffset = txtChoice.guiText.pixelOffset;
						txtOffset.y = yPos;
						txtChoice.guiText.pixelOffset = txtOffset;
						
						// The shadow sits 1 pixel right and 1 pixel down from the main text.
						Vector2 shadOffset = txtShadChoice.guiText.pixelOffset;
						shadOffset.x = xPos + 1;
						txtShadChoice.guiText.pixelOffset = shadOffset;
						shadOffset = txtShadChoice.guiText.pixelOffset;
						shadOffset.y = yPos - 1;
						txtShadChoice.guiText.pixelOffset = shadOffset;
						
						txtChoice.animation.Play(animChoice);
						txtShadChoice.animation.Play(animShadChoice);
						
						// Adds the tally to the current player's score and refreshes the score
						// display.
						playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>().currScore = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>().currScore + tally;
						
						scr.GetComponent<Score>().UpdateScore();
						
						// Charge rules, applied only outside a streak. 1–2 pins lose one charge,
						// floored at streakMod and only if charges > 0 and the ball is not
						// special. 3–5 pins gain one, 6 or more gain two. Example: from 5, hits of
						// 6 then 3 pins give 7 and then 8, which starts a streak.
						if (lnRules.GetComponent<Lane_Rules>().streakLane == true) {
							if (pinTotal < 3 && streak == false && charges > 0 && special == false) {
								charges--;
								if (charges < ballSetter.GetComponent<BallSetter>().streakMod) { charges = ballSetter.GetComponent<BallSetter>().streakMod; }
								streakProgress.renderer.material.SetTexture("_MainTex", streakTex[charges]);
							}
							
							if (pinTotal > 2 && pinTotal < 6 && streak == false) {
								charges++;
								streakProgress.renderer.material.SetTexture("_MainTex", streakTex[charges]);
							}
							
							if (pinTotal > 5 && streak == false) {
								charges = charges + 2;
								streakProgress.renderer.material.SetTexture("_MainTex", streakTex[charges]);
							}
							
							// Starts a streak: the next ball gets the streak material and flavor
							// 8, the three ball-choice colliders are enabled, and the click plane
							// is deactivated.
							if (charges >= 8 && streak == false) {
								gm.GetComponent<Curr_Level>().MiscSFX(5);
								
								GameObject nextBall;
								nextBall = GameObject.FindWithTag("next_ball");
								
								StartCoroutine(gm.GetComponent<Curr_Level>().StreakBallAnim());
								streak = true;
								gm.GetComponent<Curr_Level>().SideBtnsOff();
								gm.GetComponent<Curr_Level>().ballRight.collider.enabled = true;
								gm.GetComponent<Curr_Level>().ballCenter.collider.enabled = true;
								gm.GetComponent<Curr_Level>().ballLeft.collider.enabled = true;
								nextBall.GetComponent<ballThrow>().nextMat = streakMat;
								nextBall.GetComponent<ballThrow>().nextFlavor = 8;
								clickPlane.SetActive(false);
							}
							
							else if (charges >= 8 && streak == true) {
								streak = false;
								charges = ballSetter.GetComponent<BallSetter>().streakMod;
								colorChosen = false;
								streakProgress.renderer.material.SetTexture("_MainTex", streakTex[charges]);
								clickPlane.SetActive(true);
							}
						}
						
						// Adds this ball's pins to the lane total, minus extraPins, then clears
						// extraPins.
						gm.GetComponent<Curr_Level>().laneTotal = gm.GetComponent<Curr_Level>().laneTotal + (pinTotal - extraPins);
						extraPins = 0;
						
						// 10 or more pins counts a strike. The strike animation plays only if an
						// active pin is still left.
						if (pinTotal > 9) {
							strikesTotal++;
							
							if (lnRules.GetComponent<Lane_Rules>().bonusType == 0) {
								if (gm.GetComponent<Curr_Level>().gameMode == 0 && gm.GetComponent<Stopwatch>().strikeStarted == false) { gm.GetComponent<Stopwatch>().strikeStarted = true; }
								gm.GetComponent<Stopwatch>().guiNumber = strikesTotal;
							}
							
							GameObject pinCheck = GameObject.FindWithTag("active_pin");
							if (pinCheck != null) {
								StartCoroutine(gm.GetComponent<Curr_Level>().StrikeAnim());
							}
						}
						
						// Clears the count so the next ball starts at zero.
						pinTotal = 0;
					}
					
					else {
						// No pins scored: lose one charge unless streaking or special, never
						// dropping below streakMod.
						if (streak == false && charges > 0 && special == false) {
							charges--;		
							if (charges < ballSetter.GetComponent<BallSetter>().streakMod) { charges = ballSetter.GetComponent<BallSetter>().streakMod; }
							streakProgress.renderer.material.SetTexture("_MainTex", streakTex[charges]);
						}
						
						if (special == false) {
							missTotal++;
							
							if (lnRules.GetComponent<Lane_Rules>().bonusType == 4) { // lane type miss-a-thon
								
								if (gm.GetComponent<Stopwatch>().missStarted == false) { gm.GetComponent<Stopwatch>().missStarted = true; }
								gm.GetComponent<Stopwatch>().guiNumber = missTotal;
							}
						}
					}
					
					// End of turn: ball-limited lanes go through BallLimit, all others rotate
					// straight to the next ball.
					if (lnRules.GetComponent<Lane_Rules>().objLimitType == 2) { StartCoroutine(BallLimit()); }
					else { ballSetter.GetComponent<BallSetter>().BallRotation();}
				}
			}
		}
	}
	
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//// MissPinCheck /////////////////////////////////////////////////////////////////////////////////////////////
	
	public IEnumerator MissPinCheck(Transform col) { // called from OnCollisionEnter by misses
		// Contacts inside the x band ask the pin setter for a miss pin, but only when z is in its
		// band and the mode allows. Mode 0 skips progress 30 and 60, mode 1 skips normTournProg
		// 30, mode 2 skips advTournProg 60, and higher modes always qualify. Contacts outside the
		// x band play the gutter animation, and the caller waits 2.8 s for it.
		Player currPlayer = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		
		if (ballHitX > -0.612f && ballHitX < 0.612f) {
			if (ballHitZ > -0.74f && ballHitZ < 1.15f && gm.GetComponent<Curr_Level>().gameMode == 0 && currPlayer.levelProgress != 30 && currPlayer.levelProgress != 60) {
				// Passes the parent's position, which is why the caller requires a non-null
				// parent.
				pinSetter.GetComponent<PinSetter>().GetMissPin(flavor, ballHitX, ballHitZ, col.parent.position.x, col.parent.position.z);
			} 
			
			if (ballHitZ > -0.74f && ballHitZ < 1.15f && gm.GetComponent<Curr_Level>().gameMode == 1 
			 && currPlayer.normTournProg != 30) {
				pinSetter.GetComponent<PinSetter>().GetMissPin(flavor, ballHitX, ballHitZ, col.parent.position.x, col.parent.position.z);
			} 
			
			if (ballHitZ > -0.74f && ballHitZ < 1.15f && gm.GetComponent<Curr_Level>().gameMode == 2 
			 && currPlayer.advTournProg != 60) {
				pinSetter.GetComponent<PinSetter>().GetMissPin(flavor, ballHitX, ballHitZ, col.parent.position.x, col.parent.position.z);
			} 
			
			if (ballHitZ > -0.74f && ballHitZ < 1.15f && gm.GetComponent<Curr_Level>().gameMode > 2) {
				pinSetter.GetComponent<PinSetter>().GetMissPin(flavor, ballHitX, ballHitZ, col.parent.position.x, col.parent.position.z);
			}
		}
		
		else {
			StartCoroutine(gm.GetComponent<Curr_Level>().GutterBallAnim());
			yield return new WaitForSeconds(2.8f); 
		}
	}
	
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//// Limits /////////////////////////////////////////////////////////////////////////////////////////////
	
	public IEnumerator BallLimit () {
		// Example with limit 10: ballTotal up to 7 just rotates, 8 rotates and sets stopReturn,
		// and 9 rotates. At 10 it waits one frame, then calls Defeat with type 3 if any active pin
		// remains. Above 10 it does nothing.
		GameObject ballSetter = GameObject.FindWithTag("ball_setter");
		
		if (ballTotal < lnRules.GetComponent<Lane_Rules>().objLimit - 2) {
			ballSetter.GetComponent<BallSetter>().BallRotation(); 
		}
		
		if (ballTotal == lnRules.GetComponent<Lane_Rules>().objLimit - 2) {
			ballSetter.GetComponent<BallSetter>().BallRotation();
			ballSetter.GetComponent<BallSetter>().stopReturn = true;
		}
		
		if (ballTotal == lnRules.GetComponent<Lane_Rules>().objLimit - 1) { 
			ballSetter.GetComponent<BallSetter>().BallRotation();
		}
		
		if (ballTotal == lnRules.GetComponent<Lane_Rules>().objLimit) {
			yield return null;
			
			GameObject pinCheck = GameObject.FindWithTag("active_pin");
			if (pinCheck != null) {
				gm.GetComponent<Curr_Level>().defeatType = 3;
				gm.GetComponent<Curr_Level>().Defeat();
			}
		}
	}
	
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//// BallTrigger /////////////////////////////////////////////////////////////////////////////////////////////
	
	public IEnumerator OnTriggerEnter (Collider col) {

		// Needed by the laser and gutter branches below.
		GameObject ballSetter = GameObject.FindWithTag("ball_setter");

		// Bonus objects activate on any touch, even while the ball is fading.
		if (col.transform.tag == "active_bonus") {
			StartCoroutine(col.GetComponent<Bonus_Object>().ActivateBonus());
		}
		
		if (fading == false) {
			
			// A plain ball hitting a laser has its collider off during the fade, so it makes no
			// further contacts. The collider is turned back on before the next ball rotates in.
			if (col.transform.tag == "laser" && flavor < 8) {
				collider.enabled = false;
				yield return StartCoroutine(FadeOut());
				collider.enabled = true;
				ballSetter.GetComponent<BallSetter>().BallRotation();
			}
			
			if (col.transform.tag == "gutter") {
				
				// Behind z = -1.7 a misc sound plays. Otherwise the gutter sound is panned by
				// side: x > 0 uses -0.4, everything else uses 0.4.
				if (transform.position.z < -1.7f) {
					gm.GetComponent<Curr_Level>().MiscSFX(11);
				}
				
				else {
					float pan;
					if (transform.position.x > 0) { pan = -.4f; }
					else { pan = .4f; }
					
					gm.GetComponent<Curr_Level>().GutterSFX(pan);
				}
				
				
				// A gutter ball costs a charge, like any other miss, with the same streakMod
				// floor.
				if (streak == false && charges > 0 && special == false) {
					charges--;
					if (charges < ballSetter.GetComponent<BallSetter>().streakMod) { charges = ballSetter.GetComponent<BallSetter>().streakMod; }
					streakProgress.renderer.material.SetTexture("_MainTex", streakTex[charges]);
				}
				
				// Set here, so a pin contact later in this ball's turn does nothing.
				fading = true;
			
				if (special == false) {
					missTotal++;
					
					if (lnRules.GetComponent<Lane_Rules>().bonusType == 4) { // lane type miss-a-thon
						
						if (gm.GetComponent<Stopwatch>().missStarted == false) { gm.GetComponent<Stopwatch>().missStarted = true; }
						gm.GetComponent<Stopwatch>().guiNumber = missTotal;
					}
				}
				
				// The gutter animation and its 2.5 s wait are skipped at level progress 1.
				if (playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>().levelProgress != 1) {
					StartCoroutine(gm.GetComponent<Curr_Level>().GutterBallAnim());
					yield return new WaitForSeconds(2.5f);
				}
				
				yield return StartCoroutine(FadeOut());

				if (lnRules.GetComponent<Lane_Rules>().objLimitType == 2) { StartCoroutine(BallLimit()); }
				else { ballSetter.GetComponent<BallSetter>().BallRotation();}
			}
		}
	}
	
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//// FadeOut /////////////////////////////////////////////////////////////////////////////////////////////
	
	public IEnumerator FadeOut () {
	
		// Ice balls stop emitting particles before they fade.
		if (flavor == 10 || flavor == 15) {
			transform.GetComponentInChildren<ParticleEmitter>().emit = false;
		}
		
		GameObject shadow = GameObject.Find("Curr Ball Shadow");
		shadow.animation.Play();
		
		float i = 0;
		
		// i grows by 2.75 per second, so alpha reaches 0 in about 0.36 s. Mathf.Lerp clamps, so
		// the last frame sets alpha to exactly 0.
		while (i < 1) {
			i += Time.deltaTime * 2.75f;
			
			float a = Mathf.Lerp(1,0,i);
			
			Color ballColor = ball.renderer.material.color;
			ballColor.a = a;
			ball.renderer.material.color = ballColor;
			
			yield return null;
		}
	}
	
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//// ColorUpdate /////////////////////////////////////////////////////////////////////////////////////////////
	
	public void ColorCheck () {
		// Scans all 91 color slots. Active pins of this ball's flavor become dynamic unless they
		// are falling, shielded or already hit. Pins of any other flavor are made kinematic so
		// they hold still when struck. Matching pins that fail the check keep their current state.
		for (int i = 0; i < 91; i++) {
			if (colorZone.GetComponent<ColorZone>().colorArray[i] != null && colorZone.GetComponent<ColorZone>().colorArray[i].transform.parent.tag == "active_pin") {
				if (colorZone.GetComponent<ColorZone>().colorArray[i].GetComponent<Pin_Properties>().flavor == flavor) {
					if (colorZone.GetComponent<ColorZone>().colorArray[i].GetComponent<Pin_Properties>().falling == false && colorZone.GetComponent<ColorZone>().colorArray[i].GetComponent<Pin_Properties>().shield == false && colorZone.GetComponent<ColorZone>().colorArray[i].GetComponent<Pin_Properties>().hit == false) {
						colorZone.GetComponent<ColorZone>().colorArray[i].rigidbody.isKinematic = false;
					}
				}
				
				else {
					colorZone.GetComponent<ColorZone>().colorArray[i].rigidbody.isKinematic = true;
				}
			}
		}
	}
	
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//// StreakBall /////////////////////////////////////////////////////////////////////////////////////////////
	
	public IEnumerator Streak () {
		gm.GetComponent<Curr_Level>().MiscSFX(8);
		// Each standing active pin of this ball's flavor is marked hit, or has its shield struck
		// if shielded. There is a 0.025 s pause after each such pin, so 12 pins take about 0.3 s.
		for (int i = 0; i < 91; i++) {
			if (colorZone.GetComponent<ColorZone>().colorArray[i] != null) { 
				if (colorZone.GetComponent<ColorZone>().colorArray[i].transform.parent.tag == "active_pin" && colorZone.GetComponent<ColorZone>().colorArray[i].GetComponent<Pin_Properties>().flavor == flavor) {
					if (colorZone.GetComponent<ColorZone>().colorArray[i].GetComponent<Pin_Properties>().falling == false) {
						if (colorZone.GetComponent<ColorZone>().colorArray[i].GetComponent<Pin_Properties>().shield == false) {
							colorZone.GetComponent<ColorZone>().colorArray[i].GetComponent<Pin_Properties>().hit = true;
						}
						else {
							StartCoroutine(colorZone.GetComponent<ColorZone>().colorArray[i].GetComponent<Pin_Properties>().HitShield());
						}
						
						yield return new WaitForSeconds(.025f);
					}
				}
			}
		}
	}
	
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//// LeadBall /////////////////////////////////////////////////////////////////////////////////////////////
	
	public IEnumerator LeadBall () {
		
		// The alarm clock clone must exist, since its tag is read right away.
		GameObject clock = GameObject.Find("Alarm Clock_parent(Clone)");
		bool clockActive = false;
		
		// Records whether the clock buff was active when the effect began.
		if (clock.tag == "buff_bonus") { clockActive = true; }
		else { clockActive = false; }
		
		if (lnRules.GetComponent<Lane_Rules>().puzzle == false) {
			GameObject foulLine = GameObject.FindWithTag("foul_line");
			
			// Saved so the lane can be restored after the lead effect.
			float resetSpd = spdZone.GetComponent<SpeedZone>().speedBackup;
			int resetSpdDiv = spdZone.GetComponent<SpeedZone>().spdDiv;
			
			if (foulLine.GetComponent<FoulLine>().foulPinCount > 0) {
				foulLine.GetComponent<FoulLine>().foulPinCount = 0;
			}
			
			// Ends an icy slowdown by clearing iced before the lane speed is overridden.
			if (spdZone.GetComponent<SpeedZone>().lnSpeed < 0.7f) {
				spdZone.GetComponent<SpeedZone>().iced = false;
				spdZone.GetComponent<SpeedZone>().lnSpeed = 0.7f;
			}
			
			// The lane runs at -10 for 0.9 s, or 1.7 s for flavor 14, then goes back to the saved
			// speed.
			spdZone.GetComponent<SpeedZone>().spdDiv = 14;
			spdZone.GetComponent<SpeedZone>().lnSpeed = -10;
			
			if (flavor == 14) {
				yield return new WaitForSeconds(1.7f);
			}
			
			else {
				yield return new WaitForSeconds(0.9f);
			}
			spdZone.GetComponent<SpeedZone>().lnSpeed = resetSpd;
			
			// The divisor is restored by comparing the clock tag now with the tag at the start. If
			// nothing changed, the saved value returns. If the buff ended during the wait, the
			// value is 4 higher; if it began, 4 lower.
			if (clock.tag == "buff_bonus" && clockActive == true) {
				spdZone.GetComponent<SpeedZone>().spdDiv = resetSpdDiv;
			}
			
			if (clock.tag != "buff_bonus" && clockActive == false) {
				spdZone.GetComponent<SpeedZone>().spdDiv = resetSpdDiv;
			}
			
			if (clock.tag != "buff_bonus" && clockActive == true) {
				spdZone.GetComponent<SpeedZone>().spdDiv = resetSpdDiv + 4;
			}
			
			if (clock.tag == "buff_bonus" && clockActive == false) {
				spdZone.GetComponent<SpeedZone>().spdDiv = resetSpdDiv - 4;
			}
		}
	}
	
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//// IceBall /////////////////////////////////////////////////////////////////////////////////////////////
	
	public IEnumerator IceBall () {
		
		GameObject iceFloor = GameObject.Find("Floor_ice");
		
		// Galactic lanes tint the ice (1, 0.5, 1); other lanes leave it white.
		if (lnRules.GetComponent<Lane_Rules>().galactic == true) { iceFloor.renderer.material.color = new Vector4(1, 0.5f, 1, 1); }
		else { iceFloor.renderer.material.color = new Vector4(1, 1, 1, 1); }
		
		iceFloor.renderer.enabled = true;
		
		// Flavor 15 plays the ice fade at half speed and freezes the lane at 0.03. Other ice balls
		// set 0.05.
		if (flavor == 15) {
			iceFloor.animation["Floor_ice_fade"].speed = 0.5f;
			
			if (spdZone != null) {
				spdZone.GetComponent<SpeedZone>().lnSpeed = 0.03f;
				spdZone.GetComponent<SpeedZone>().frozen = true;
			}
		}
		
		else {
			iceFloor.animation["Floor_ice_fade"].speed = 1;
			if (spdZone != null) { spdZone.GetComponent<SpeedZone>().lnSpeed = 0.05f; }
		}
		
		iceFloor.animation.Play();
		
		if (lnRules.GetComponent<Lane_Rules>().puzzle == false) {
			spdZone.GetComponent<SpeedZone>().iced = true;
			
			// Once per second the speed rises by 0.03 if frozen, otherwise by 0.05, clamped to
			// speedBackup. Example with speedBackup 0.2 and no freeze: 0.05, 0.10, 0.15, then
			// about 0.20 after roughly three seconds. Frozen is re-read each step.
			while (spdZone.GetComponent<SpeedZone>().lnSpeed < spdZone.GetComponent<SpeedZone>().speedBackup) {
				
				if (spdZone.GetComponent<SpeedZone>().frozen == true) { spdZone.GetComponent<SpeedZone>().lnSpeed = spdZone.GetComponent<SpeedZone>().lnSpeed + 0.03f; }
				else { spdZone.GetComponent<SpeedZone>().lnSpeed = spdZone.GetComponent<SpeedZone>().lnSpeed + 0.05f; }
				if (spdZone.GetComponent<SpeedZone>().lnSpeed > spdZone.GetComponent<SpeedZone>().speedBackup) { spdZone.GetComponent<SpeedZone>().lnSpeed = spdZone.GetComponent<SpeedZone>().speedBackup; } 
				
				if (spdZone.GetComponent<SpeedZone>().lnSpeed != spdZone.GetComponent<SpeedZone>().speedBackup) { yield return new WaitForSeconds(1); }
			}
			
			// Both flags are cleared only after the speed has fully recovered.
			spdZone.GetComponent<SpeedZone>().frozen = false;
			spdZone.GetComponent<SpeedZone>().iced = false;
		}
	}
	
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//// PaintBall /////////////////////////////////////////////////////////////////////////////////////////////
	
	public IEnumerator PaintBall () {
		// The splat texture comes from the paint collider's own flavor, not this ball's.
		splat.renderer.material.SetTexture("_MainTex", paintCollider.GetComponent<Paint_Collider>().splatColors[paintCollider.GetComponent<Paint_Collider>().flavor]);
		
		// The paint collider and splat move to the ball's x and z and keep their own height.
		Vector3 paintPos = paintCollider.transform.position;
		paintPos.x = transform.position.x;
		paintPos.z = transform.position.z;
		paintCollider.transform.position = paintPos;
		Vector3 splatPos = splat.transform.position;
		splatPos.x = transform.position.x;
		splatPos.z = transform.position.z;
		splat.transform.position = splatPos;
		
		// Flavor 11 plays the splatter growth animation; other paint balls play the paint growth
		// animation.
		if (flavor == 11) { paintCollider.animation.Play("Splatter_collider_grow"); }
		else { paintCollider.animation.Play("Paint_collider_grow"); }
		
		splat.animation.Play();
		
		yield return new WaitForSeconds(0.125f);
		
		// After 0.125 s the collider's radius is set to 0 and it is parked at (-0.8, 2).
		paintCollider.GetComponent<SphereCollider>().radius = 0;
		
		paintPos = paintCollider.transform.position;
		paintPos.x = -0.8f;
		paintPos.z = 2;
		paintCollider.transform.position = paintPos;
		
		// After another 1.125 s the splat is parked and set back to its resting scale, and
		// colorChosen is cleared.
		yield return new WaitForSeconds(1.125f);
		
		splatPos = splat.transform.position;
		splatPos.x = -0.8f;
		splatPos.z = 2;
		splat.transform.position = splatPos;
		
		Vector3 splatScale = splat.transform.localScale;
		splatScale.x = 0.2898439f;
		splatScale.y = 0.1795493f;
		splatScale.z = 0.1025996f;
		splat.transform.localScale = splatScale;
		
		colorChosen = false;
	}
	
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//// PowerBall /////////////////////////////////////////////////////////////////////////////////////////////
	
	public IEnumerator PowerBall () {
		// Flavor 17 turns on emp and tints the collider; this coroutine never turns emp off.
		if (flavor == 17) { // galactic EMP ball
			powerCollider.GetComponent<Power_Collider>().emp = true;
			powerCollider.renderer.material.color = new Vector4(1, 0.85f, 0.4f, 1);
		}
		
		// The collider is centered on the ball's x and z, grows by animation, and after 1.125 s is
		// scaled to zero and parked at (0.8, 2.5).
		Vector3 powerPos = powerCollider.transform.position;
		powerPos.x = transform.position.x;
		powerPos.z = transform.position.z;
		powerCollider.transform.position = powerPos;

		powerCollider.animation.Play();
		
		yield return new WaitForSeconds(1.125f);
		
		Vector3 powerScale = powerCollider.transform.localScale;
		powerScale.x = 0;
		powerScale.y = 0;
		powerScale.z = 0;
		powerCollider.transform.localScale = powerScale;
		
		powerPos = powerCollider.transform.position;
		powerPos.x = 0.8f;
		powerPos.z = 2.5f;
		powerCollider.transform.position = powerPos;
	}
	
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//// NukeBall /////////////////////////////////////////////////////////////////////////////////////////////
	
	public IEnumerator NukeBall () {
		// The white fader moves forward to z = -1.6 and shows while the fader and camera
		// animations play.
		Vector3 faderPos = fader.transform.position;
		faderPos.z = -1.6f;
		fader.transform.position = faderPos;
		fader.renderer.material.color = Color.white;
		fader.renderer.enabled = true;
		
		fader.animation.Play();
		cam.animation.Play();
		
		// The cloud moves to the lane origin and its three particle renderers turn on.
		Vector3 cloudPos = nukeCloud.transform.position;
		cloudPos.x = 0;
		cloudPos.z = 0;
		nukeCloud.transform.position = cloudPos;
		
		mushroomA.particleSystem.renderer.enabled = true;
		mushroomB.particleSystem.renderer.enabled = true;
		mushroomC.particleSystem.renderer.enabled = true;
		
		mushroomA.animation.Play();
		mushroomB.animation.Play();
		mushroomC.animation.Play();
		
		// The power collider plays at the origin with its collider disabled, so pins are struck by
		// NukeHits rather than by contact.
		Vector3 powerPos = powerCollider.transform.position;
		powerPos.x = 0;
		powerPos.z = 0;
		powerCollider.transform.position = powerPos;
		powerCollider.collider.enabled = false;
		
		powerCollider.animation.Play();
		
		StartCoroutine(NukeHits());
		
		// After 2 s the collider is reset and re-enabled and the fader is hidden. After 2 more
		// seconds the cloud is parked at (2, 3) and hidden.
		yield return new WaitForSeconds(2);
		
		Vector3 powerScale = powerCollider.transform.localScale;
		powerScale.x = 0;
		powerScale.y = 0;
		powerScale.z = 0;
		powerCollider.transform.localScale = powerScale;
		
		powerPos = powerCollider.transform.position;
		powerPos.x = 0.8f;
		powerPos.z = 2.5f;
		powerCollider.transform.position = powerPos;
		powerCollider.collider.enabled = true;
		
		faderPos = fader.transform.position;
		faderPos.z = -0.83f;
		fader.transform.position = faderPos;
		fader.renderer.enabled = false;
		
		yield return new WaitForSeconds(2);
		
		cloudPos = nukeCloud.transform.position;
		cloudPos.x = 2;
		cloudPos.z = 3;
		nukeCloud.transform.position = cloudPos;
		
		mushroomA.particleSystem.renderer.enabled = false;
		mushroomB.particleSystem.renderer.enabled = false;
		mushroomC.particleSystem.renderer.enabled = false;
	}
	
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//// NukeHits /////////////////////////////////////////////////////////////////////////////////////////////
	
	public IEnumerator NukeHits () {
		// Same cascade as Streak, but it covers every standing active pin regardless of flavor,
		// with 0.025 s between pins.
		for (int i = 0; i < 91; i++) {
			if (colorZone.GetComponent<ColorZone>().colorArray[i] != null) { 
				if (colorZone.GetComponent<ColorZone>().colorArray[i].transform.parent.tag == "active_pin" && colorZone.GetComponent<ColorZone>().colorArray[i].GetComponent<Pin_Properties>().falling == false) {
					if (colorZone.GetComponent<ColorZone>().colorArray[i].GetComponent<Pin_Properties>().shield == false) {
						colorZone.GetComponent<ColorZone>().colorArray[i].GetComponent<Pin_Properties>().hit = true;
					}
					else {
						StartCoroutine(colorZone.GetComponent<ColorZone>().colorArray[i].GetComponent<Pin_Properties>().HitShield());
					}
					
					yield return new WaitForSeconds(.025f);
				}
			}
		}
	}
}
