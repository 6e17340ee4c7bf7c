/*
 * Keeps one persistent HUD controller alive across lane scene loads. It drives the lane intro,
 * pause, victory and defeat screens, the pro shop, the score and bank read-outs, and the sound
 * effects for the current player. Every player-facing method reads that player through playList's
 * Player_List and writes progress back through that list's Save methods. A lane normally runs
 * GameGuiSetup, then Countdown, then Pause and Resume during play, then Victory (ObjReward and
 * BonusReward) or Defeat, and finally LaneTransition, which saves and loads nextLane. gameMode
 * picks which score and progress fields apply, and the started, defeat, bonusMet and lastLane
 * flags carry state from one call to the next.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Curr_Level : MonoBehaviour {
	/// <summary>
	/// Awake marks each element's GameObject DontDestroyOnLoad alongside this one, so every entry
	/// must be assigned or Awake throws.
	/// </summary>
	public Transform[] dontdestroy;
	public Transform leftBg;
	public Transform rightBg;
	/// <summary>
	/// Six left-panel buttons. GUIOff parks all six at world x 3.5, and GameGuiSetup treats
	/// leftGUI[0] at exactly x 2.15 as the panel already being on screen. Elements 2, 4 and 5 carry
	/// the colliders that SideBtnsOn and SideBtnsOff toggle.
	/// </summary>
	public Transform[] leftGUI = new Transform[6];
	public Transform progBar;
	public Transform three;
	public Transform two;
	public Transform one;
	public Transform bowl;
	public Transform strike;
	public Transform streakPopup;
	public Transform gutterPopup;
	/// <summary>
	/// ln2TipSeen is set once, the first time level 2 is set up, and holds the conveyors off until
	/// the lane-2 tips run. started is false from GameGuiSetup until Countdown completes, which
	/// makes Countdown play the 3-2-1 sequence and GUIRightOn refresh the item textures.
	/// </summary>
	public bool introSeen, ln2TipSeen, started;
	
	/// <summary>
	/// Element 0 carries the Score component and element 1 shows the bank. Elements 2 and 3 are
	/// slid on and off along y, and elements 0, 1 and 5 along x. All six are recoloured by DimText
	/// and LightenText.
	/// </summary>
	public Transform[] mainScreenTxt = new Transform[6];
	public Transform playerTxtShadow;
	public Transform bankTxtProShop;
	public Transform menuPlayerTxt;
	public Transform streakProgress;
	/// <summary>
	/// StreakMod only toggles elements 1 to 4, so element 0 is never hidden by that method.
	/// </summary>
	public Transform[] streakMods = new Transform[5];
	public Transform fader;
	public Transform playList;
	/// <summary>
	/// Eleven colliders that are switched together. Element 0 also carries the Create_Player
	/// component used by GUIOff on the title menu.
	/// </summary>
	public Transform[] chngPlyrWinCol = new Transform[11];
	public Transform defeatWin;
	public Transform victoryWin;
	public Texture vicWinTex;
	public Texture vicTWinTex;
	public Transform resetVicBtn;
	public Transform nextBtn;
	
	public bool defeat;
	/// <summary>
	/// Set back to 0 by ResetCleanUp, by GUIOff, and by the demo branch of LaneTransition.
	/// </summary>
	public int laneTotal; //clear in ResetCleanup
	/// <summary>
	/// Victory loads transLane as soon as a lane is won. LaneTransition and CamTransition load
	/// nextLane afterwards.
	/// </summary>
	public string transLane;
	public string nextLane;
	public Transform cam;
	public Transform objTxt;
	public Transform rankBar;
	public Transform rankTxt;
	/// <summary>
	/// Snapshot of the player's rank taken in ObjReward before the +1. ResetRank writes it back to
	/// undo that increment.
	/// </summary>
	public int currRank;
	public Transform resultTxt;
	public Transform awardTxt;
	public Transform hiScoreTxt;
	
	/// <summary>
	/// Recomputed from scratch in each Victory call and read later by BonusAnim, TournamentReward
	/// and LaneTransition. bonusMoney is chosen in Victory by rank tier.
	/// </summary>
	public bool bonusMet; //set in Victory
	public int bonusMoney;
	/// <summary>
	/// Values 1 to 3 pick defeat1Tex to defeat3Tex in Defeat. Any other value leaves the window's
	/// current texture in place.
	/// </summary>
	public int defeatType;
	public Texture defeat1Tex;
	public Texture defeat2Tex;
	public Texture defeat3Tex;
	/// <summary>
	/// Victory stores the name of the scene the lane was played in here, before it loads transLane.
	/// </summary>
	public string vicResetScene;
	public Transform objCheck;
	public Transform objCheckWhite;
	public Transform bonusCheck;
	public Transform bonusCheckWhite;
	public Transform bonusX;
	public Transform bonusXWhite;
	
	public Transform proUnlock;
	public Transform proNewItems;
	public Transform survivalUnlock;
	public Transform miniGameUnlock;
	public Transform purchaseWin;
	public Transform buyBtn;
	public Transform okProShopBtn;
	public Transform[] pShopRankTxt = new Transform[4];
	public Texture[] lockTex = new Texture[4];
	
	public Transform[] shopItems = new Transform[12];
	public Texture[] shopItemTex = new Texture[15];
	public Transform[] itemTxt = new Transform[12];
	public Transform[] itemPriceObj = new Transform[12];
	public Texture[] itemPriceTex = new Texture[13];
	/// <summary>
	/// Index into player.items for the item shown in the purchase window. Elements 5, 6, 7 and 9
	/// also require a base item in PurchaseWindowOn.
	/// </summary>
	public int itemElement;
	public string itemName;
	public int itemPrice;
	public string itemDescript;
	public string itemParen1;
	public string itemParen2;
	public Transform iNameTxt;
	public Transform iPriceTxt;
	public Transform iDescriptTxt;
	public Transform iParen1Txt;
	public Transform iParen2Txt;
	
	/// <summary>
	/// Five item buttons. A local x of -1.2 is the parked position that GUIOff and the demo branch
	/// restore, and GUIRightOn only slides in a button that is still there. Element 4 holds the
	/// three cell slots.
	/// </summary>
	public Transform[] usableItems = new Transform[5];
	/// <summary>
	/// One bar each for usableItems 0 to 3. ResetUsableItems hides and rewinds them.
	/// </summary>
	public Transform[] cooldownBars = new Transform[4];
	/// <summary>
	/// Session-only guards so the new-items popup shows once each at levels 16, 31 and 46. Unlike
	/// pShopMessage and the unlock locks, they are never saved.
	/// </summary>
	public bool proNew1, proNew2, proNew3;
	public GameObject ballRight;
	public GameObject ballCenter;
	public GameObject ballLeft;
	/// <summary>
	/// 0 is the levelProgress and rank path. 1 to 6 select the norm, adv, hard, normG, advG and
	/// hardG tournament fields in that order. 7 is the mode that uses survivalScore, starts from a
	/// zero score and saves the bank on every change.
	/// </summary>
	public int gameMode;
	
	public Transform trophy;
	public Transform[] tournColl = new Transform[6];
	public Texture[] tournLockTex = new Texture[6];
	public Texture[] tournNormTex = new Texture[6];
	/// <summary>
	/// Each tournament's ordered progress values. LaneTransition finds the player's current value
	/// with IndexOf and moves to the next element. The current value therefore must not be the last
	/// element. A value that is not present gives IndexOf -1, which moves to element 0.
	/// </summary>
	public int[] normTournLns = new int[11];
	public int[] advTournLns = new int[11];
	public int[] hardTournLns = new int[11];
	public int[] normGTournLns = new int[11];
	public int[] advGTournLns = new int[11];
	public int[] hardGTournLns = new int[11];
	/// <summary>
	/// Set by TournamentReward on a tournament's final lane, then consumed and cleared by
	/// LaneTransition.
	/// </summary>
	public bool lastLane;
	
	public Transform tipTxt;
	public Transform tipTxtShad;
	public Transform tipsArrow;
	public Transform musicManager;
	public Transform sfxManager;
	public Transform sfxGutter;
	public int currJump;
	public Transform optControls;
	public Transform bonusTxt;
	public Transform bonusTxtShad;
	/// <summary>
	/// Awake forces this to false each time the component wakes. When true, LaneTransition sends a
	/// player at levelProgress 20 to the "UpSell" scene instead of the next lane.
	/// </summary>
	public bool demo;


	/// <summary>
	/// Keeps this HUD and the listed objects across Application.LoadLevel calls, so lane scenes can
	/// change underneath the same UI and state.
	/// </summary>
	public void Awake () {
		demo = false;
		DontDestroyOnLoad(transform.gameObject);
		for(int i = 0; i < dontdestroy.Length; i++)
			DontDestroyOnLoad(dontdestroy[i].gameObject);
	}
	
	/// <summary>
	/// The three ball-position objects live in each lane scene, so this has to be called again
	/// after every load or the references point at destroyed objects. GameObject.Find returns null
	/// when a name is absent; SideBtnsOff tolerates that but SideBtnsOn, CirclesOn and CirclesOff
	/// do not.
	/// </summary>
	public void FindCircles () {
		ballRight = GameObject.Find("Ball_position_R");
		ballCenter = GameObject.Find("Ball_position_C");
		ballLeft = GameObject.Find("Ball_position_L");
	}
	
	/// <summary>
	/// Prepares a freshly loaded lane: it resets the progress bar, restores the saved score and
	/// bank, and enables the queue, pin setter and conveyors before raising the gate. It then
	/// either shows milestone popups on an already visible panel, or slides both panels in and
	/// waits for the left one. Last, it starts either the lane-2 tips or the objective window.
	/// </summary>
	public IEnumerator GameGuiSetup () {
		Player currPlayer = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		GameObject queue = GameObject.Find("Queue");
		GameObject pinSetter = GameObject.Find("PinSetter");
		GameObject convBack = GameObject.FindWithTag("back_conveyor");
		GameObject convFront = GameObject.FindWithTag("front_conveyor");
		ResetProgressBar();
		SavedScoreToScreen();
		queue.GetComponent<QueueStartup>().enabled = true;
		pinSetter.GetComponent<PinSetter>().enabled = true;
		// Conveyors are optional per lane. Only the back one is null-checked, so a lane with a
		// back conveyor must also have a front one.
		if(convBack != null) {
			convBack.GetComponent<ConveyorMotion>().enabled = true;
			convFront.GetComponent<ConveyorMotion>().enabled = true;
			// On the first level-2 setup the conveyors stay off until the lane-2 tips run.
			if(currPlayer.levelProgress == 2 && !ln2TipSeen) {
				convBack.GetComponent<ConveyorMotion>().enabled = false;
				convFront.GetComponent<ConveyorMotion>().enabled = false;
			}
		}
		GateUp();
		// Exact float test. When leftGUI[0] already sits at x 2.15 the panel was shown by a
		// previous lane, so only the milestone popups run. The 1.25 s wait matches the five 0.25 s
		// steps that GUILeftOn takes in the other branch.
		if(leftGUI[0].position.x == 2.15f) {
			// The pro-shop message is remembered on the player and saved, so it appears once per
			// player. The survival (22) and mini-game (32) unlocks are likewise one-time because
			// their lock flags are cleared and saved.
			if(currPlayer.levelProgress == 6 && !currPlayer.pShopMessage) {
				StartCoroutine(ProUnlockAnim());
				currPlayer.pShopMessage = true;
				playList.GetComponent<Player_List>().SavePShopMessage();
			}
			if(currPlayer.levelProgress == 2)
				streakProgress.animation.Play();
			if(currPlayer.levelProgress == 16 && proNew1 == false) {
				StartCoroutine(ProNewItems ());
				proNew1 = true;
			}
			if(currPlayer.levelProgress == 22 && currPlayer.survivalLock == true) {
				StartCoroutine(SurvivalUnlockAnim());
				currPlayer.survivalLock = false;
				playList.GetComponent<Player_List>().SaveSurvivalUnlock();
			}
			if(currPlayer.levelProgress == 32 && currPlayer.miniGameLock == true) {
				StartCoroutine(MiniGameUnlockAnim());
				currPlayer.miniGameLock = false;
				playList.GetComponent<Player_List>().SaveMiniGameUnlock();
			}
			if(currPlayer.levelProgress == 46 && proNew3 == false) {
				StartCoroutine(ProNewItems ());
				proNew3 = true;
			}
			yield return new WaitForSeconds(1.25f);
		}
		else {
			// The level-31 popup is checked only in this slide-in branch, while the 16 and 46
			// popups are checked only in the panel-already-visible branch.
			if(currPlayer.levelProgress == 31 && proNew2 == false) {
				StartCoroutine(ProNewItems ());
				proNew2 = true;
			}
			// The right panel animates alongside the left, but only GUILeftOn is waited on before
			// the texts are restored.
			StartCoroutine(GUIRightOn());
			yield return StartCoroutine(GUILeftOn());
			LightenText();
			TextOn();
		}		
		// Reset so that the following Countdown plays the full 3-2-1 and GUIRightOn refreshes the
		// item textures.
		started = false;
		if(currPlayer.levelProgress == 2 && !ln2TipSeen) {
			ln2TipSeen = true;
			GameObject ln2Tips = GameObject.Find("Ln2_Tips");
			yield return new WaitForSeconds(0.5f);
			ln2Tips.GetComponent<Ln2_Tips>().enabled = true;
		}
		else {
			yield return new WaitForSeconds(1.3f);
			leftGUI[2].GetComponent<Objective_Button>().Objective();
		}
	}
	
	/// <summary>
	/// Plays the background, then leftGUI 0 to 4 each 0.25 s apart (1.25 s in all), then element 5.
	/// The streak bar only animates after level 1; level 2 also triggers it from GameGuiSetup's
	/// visible-panel branch.
	/// </summary>
	public IEnumerator GUILeftOn () {
		Player currPlayer = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		leftBg.animation.Play();
		for(int i = 0; i <= 4; i++) {
			leftGUI[i].animation.Play();
			yield return new WaitForSeconds(0.25f);
		}
		leftGUI[5].animation.Play();
		if(currPlayer.levelProgress > 1)
			streakProgress.animation.Play();
	}
	
	/// <summary>
	/// Plays "Gate Up" forward at speed 1 with misc sound 18. The gate is looked up by path in the
	/// current scene, so that path must exist there.
	/// </summary>
	public void GateUp () {
		MiscSFX(18);
		GameObject gate = GameObject.Find("LaneStructurePrefab_1/Lane Gate");
		gate.animation["Gate Up"].speed = 1;
		gate.animation.Play();
	}
	
	/// <summary>
	/// Picks each button's texture from ownership. Upgrades 5, 6, 7 and 9 switch slots 0 to 3 to
	/// textures 5, 6, 7 and 9 and set upgrade; otherwise the base textures 0, 1, 2 and 4 are used.
	/// Slot 4 reflects its highest filled cell: cellSlot3 gives 14 (or inactiveTex while inactive),
	/// cellSlot2 gives 13, cellSlot1 gives 12, and none gives 8. Nothing happens without a current
	/// player.
	/// </summary>
	public void SetUsableTextures () {
		Transform currPlayer = playList.GetComponent<Player_List>().currPlayer;
		Player player = null;
		if(currPlayer != null)  player = currPlayer.GetComponent<Player>();
		if(player != null) {
			if(player.items[5] == true) {
				usableItems[0].renderer.material.SetTexture("_MainTex", shopItemTex[5]);
				usableItems[0].GetComponent<Usable_button>().upgrade = true;
			}
			else {
				usableItems[0].renderer.material.SetTexture("_MainTex", shopItemTex[0]);
				usableItems[0].GetComponent<Usable_button>().upgrade = false;
			}
			if(player.items[6] == true) {
				usableItems[1].renderer.material.SetTexture("_MainTex", shopItemTex[6]);
				usableItems[1].GetComponent<Usable_button>().upgrade = true;
			}
			else {
				usableItems[1].renderer.material.SetTexture("_MainTex", shopItemTex[1]);
				usableItems[1].GetComponent<Usable_button>().upgrade = false;
			}
			if(player.items[7] == true) {
				usableItems[2].renderer.material.SetTexture("_MainTex", shopItemTex[7]);
				usableItems[2].GetComponent<Usable_button>().upgrade = true;
			}
			else {
				usableItems[2].renderer.material.SetTexture("_MainTex", shopItemTex[2]);
				usableItems[2].GetComponent<Usable_button>().upgrade = false;
			}
			if(player.items[9] == true) {
				usableItems[3].renderer.material.SetTexture("_MainTex", shopItemTex[9]);
				usableItems[3].GetComponent<Usable_button>().upgrade = true;
			}
			else {
				usableItems[3].renderer.material.SetTexture("_MainTex", shopItemTex[4]);
				usableItems[3].GetComponent<Usable_button>().upgrade = false;
			}
			// Owning item 10 always refills cellSlot1, but not owning it does not clear an
			// existing cell.
			if(player.items[10] == true) {
				usableItems[4].GetComponent<Usable_button>().upgrade = true;
				usableItems[4].GetComponent<Usable_button>().cellSlot1 = true;
			}
			else usableItems[4].GetComponent<Usable_button>().upgrade = false;
			if(usableItems[4].GetComponent<Usable_button>().cellSlot3 == true) {
				if(usableItems[4].GetComponent<Usable_button>().inactive == true)
					usableItems[4].renderer.material.SetTexture("_MainTex", usableItems[4].GetComponent<Usable_button>().inactiveTex);
				else usableItems[4].renderer.material.SetTexture("_MainTex", shopItemTex[14]);
			}
			else if(usableItems[4].GetComponent<Usable_button>().cellSlot2 == true)
				usableItems[4].renderer.material.SetTexture("_MainTex", shopItemTex[13]);
			else if(usableItems[4].GetComponent<Usable_button>().cellSlot1 == true)
				usableItems[4].renderer.material.SetTexture("_MainTex", shopItemTex[12]);
			else usableItems[4].renderer.material.SetTexture("_MainTex", shopItemTex[8]);
		}
	}
	
	/// <summary>
	/// Owned items 0, 1, 2 and 4 slide in slots 0 to 3, and item 8 slides in slot 4. A slot only
	/// animates while parked at local x -1.2, so running this again after Countdown replays
	/// nothing. The 0.25 s stagger only happens after a slot actually animated.
	/// </summary>
	public IEnumerator GUIRightOn () {
		Player currPlayer = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		if(started == false) SetUsableTextures();
		// The right background fades in only while fully transparent (GUIOff sets alpha 0) and
		// only if at least one of the first four slots will be shown. Item 8 alone does not bring
		// it in.
		if(currPlayer.items[0] == true || currPlayer.items[1] == true || currPlayer.items[2] == true || currPlayer.items[4] == true) 
			if(rightBg.renderer.material.color.a == 0) rightBg.animation.Play();
		if(currPlayer.items[0] == true) {
			if(usableItems[0].localPosition.x == -1.2f) {
				usableItems[0].animation.Play();
				yield return new WaitForSeconds(0.25f);
			}
		}
		if(currPlayer.items[1] == true) {
			if(usableItems[1].localPosition.x == -1.2f) {
				usableItems[1].animation.Play();
				yield return new WaitForSeconds(0.25f);
			}
		}
		if(currPlayer.items[2] == true) {
			if(usableItems[2].localPosition.x == -1.2f) {
				usableItems[2].animation.Play();
				yield return new WaitForSeconds(0.25f);
			}
		}
		if(currPlayer.items[4] == true) {
			if(usableItems[3].localPosition.x == -1.2f) {
				usableItems[3].animation.Play();
				yield return new WaitForSeconds(0.25f);
			}
		}
		if(currPlayer.items[8] == true) {
			if(usableItems[4].localPosition.x == -1.2f) {
				usableItems[4].animation.Play();
			}
		}
	}
	
	/// <summary>
	/// Outside the title menu, this loads "Title-Menu", restores normal time, makes both
	/// backgrounds transparent and parks every panel, text and item off screen, then clears timers,
	/// items and laneTotal. On the title menu it opens the new-player window when no player is
	/// selected, and otherwise returns to the main menu.
	/// </summary>
	public void GUIOff () {
		if(Application.loadedLevelName != "Title-Menu") {
			Application.LoadLevel("Title-Menu");
			Time.timeScale = 1;
			Color leftBgColor = leftBg.renderer.material.color;
			leftBgColor.a = 0;
			leftBg.renderer.material.color = leftBgColor;
			Color rightBgColor = rightBg.renderer.material.color;
			rightBgColor.a = 0;
			rightBg.renderer.material.color = rightBgColor;
			for(int i = 0; i <= 5; i++) {
				Vector3 guiPos = leftGUI[i].transform.position;
				guiPos.x = 3.5f;
				leftGUI[i].transform.position = guiPos;
			}
			for(int j = 0; j <= 4; j++) {
				Vector3 itemPos = usableItems[j].transform.localPosition;
				itemPos.x = -1.2f;
				usableItems[j].transform.localPosition = itemPos;
			}
			// Elements 0, 1 and 5 go out along x and elements 2 and 3 along y. TextOn later brings
			// back 0 to 3 but not 5.
			Vector3 txt0Pos = mainScreenTxt[0].transform.position;
			txt0Pos.x = -1;
			mainScreenTxt[0].transform.position = txt0Pos;
			Vector3 txt1Pos = mainScreenTxt[1].transform.position;
			txt1Pos.x = -1;
			mainScreenTxt[1].transform.position = txt1Pos;
			Vector3 txt5Pos = mainScreenTxt[5].transform.position;
			txt5Pos.x = -1;
			mainScreenTxt[5].transform.position = txt5Pos;
			Vector3 txt2Pos = mainScreenTxt[2].transform.position;
			txt2Pos.y = -1;
			mainScreenTxt[2].transform.position = txt2Pos;
			Vector3 txt3Pos = mainScreenTxt[3].transform.position;
			txt3Pos.y = -1;
			mainScreenTxt[3].transform.position = txt3Pos;
			Vector3 streakPos = streakProgress.transform.position;
			streakPos.y = 7.05f;
			streakProgress.transform.position = streakPos;
			ClearBonusText();
			ResetUsableItems();
			laneTotal = 0;
		}
		else if(playList.GetComponent<Player_List>().currPlayer == null) chngPlyrWinCol[0].GetComponent<Create_Player>().NewPlayerWindow();
		else leftGUI[5].GetComponent<Menu_Button>().MainMenu();
	}
	
	/// <summary>
	/// Shows the first streakMod markers. For example, streakMod 2 shows elements 1 and 2 and hides
	/// 3 and 4. Values above 4 would index past the five-element array.
	/// </summary>
	public void StreakMod () {
		BallSetter ballSetter = GameObject.FindWithTag("ball_setter").GetComponent<BallSetter>();
		for(int i = 1; i <= 4; i++)
			streakMods[i].renderer.enabled = false;
		for(int j = 1; j <= ballSetter.streakMod; j++)
			streakMods[j].renderer.enabled = true;
	}
	
	/// <summary>
	/// Clears every Stopwatch start flag so that no timed bonus text keeps counting into the next
	/// state.
	/// </summary>
	public void ClearBonusText () {
		transform.GetComponent<Stopwatch>().strikeStarted = false;
		transform.GetComponent<Stopwatch>().timeStarted = false;
		transform.GetComponent<Stopwatch>().ballStarted = false;
		transform.GetComponent<Stopwatch>().missStarted = false;
		transform.GetComponent<Stopwatch>().warningStarted = false;
		transform.GetComponent<Stopwatch>().specialStarted = false;
	}
	
	/// <summary>
	/// Brings the HUD back to an unpaused, non-defeat state: time runs, the objective text is
	/// hidden, the fader is hidden at its normal depth, the texts are white and the items are
	/// reset.
	/// </summary>
	public void ResetCleanUp () {
		defeat = false;
		Time.timeScale = 1;
		ObjectiveTextOff();
		ClearBonusText();
		FaderOff();
		Vector3 faderPos = fader.position;
		faderPos.z = -0.83f;
		fader.position = faderPos;
		LightenText();
		ResetUsableItems();
		laneTotal = 0;
	}
	
	/// <summary>
	/// Undoes the rank gain ObjReward applied, using the rank captured there. It only means
	/// anything after a Victory in the same session.
	/// </summary>
	public void ResetRank () {
		Player player = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		player.rank = currRank;
	}
	
	/// <summary>
	/// Hides and rewinds the four cooldown bars, makes all five slots usable again, then
	/// re-textures them. This is also what clears the inactive grey on slot 4.
	/// </summary>
	public void ResetUsableItems () {
		for(int i = 0; i <= 3; i++) {
			cooldownBars[i].renderer.enabled = false;
			cooldownBars[i].animation.Rewind();
			cooldownBars[i].animation.Stop();
		}
		for(int j = 0; j <= 4; j++)
			usableItems[j].GetComponent<Usable_button>().inactive = false;
		SetUsableTextures();
	}
	
	/// <summary>
	/// Empties all three cells, but SetUsableTextures refills cellSlot1 if item 10 is owned, so the
	/// slot then shows texture 12 rather than 8.
	/// </summary>
	public void ClearNukeCells () {
		usableItems[4].GetComponent<Usable_button>().cellSlot1 = false;
		usableItems[4].GetComponent<Usable_button>().cellSlot2 = false;
		usableItems[4].GetComponent<Usable_button>().cellSlot3 = false;
		SetUsableTextures();
	}
	
	/// <summary>
	/// Only a full slot (cellSlot3) is marked inactive. That shows inactiveTex on the next
	/// retexture and keeps UsableItemsOn from re-enabling its collider.
	/// </summary>
	public void GrayNuke () {
		if(usableItems[4].GetComponent<Usable_button>().cellSlot3 == true)
			usableItems[4].GetComponent<Usable_button>().inactive = true;
	}
	
	/// <summary>
	/// timeScale 0 stalls every WaitForSeconds coroutine here, which is why YieldTimer uses real
	/// time. The fader and dimmed colours depend on defeat, so Defeat sets that flag before calling
	/// this.
	/// </summary>
	public void Pause () {
		Time.timeScale = 0;
		FaderOn();
		DimText();
		SideBtnsOff();	
	}
	
	/// <summary>
	/// The ball-position circles are null-checked because the current scene may lack them.
	/// </summary>
	public void SideBtnsOff () {
		UsableItemsOff();
		leftGUI[2].collider.enabled = false;
		leftGUI[4].collider.enabled = false;
		leftGUI[5].collider.enabled = false;
		leftGUI[5].GetComponent<Menu_Button>().enabled = false;
		if(ballRight != null) ballRight.collider.enabled = false;
		if(ballCenter != null) ballCenter.collider.enabled = false;
		if(ballLeft != null) ballLeft.collider.enabled = false;
	}
	
	public void UsableItemsOff () {
		for(int i = 0; i <= 4; i++)
			usableItems[i].collider.enabled = false;
	}
	
	/// <summary>
	/// The circles are not null-checked here, so FindCircles must have found all three in the
	/// current scene before this runs.
	/// </summary>
	public void Resume () {
		Time.timeScale = 1;
		FaderOff();
		LightenText();
		SideBtnsOn();
	}
	
	public void SideBtnsOn () {
		UsableItemsOn();
		leftGUI[2].collider.enabled = true;
		leftGUI[4].collider.enabled = true;
		leftGUI[5].collider.enabled = true;
		leftGUI[5].GetComponent<Menu_Button>().enabled = true;
		ballRight.collider.enabled = true;
		ballCenter.collider.enabled = true;
		ballLeft.collider.enabled = true;
	}
	
	/// <summary>
	/// Blinks both side circles four times using the hover texture, 0.1 s on and 0.1 s off (0.8 s
	/// in all), and leaves them inactive. The waits run on scaled time, so a pause freezes the
	/// blink.
	/// </summary>
	public IEnumerator CirclesOff () {
		ballRight.renderer.material.SetTexture("_MainTex", ballRight.GetComponent<Ball_Slide_right>().hover);
		ballLeft.renderer.material.SetTexture("_MainTex", ballLeft.GetComponent<Ball_Slide_left>().hover);
		for(int i = 0; i <= 3; i++) {
			ballRight.gameObject.SetActive(true);
			ballLeft.gameObject.SetActive(true);
			yield return new WaitForSeconds(0.1f);
			ballRight.gameObject.SetActive(false);
			ballLeft.gameObject.SetActive(false);
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	/// <summary>
	/// Restores the circles' normal textures and makes them active again, then grants the larger
	/// 2500-point survival bonus.
	/// </summary>
	public void CirclesOn () {
		ballRight.renderer.material.SetTexture("_MainTex", ballRight.GetComponent<Ball_Slide_right>().normal);
		ballLeft.renderer.material.SetTexture("_MainTex", ballLeft.GetComponent<Ball_Slide_left>().normal);
		ballRight.gameObject.SetActive(true);
		ballLeft.gameObject.SetActive(true);
		BonusTxt(true);
	}
	
	/// <summary>
	/// Adds a survival bonus to score and bank: 2500 points with sound 29 when circles is true,
	/// otherwise 1500 with sound 30. The money depends on the mode. Mode 7 gives conveyorReps + 5,
	/// modes 3 and 6 give $40, 2 and 5 give $20, 1 and 4 give $10. Mode 0 goes by levelProgress:
	/// $10 below 31, $20 from 31 to 60 and $40 from 61 to 90. For example, level 45 earns $20, and
	/// level 91 or above earns $0.
	/// </summary>
	public void BonusTxt (bool circles) {
		GameObject pinSetter = GameObject.Find("PinSetter");
		Player player = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		int score = 0;
		int bonus = 0;
		if(circles == true) {
			score = 2500;
			MiscSFX(29);
		}
		if(circles == false) {
			score = 1500;
			MiscSFX(30);
		}
		if(gameMode == 7) bonus = pinSetter.GetComponent<PinSetter>().conveyorReps + 5;
		if(gameMode == 6 || gameMode == 3) bonus = 40;
		if(gameMode == 5 || gameMode == 2) bonus = 20;
		if(gameMode == 4 || gameMode == 1) bonus = 10;
		if(gameMode == 0) {
			if(player.levelProgress < 31) bonus = 10;
			if(player.levelProgress > 30 && player.levelProgress < 61) bonus = 20;
			if(player.levelProgress > 60 && player.levelProgress < 91) bonus = 40;
		}
		// The same string goes to the text and its shadow so they stay in step.
		bonusTxt.guiText.text = "Survival Bonus\n" + score + " pts + $" + bonus;
		bonusTxtShad.guiText.text = "Survival Bonus\n" + score + " pts + $" + bonus;
		bonusTxt.animation.Play();
		player.currScore += score;
		mainScreenTxt[0].GetComponent<Score>().UpdateScore();
        // BankUpdate refreshes both bank read-outs and, in mode 7, saves the bank at once.
        player.currBank += bonus;
        BankUpdate();
	}
	
	/// <summary>
	/// Slots flagged inactive, for example a spent full cell slot, stay unclickable after a resume.
	/// </summary>
	public void UsableItemsOn () {
		Player player = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		for(int i = 0; i <= 4; i++)
			if(usableItems[i].GetComponent<Usable_button>().inactive == false)
				usableItems[i].collider.enabled = true;
	}
	
	/// <summary>
	/// Stopping the fader's animation first keeps a running clip such as "Lightning" from
	/// overwriting the colour set here. The tint is half-transparent black normally and
	/// half-transparent red after a defeat.
	/// </summary>
	public void FaderOn () {
		fader.animation.Stop();
		Vector3 faderPos = fader.position;
		faderPos.z = -0.83f;
		fader.position = faderPos;
		if(defeat == false) fader.renderer.material.color = new Vector4(0, 0, 0, 0.5f);
		else fader.renderer.material.color = new Vector4(1, 0, 0, 0.5f);
		fader.renderer.enabled = true;
	}
	
	public void FaderOff () {
		fader.renderer.enabled = false;
		Vector3 faderPos = fader.position;
		faderPos.z = -0.83f;
		fader.position = faderPos;
	}
	
	/// <summary>
	/// Normal pauses turn the texts grey and the timer dark yellow. After a defeat the texts turn
	/// pink and the timer orange.
	/// </summary>
	public void DimText () {
		if(defeat == false) {
			for(int i = 0; i <= 5; i++) {
				mainScreenTxt[i].GetComponent<Text_Color>().color = Color.gray;
				mainScreenTxt[i].GetComponent<Text_Color>().UpdateColor();
			}
			transform.GetComponent<Stopwatch>().timeStyle.normal.textColor = new Color(0.5f, 0.5f, 0, 1);
		}
		else {
			for(int i = 0; i <= 5; i++) {
				mainScreenTxt[i].GetComponent<Text_Color>().color = new Color(1, 0.5f, 0.5f, 1);
				mainScreenTxt[i].GetComponent<Text_Color>().UpdateColor();
			}
			transform.GetComponent<Stopwatch>().timeStyle.normal.textColor = new Color(1, 0.5f, 0, 1);
		}
	}
	
	/// <summary>
	/// Returns all six texts to white and the Stopwatch time style to yellow. This is the
	/// counterpart of DimText.
	/// </summary>
	public void LightenText () {
		for(int i = 0; i <= 5; i++) {
			mainScreenTxt[i].GetComponent<Text_Color>().color = Color.white;
			mainScreenTxt[i].GetComponent<Text_Color>().UpdateColor();
		}
		transform.GetComponent<Stopwatch>().timeStyle.normal.textColor = Color.yellow; 
	}
	
	/// <summary>
	/// Loads the starting score for the mode: savedScore for mode 0, the matching tournament score
	/// for modes 1 to 6, and 0 for mode 7. The bank is always reloaded from savedBank, so bank
	/// changes made since the last save are dropped when a lane restarts.
	/// </summary>
	public void SavedScoreToScreen () {
		Player player = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		if(gameMode == 0) player.currScore = player.savedScore;
		if(gameMode == 1) player.currScore = player.normTournScore;
		if(gameMode == 2) player.currScore = player.advTournScore;
		if(gameMode == 3) player.currScore = player.hardTournScore;
		if(gameMode == 4) player.currScore = player.normGTournScore;
		if(gameMode == 5) player.currScore = player.advGTournScore;
		if(gameMode == 6) player.currScore = player.hardGTournScore;
		if(gameMode == 7) player.currScore = 0;
		player.currBank = player.savedBank;
        mainScreenTxt[0].GetComponent<Score>().UpdateScore();
		BankUpdate();
	}
	
	/// <summary>
	/// Saves only a new best. A score equal to the stored one is not written.
	/// </summary>
	public void SurvivalScore () {
		Player player = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		if(player.currScore > player.survivalScore) {
			player.survivalScore = player.currScore;
			playList.GetComponent<Player_List>().SaveSurvivalScore();
		}
	}
	
	/// <summary>
	/// Writes the player name to the HUD text, its shadow and the menu label, then refreshes the
	/// bank text.
	/// </summary>
	public void SetPlayerText () {
		Player player = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
        mainScreenTxt[2].GetComponent<GUIText>().text = player.playerName;
		playerTxtShadow.GetComponent<GUIText>().text = player.playerName;
		menuPlayerTxt.GetComponent<GUIText>().text = player.playerName;
        BankUpdate();
	}
	
	/// <summary>
	/// "C0" formats as whole currency in the current culture; for example 1250 shows as $1,250
	/// under en-US. In mode 7 every bank change is saved immediately. Other modes save the bank in
	/// LaneTransition or BuyItem.
	/// </summary>
	public void BankUpdate () {
		Player player = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
        mainScreenTxt[1].GetComponent<GUIText>().text = player.currBank.ToString("C0");
		bankTxtProShop.GetComponent<GUIText>().text = player.currBank.ToString("C0");
		if(gameMode == 7) {
			player.savedBank = player.currBank;
			playList.GetComponent<Player_List>().SaveBank();
		}
	}
	
	/// <summary>
	/// Brings elements 0 and 1 back to x 0 and elements 2 and 3 to y 0. Element 5, which GUIOff
	/// moves to x -1, is not restored here.
	/// </summary>
	public void TextOn () {
		Vector3 txt0Pos = mainScreenTxt[0].transform.position;
		txt0Pos.x = 0;
		mainScreenTxt[0].transform.position = txt0Pos;
		Vector3 txt1Pos = mainScreenTxt[1].transform.position;
		txt1Pos.x = 0;
		mainScreenTxt[1].transform.position = txt1Pos;
		Vector3 txt2Pos = mainScreenTxt[2].transform.position;
		txt2Pos.y = 0;
		mainScreenTxt[2].transform.position = txt2Pos;
		Vector3 txt3Pos = mainScreenTxt[3].transform.position;
		txt3Pos.y = 0;
		mainScreenTxt[3].transform.position = txt3Pos;
	}
	
	/// <summary>
	/// Rewinds "Progress Bar" and sets its speed to 0, so playing it holds the bar on its first
	/// frame.
	/// </summary>
	public void ResetProgressBar () {
		progBar.animation.Rewind();
		progBar.animation["Progress Bar"].speed = 0;
		progBar.animation.Play();
	}
	
	public void ChangePlayerColOn () {
		for(int i = 0; i <= 10; i++)
			chngPlyrWinCol[i].collider.enabled = true;
	}
	
	public void ChangePlayerColOff () {
		for(int i = 0; i <= 10; i++)
			chngPlyrWinCol[i].collider.enabled = false;
	}
	
	/// <summary>
	/// Unlocked tournaments get their normal texture and a collider. Locked ones get the lock
	/// texture and no collider.
	/// </summary>
	public void TournColOn () {
		Player player = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
			for(int i = 0; i <= 5; i++) {
				if(player.tournLocks[i] == false) {
					tournColl[i].renderer.material.SetTexture("_MainTex", tournNormTex[i]);
					tournColl[i].collider.enabled = true;
				}
				else {
					tournColl[i].renderer.material.SetTexture("_MainTex", tournLockTex[i]);
					tournColl[i].collider.enabled = false;
				}
			}
	}

	public void TournColOff () {
		for(int i = 0; i <= 5; i++)
			tournColl[i].collider.enabled = false;
	}

	/// <summary>
	/// Waits on unscaled time, so unlike WaitForSeconds it still finishes while Pause has timeScale
	/// at 0.
	/// </summary>
	public IEnumerator YieldTimer (float time) {
		float deadline = Time.realtimeSinceStartup + time;
		while (deadline > Time.realtimeSinceStartup) {
		    yield return null;
		}
	}
	
	/// <summary>
	/// Keeps the strike popup active for exactly the length of its default animation clip, with
	/// misc sound 4 and the fader's "Lightning" clip. The two popup coroutines below follow the
	/// same pattern.
	/// </summary>
	public IEnumerator StrikeAnim () {
		MiscSFX(4);
		fader.animation.Play("Lightning");
		strike.gameObject.SetActive(true);
		yield return new WaitForSeconds(strike.animation.clip.length);
		strike.gameObject.SetActive(false);
	}
	
	public IEnumerator StreakBallAnim () {
		streakPopup.gameObject.SetActive(true);
		yield return new WaitForSeconds(streakPopup.animation.clip.length);
		streakPopup.gameObject.SetActive(false);
	}
	
	public IEnumerator GutterBallAnim () {
		gutterPopup.gameObject.SetActive(true);
		yield return new WaitForSeconds(gutterPopup.animation.clip.length);
		gutterPopup.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Forces all three popups off. Their coroutines may still be waiting, or stalled by timeScale
	/// 0, when a lane ends.
	/// </summary>
	public void DeactivatePopUps () {
		strike.gameObject.SetActive(false);
		streakPopup.gameObject.SetActive(false);
		gutterPopup.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Mode 0 maps rank to a title: 0 to 14 Amateur, 15 to 29 Semi-Pro, 30 to 44 Pro, 45 to 59
	/// All-Star, 60 Hall of Famer. A rank outside 0 to 60 leaves the old text. Other modes clear
	/// the title and raise the text to y 0.036, and mode 7 also shows the survival best.
	/// </summary>
	public void ObjectiveTextOn () {
		Player player = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		hiScoreTxt.GetComponent<GUIText>().text = string.Empty;
		if(gameMode == 0)
		{	
			if(player.rank >= 0 && player.rank < 15) rankTxt.GetComponent<GUIText>().text = "Amateur";
			if(player.rank > 14 && player.rank < 30) rankTxt.GetComponent<GUIText>().text = "Semi-Pro";
			if(player.rank > 29 && player.rank < 45) rankTxt.GetComponent<GUIText>().text = "Pro";
			if(player.rank > 44 && player.rank < 60) rankTxt.GetComponent<GUIText>().text = "All-Star";
			if(player.rank == 60) rankTxt.GetComponent<GUIText>().text = "Hall of Famer";
			Vector3 objYPos = objTxt.position;
			objYPos.y = 0;
			objTxt.position = objYPos;
		}
		else {
			rankTxt.GetComponent<GUIText>().text = string.Empty;
			Vector3 tournPos = objTxt.position;
			tournPos.y = 0.036f;
			objTxt.position = tournPos;
		}		
		if(gameMode == 7) hiScoreTxt.GetComponent<GUIText>().text = player.survivalScore.ToString("n0"); 
		rankBar.animation.Play();
		// Freezes the rank bar clip at rank/60 seconds; for example, rank 30 holds it 0.5 s into
		// the clip. Play is called before time and speed are set, so the clip starts and then
		// stops at that frame.
		rankBar.animation["GUI_Rank_Progress bar"].time = player.rank * 0.016666668f;
		rankBar.animation["GUI_Rank_Progress bar"].speed = 0;
		// x 0 brings the objective text on screen, and ObjectiveTextOff sends it back to x 4.
		Vector3 objXPos = objTxt.position;
		objXPos.x = 0;
		objTxt.position = objXPos;
	}
	
	public void ObjectiveTextOff () {
		Vector3 objXPos = objTxt.position;
		objXPos.x = 4;
		objTxt.position = objXPos;
		awardTxt.GetComponent<GUIText>().text = string.Empty;
	}
	
	/// <summary>
	/// Music 0 plays once without looping. defeat is set before Pause so the fader turns red and
	/// the texts pink. In mode 7 the run's score is offered as a new survival best.
	/// </summary>
	public void Defeat () {
		PlaySong(0, false);
		defeat = true;
		Pause();
		if(gameMode == 7) SurvivalScore();
		if(defeatType == 1) defeatWin.renderer.material.SetTexture("_MainTex", defeat1Tex);
		else if(defeatType == 2) defeatWin.renderer.material.SetTexture("_MainTex", defeat2Tex);
		else if(defeatType == 3) defeatWin.renderer.material.SetTexture("_MainTex", defeat3Tex);
		ClearSmallScore();
		DeactivatePopUps();
		defeatWin.gameObject.SetActive(true);
	}

	/// <summary>
	/// Finds the four small score labels by name in the current scene, so all four must exist
	/// there. It also blanks the survival bonus text and its shadow.
	/// </summary>
	public void ClearSmallScore () {
		GameObject score1 = GameObject.Find("GUI Text_Score_Small 1");
		GameObject scoreShad1 = GameObject.Find("GUI Text_Score_Small_shadow 1");
		GameObject score2 = GameObject.Find("GUI Text_Score_Small 2");
		GameObject scoreShad2 = GameObject.Find("GUI Text_Score_Small_shadow 2");
		score1.GetComponent<GUIText>().text = string.Empty;
		scoreShad1.GetComponent<GUIText>().text = string.Empty;
		score2.GetComponent<GUIText>().text = string.Empty;
		scoreShad2.GetComponent<GUIText>().text = string.Empty;
		bonusTxt.GetComponent<GUIText>().text = string.Empty;
		bonusTxtShad.GetComponent<GUIText>().text = string.Empty;
	}
	
	/// <summary>
	/// Ends a won lane: it freezes input, builds the result line and decides bonusMet from
	/// Lane_Rules, picks the award text, loads transLane, and then starts ObjReward and BonusReward
	/// on this persistent object. Every scene lookup happens before LoadLevel, while the lane's
	/// objects still exist.
	/// </summary>
	public void Victory () {
		Player player = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		Lane_Rules laneRules = GameObject.Find("Ln_Rules").GetComponent<Lane_Rules>();
		// A lane whose objective limit type is 1 has its running stopwatch stopped.
		if(laneRules.objLimitType == 1) transform.GetComponent<Stopwatch>().timeStarted = false;
		GameObject nextBall = GameObject.FindWithTag("next_ball");
		GameObject nextBallShad = GameObject.Find("Next Ball Shadow");
		nextBall.renderer.enabled = false;
		nextBallShad.GetComponent<Projector>().enabled = false;
		GameObject ballClickPln = GameObject.Find("Ball Click Plane");
		ballClickPln.collider.enabled = false;
		SideBtnsOff();
		// Elapsed lane time splits into whole minutes and seconds. For example, 125.4 s gives 2
		// and 5, formatted "2:05".
		int minutes = (int)((Time.time - transform.GetComponent<Stopwatch>().laneStartTime) / 60);
		int seconds = (int)((Time.time - transform.GetComponent<Stopwatch>().laneStartTime) % 60);
		string actualTime = string.Format("{0:0}:{1:00}", minutes, seconds);
		ballThrow ballThrow = GameObject.FindWithTag("curr_ball").GetComponent<ballThrow>();
		FoulLine foulLine = GameObject.FindWithTag("foul_line").GetComponent<FoulLine>();
		bonusMet = false;
		// Each bonusType compares one statistic with laneRules.bonus. Types 0 and 7 must reach it,
		// type 1 is a number of seconds not to exceed, and types 2, 4, 5 and 6 are counts not to
		// exceed. Type 3 is a required gain over savedScore; for example, saved 10,000 with bonus
		// 5,000 needs 15,000. An unknown type leaves bonusMet false and the result text unchanged.
		if(laneRules.bonusType == 0) {
			if(ballThrow.strikesTotal == 1)
				resultTxt.GetComponent<GUIText>().text = "You scored " + ballThrow.strikesTotal + " Strike.";
			else resultTxt.GetComponent<GUIText>().text = "You scored " + ballThrow.strikesTotal + " Strikes.";
			if(ballThrow.strikesTotal >= laneRules.bonus) bonusMet = true;
		}
		if(laneRules.bonusType == 1) {
			resultTxt.GetComponent<GUIText>().text = "You finished in " + actualTime + ".";
			int elapsedSeconds = Mathf.FloorToInt(Time.time - transform.GetComponent<Stopwatch>().laneStartTime);
			if(elapsedSeconds <= laneRules.bonus) bonusMet = true;
		}
		if(laneRules.bonusType == 2) {
			resultTxt.GetComponent<GUIText>().text = "You threw " + ballThrow.ballTotal + " balls.";
			if(ballThrow.ballTotal <= laneRules.bonus) bonusMet = true;
		}
		if(laneRules.bonusType == 3) {
			resultTxt.GetComponent<GUIText>().text = "You raised your score to " +  player.currScore.ToString("n0") + ".";
			if(player.currScore >= laneRules.bonus + player.savedScore) bonusMet = true;
		}
		if(laneRules.bonusType == 4) {
			if(ballThrow.missTotal == 1)
				resultTxt.GetComponent<GUIText>().text = "You threw " + ballThrow.missTotal + " ball without scoring.";
			else resultTxt.GetComponent<GUIText>().text = "You threw " + ballThrow.missTotal + " balls without scoring.";
			if(ballThrow.missTotal <= laneRules.bonus) bonusMet = true;
		}
		if(laneRules.bonusType == 5) {
			if(foulLine.warnings == 1)
				resultTxt.GetComponent<GUIText>().text = "You received " + foulLine.warnings + " foul line warning.";
			else resultTxt.GetComponent<GUIText>().text = "You received " + foulLine.warnings + " foul line warnings.";
			if(foulLine.warnings <= laneRules.bonus) bonusMet = true;
		}
		if(laneRules.bonusType == 6) {
			if(ballThrow.specialTotal == 1)
				resultTxt.GetComponent<GUIText>().text = "You threw " + ballThrow.specialTotal + " special ball.";
			else resultTxt.GetComponent<GUIText>().text = "You threw " + ballThrow.specialTotal + " special balls.";
			if(ballThrow.specialTotal <= laneRules.bonus) bonusMet = true;
		}
		if(laneRules.bonusType == 7) {
			resultTxt.GetComponent<GUIText>().text = string.Empty;
			if(player.currScore >= laneRules.bonus) bonusMet = true;
		}
		// The bonus payout follows the same rank tiers as the titles: $5, $10, $20, $40, then $50
		// at rank 60.
		if(player.rank >= 0 && player.rank < 15) bonusMoney = 5;
		if(player.rank > 14 && player.rank < 30) bonusMoney = 10;
		if(player.rank > 29 && player.rank < 45) bonusMoney = 20;
		if(player.rank > 44 && player.rank < 60) bonusMoney = 40;
		if(player.rank == 60) bonusMoney = 50;
		// At rank 60 without the bonus, awardTxt keeps whatever it held. Tournaments and other
		// modes always clear it.
		if(gameMode == 0) {
			if(player.rank < 60) {
				if(bonusMet == true) awardTxt.GetComponent<GUIText>().text = "Rank + 1 / You have earned a bonus of $" + bonusMoney + ".";
				else awardTxt.GetComponent<GUIText>().text = "Your rank has increased by 1.";
			}
			else {
				if(bonusMet == true) awardTxt.GetComponent<GUIText>().text = "You have earned a bonus of $" + bonusMoney + ".";
			}
		}
		else awardTxt.GetComponent<GUIText>().text = string.Empty;
		vicResetScene = Application.loadedLevelName;
		ClearSmallScore();
		Application.LoadLevel(transLane);
		// The result buttons and all reward marks start hidden. The two reward coroutines reveal
		// them and re-enable the buttons.
		resetVicBtn.collider.enabled = false;
		nextBtn.collider.enabled = false;
		objCheck.renderer.enabled = false;
		bonusCheckWhite.renderer.enabled = false;
		bonusCheck.renderer.enabled = false;
		bonusXWhite.renderer.enabled = false;
		bonusX.renderer.enabled = false;
		trophy.renderer.enabled = false;
		StartCoroutine(ObjReward());
		StartCoroutine(BonusReward());
	}
	
	/// <summary>
	/// In mode 0 this adds the rank (capped at 60) and any bonus money, and uses the main victory
	/// texture and mark positions. Tournaments and other modes use the other texture and positions.
	/// After 0.25 s it dims the screen, stops the music, plays sound 23, shows the window and the
	/// objective text, and reveals the objective check 0.125 s later.
	/// </summary>
	public IEnumerator ObjReward () {
		Player currPlayer = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		// Taken before the increment so that ResetRank can undo it.
		currRank = currPlayer.rank;
		if(gameMode == 0) {
			if(currPlayer.rank < 60) currPlayer.rank = (currPlayer.rank + 1);
			if(bonusMet == true) currPlayer.currBank += bonusMoney;
	        BankUpdate();
			victoryWin.renderer.material.SetTexture("_MainTex", vicWinTex);
			float objY = 0.02068902f;
			float bonusY = -0.002621258f;
			Vector3 objCheckPos = objCheck.localPosition;
			objCheckPos.y = objY;
			objCheck.localPosition = objCheckPos;
			Vector3 objCheckWhitePos = objCheckWhite.localPosition;
			objCheckWhitePos.y = objY;
			objCheckWhite.localPosition = objCheckWhitePos;
			Vector3 bonusCheckPos = bonusCheck.localPosition;
			bonusCheckPos.y = bonusY;
			bonusCheck.localPosition = bonusCheckPos;
			Vector3 bonusCheckWhitePos = bonusCheckWhite.localPosition;
			bonusCheckWhitePos.y = bonusY;
			bonusCheckWhite.localPosition = bonusCheckWhitePos;
			Vector3 bonusXPos = bonusX.localPosition;
			bonusXPos.y = bonusY;
			bonusX.localPosition = bonusXPos;
			Vector3 bonusXWhitePos = bonusXWhite.localPosition;
			bonusXWhitePos.y = bonusY;
			bonusXWhite.localPosition = bonusXWhitePos;
		}
		else {
			victoryWin.renderer.material.SetTexture("_MainTex", vicTWinTex);
			float objY = 0.02904268f;
			float bonusY = 0.005732402f;
			Vector3 objCheckPos = objCheck.localPosition;
			objCheckPos.y = objY;
			objCheck.localPosition = objCheckPos;
			Vector3 objCheckWhitePos = objCheckWhite.localPosition;
			objCheckWhitePos.y = objY;
			objCheckWhite.localPosition = objCheckWhitePos;
			Vector3 bonusCheckPos = bonusCheck.localPosition;
			bonusCheckPos.y = bonusY;
			bonusCheck.localPosition = bonusCheckPos;
			Vector3 bonusCheckWhitePos = bonusCheckWhite.localPosition;
			bonusCheckWhitePos.y = bonusY;
			bonusCheckWhite.localPosition = bonusCheckWhitePos;
			Vector3 bonusXPos = bonusX.localPosition;
			bonusXPos.y = bonusY;
			bonusX.localPosition = bonusXPos;
			Vector3 bonusXWhitePos = bonusXWhite.localPosition;
			bonusXWhitePos.y = bonusY;
			bonusXWhite.localPosition = bonusXWhitePos;
		}
		yield return new WaitForSeconds(0.25f);
		FaderOn();
		DimText();
		DeactivatePopUps();
		musicManager.audio.Stop();
		MiscSFX(23);
		victoryWin.gameObject.SetActive(true);
		ObjectiveTextOn();
		yield return new WaitForSeconds(0.125f);
		objCheck.renderer.enabled = true;
	}
	
	/// <summary>
	/// After 0.25 s, mode 0 shows the bonus mark. A tournament shows it, with a possible trophy,
	/// only on its final lane, recognised by progress 30, 60 or 90, or 29, 59 or 89 for the G
	/// variants. After another 0.5 s the four end scenes reset the items and leave time running,
	/// while every other scene pauses. Only then do the result buttons accept clicks.
	/// </summary>
	public IEnumerator BonusReward () {
		Player currPlayer = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		yield return new WaitForSeconds(0.25f);
		if(gameMode == 0) StartCoroutine(BonusAnim());
		else if(gameMode == 1 && currPlayer.normTournProg == 30) TournamentReward();
		else if(gameMode == 2 && currPlayer.advTournProg == 60) TournamentReward();
		else if(gameMode == 3 && currPlayer.hardTournProg == 90) TournamentReward();
		else if(gameMode == 4 && currPlayer.normGTournProg == 29) TournamentReward();
		else if(gameMode == 5 && currPlayer.advGTournProg == 59) TournamentReward();
		else if(gameMode == 6 && currPlayer.hardGTournProg == 89) TournamentReward();
		yield return new WaitForSeconds(0.5f);
		if(Application.loadedLevelName == "Lane_right wall_40_end" || Application.loadedLevelName == "Lane_right wall_80_end" || Application.loadedLevelName == "Lane_right wall_120_end" || Application.loadedLevelName == "Lane_center_Galactic end") ResetUsableItems();
		else Pause();
		resetVicBtn.collider.enabled = true;
		nextBtn.collider.enabled = true;
	}
	
	/// <summary>
	/// Marks the final tournament lane for LaneTransition and shows the trophy only when the bonus
	/// was met.
	/// </summary>
	public void TournamentReward () {
		lastLane = true;
		if(bonusMet == true) trophy.renderer.enabled = true;
		StartCoroutine(BonusAnim());
	}
	
	/// <summary>
	/// Reveals the white mark and then, 0.125 s later, the coloured mark: a check when the bonus
	/// was met, an X otherwise.
	/// </summary>
	public IEnumerator BonusAnim () {
		if(bonusMet == true) {
			bonusCheckWhite.renderer.enabled = true;
			yield return new WaitForSeconds(0.125f);
			bonusCheck.renderer.enabled = true;
		}
		else {
			bonusXWhite.renderer.enabled = true;
			yield return new WaitForSeconds(0.125f);
			bonusX.renderer.enabled = true;
		}
	}
	
	/// <summary>
	/// Advances the player after a win. The demo branch at level 20 parks the HUD like GUIOff and
	/// loads "UpSell". Otherwise mode 0 gains one level and saves score and rank. Tournament modes
	/// step their progress, and on the final lane also reset the score, unlock the next tournament
	/// and count a trophy. The bank is saved in every non-demo case before cleanup. The four end
	/// scenes leave through GUIOff and a direct load; other lanes load after CamTransition's delay.
	/// </summary>
	public void LaneTransition () {
		Player currPlayer = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		int tournIndex;
		if(demo == true && currPlayer.levelProgress == 20) {
			ObjectiveTextOff();
        	Application.LoadLevel("UpSell");
       		Time.timeScale = 1;
			Color leftBgColor = leftBg.renderer.material.color;
			leftBgColor.a = 0;
			leftBg.renderer.material.color = leftBgColor;
			Color rightBgColor = rightBg.renderer.material.color;
			rightBgColor.a = 0;
			rightBg.renderer.material.color = rightBgColor;
			for(int i = 0; i <= 5; i++) {
				Vector3 guiPos = leftGUI[i].transform.position;
				guiPos.x = 3.5f;
				leftGUI[i].transform.position = guiPos;
			}
			for(int j = 0; j <= 4; j++) {
				Vector3 itemPos = usableItems[j].transform.localPosition;
				itemPos.x = -1.2f;
				usableItems[j].transform.localPosition = itemPos;
			}
			Vector3 txt0Pos = mainScreenTxt[0].transform.position;
			txt0Pos.x = -1;
			mainScreenTxt[0].transform.position = txt0Pos;
			Vector3 txt1Pos = mainScreenTxt[1].transform.position;
			txt1Pos.x = -1;
			mainScreenTxt[1].transform.position = txt1Pos;
			Vector3 txt5Pos = mainScreenTxt[5].transform.position;
			txt5Pos.x = -1;
			mainScreenTxt[5].transform.position = txt5Pos;
			Vector3 txt2Pos = mainScreenTxt[2].transform.position;
			txt2Pos.y = -1;
			mainScreenTxt[2].transform.position = txt2Pos;
			Vector3 txt3Pos = mainScreenTxt[3].transform.position;
			txt3Pos.y = -1;
			mainScreenTxt[3].transform.position = txt3Pos;
			Vector3 streakPos = streakProgress.transform.position;
			streakPos.y = 7.05f;
			streakProgress.transform.position = streakPos;
			ClearBonusText();
			ResetUsableItems();
			laneTotal = 0;
		}
		else {
			if(gameMode == 0) {
	        	currPlayer.levelProgress = currPlayer.levelProgress + 1;
	        	playList.GetComponent<Player_List>().SaveLevelProgress();
				currPlayer.savedScore = currPlayer.currScore;
				playList.GetComponent<Player_List>().SaveScore();
				playList.GetComponent<Player_List>().SaveRank();
			}
			else {	
				if(gameMode == 1) {
					// Steps to the next listed progress value. For example, if progress equals
					// element k of the array, it becomes element k+1.
					tournIndex = System.Array.IndexOf(normTournLns, currPlayer.normTournProg);
					currPlayer.normTournProg = normTournLns[tournIndex + 1];
					// Finishing a tournament resets the carried score to 0, which is then stored
					// as that tournament's score, so the next run starts fresh.
					if(lastLane == true) {
						lastLane = false;
						currPlayer.currScore = 0;	
						// Finishing the norm tournament clears lock 1. Adv clears lock 2, normG
						// clears 4 and advG clears 5. The two hard tournaments unlock nothing.
						if(currPlayer.tournLocks[1] == true) {
							currPlayer.tournLocks[1] = false;
							playList.GetComponent<Player_List>().SaveTournLocks();
						}
						if(bonusMet == true) currPlayer.normTrophy = currPlayer.normTrophy + 1;
					}
					currPlayer.normTournScore = currPlayer.currScore;
				}
				if(gameMode == 2) {
					tournIndex = System.Array.IndexOf(advTournLns, currPlayer.advTournProg);
					currPlayer.advTournProg = advTournLns[tournIndex + 1];
					if(lastLane == true) {
						lastLane = false;
						currPlayer.currScore = 0;	
						if(currPlayer.tournLocks[2] == true) {
							currPlayer.tournLocks[2] = false;
							playList.GetComponent<Player_List>().SaveTournLocks();
						}
						if(bonusMet == true) currPlayer.advTrophy = currPlayer.advTrophy + 1;
					}
					currPlayer.advTournScore = currPlayer.currScore;
				}
				if(gameMode == 3) {
					tournIndex = System.Array.IndexOf(hardTournLns, currPlayer.hardTournProg);
					currPlayer.hardTournProg = hardTournLns[tournIndex + 1];
					if(lastLane == true) {
						lastLane = false;
						currPlayer.currScore = 0;
						if(bonusMet == true) currPlayer.hardTrophy = currPlayer.hardTrophy + 1;
					}
					currPlayer.hardTournScore = currPlayer.currScore;
				}
				if(gameMode == 4) {
					tournIndex = System.Array.IndexOf(normGTournLns, currPlayer.normGTournProg);
					currPlayer.normGTournProg = normGTournLns[tournIndex + 1];
					if(lastLane == true) {
						lastLane = false;
						currPlayer.currScore = 0;	
						if(currPlayer.tournLocks[4] == true) {
							currPlayer.tournLocks[4] = false;
							playList.GetComponent<Player_List>().SaveTournLocks();
						}
						if(bonusMet == true) currPlayer.normGTrophy = currPlayer.normGTrophy + 1;
					}
					currPlayer.normGTournScore = currPlayer.currScore;
				}
				if(gameMode == 5) {
					tournIndex = System.Array.IndexOf(advGTournLns, currPlayer.advGTournProg);
					currPlayer.advGTournProg = advGTournLns[tournIndex + 1];
					if(lastLane == true) {
						lastLane = false;
						currPlayer.currScore = 0;	
						if(currPlayer.tournLocks[5] == true) {
							currPlayer.tournLocks[5] = false;
							playList.GetComponent<Player_List>().SaveTournLocks();
						}
						if(bonusMet == true) currPlayer.advGTrophy = currPlayer.advGTrophy + 1;
					}
					currPlayer.advGTournScore = currPlayer.currScore;
				}
				if(gameMode == 6) {
					tournIndex = System.Array.IndexOf(hardGTournLns, currPlayer.hardGTournProg);
					currPlayer.hardGTournProg = hardGTournLns[tournIndex + 1];
					if(lastLane == true) {
						lastLane = false;
						currPlayer.currScore = 0;
						if(bonusMet == true) currPlayer.hardGTrophy = currPlayer.hardGTrophy + 1;
					}
					currPlayer.hardGTournScore = currPlayer.currScore;
				}
				playList.GetComponent<Player_List>().SaveTournaments();
			}
	        // Saves the bank regardless of mode, so money won on this lane survives a later
	        // restart through SavedScoreToScreen.
	        currPlayer.savedBank = currPlayer.currBank;
            playList.GetComponent<Player_List>().SaveBank();
			ResetCleanUp();
			ObjectiveTextOff();
			ResetProgressBar();
			if(Application.loadedLevelName == "Lane_right wall_40_end" || Application.loadedLevelName == "Lane_right wall_80_end" || Application.loadedLevelName == "Lane_right wall_120_end" || Application.loadedLevelName == "Lane_center_Galactic end") {
				GUIOff();
				Application.LoadLevel(nextLane);
			}
			else StartCoroutine(CamTransition());
		}
	}
	
	/// <summary>
	/// The 2.25 s wait uses scaled time, so it would stall while timeScale is 0. ResetCleanUp has
	/// already set it back to 1 before this starts.
	/// </summary>
	public IEnumerator CamTransition () {
		yield return new WaitForSeconds(2.25f);
		Application.LoadLevel(nextLane);	
	}
	
	/// <summary>
	/// Shows the unlock popup for 2 s of scaled time. The next three coroutines do the same for
	/// their own popups.
	/// </summary>
	public IEnumerator ProUnlockAnim () {
		proUnlock.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		proUnlock.gameObject.SetActive(false);
	}
	
	public IEnumerator ProNewItems () {
		proNewItems.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		proNewItems.gameObject.SetActive(false);
	}
	
	public IEnumerator SurvivalUnlockAnim () {
		survivalUnlock.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		survivalUnlock.gameObject.SetActive(false);
	}

	public IEnumerator MiniGameUnlockAnim () {
		miniGameUnlock.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		miniGameUnlock.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Shows owned items with the shared price texture 12 and others with their own price texture.
	/// Items are locked by rank tier: 2 to 4 need rank 15, 5 and 6 need 30, 7 to 9 need 45, 10 and
	/// 11 need 60. A locked tier shows its pShopRankTxt hint and lock texture, and its colliders,
	/// names and prices are hidden. Items 0 and 1 are never locked here.
	/// </summary>
	public void ProShopWindow () {
		Player player = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		for(int i = 0; i <= 11; i++) {
			if(player.items[i] == true) itemPriceObj[i].renderer.material.SetTexture("_MainTex", itemPriceTex[12]);
			else itemPriceObj[i].renderer.material.SetTexture("_MainTex", itemPriceTex[i]);
		}
		if(player.rank < 15) {
			pShopRankTxt[0].renderer.enabled = true;
			for(int i = 2; i <= 4; i++) {
				shopItems[i].renderer.material.SetTexture("_MainTex", lockTex[0]);
				shopItems[i].collider.enabled = false;
				itemTxt[i].renderer.enabled = false;
				itemPriceObj[i].renderer.enabled = false;
			}
		}
		else {
			pShopRankTxt[0].renderer.enabled = false;
			for(int i = 2; i <= 4; i++) {
				shopItems[i].renderer.material.SetTexture("_MainTex", shopItemTex[i]);
				shopItems[i].collider.enabled = true;
				itemTxt[i].renderer.enabled = true;
				itemPriceObj[i].renderer.enabled = true;
			}
		}
		if(player.rank < 30) {
			pShopRankTxt[1].renderer.enabled = true;
			for(int i = 5; i <= 6; i++) {
				shopItems[i].renderer.material.SetTexture("_MainTex", lockTex[1]);
				shopItems[i].collider.enabled = false;
				itemTxt[i].renderer.enabled = false;
				itemPriceObj[i].renderer.enabled = false;
			}
		}
		else {
			pShopRankTxt[1].renderer.enabled = false;
			for(int i = 5; i <= 6; i++) {
				shopItems[i].renderer.material.SetTexture("_MainTex", shopItemTex[i]);
				shopItems[i].collider.enabled = true;
				itemTxt[i].renderer.enabled = true;
				itemPriceObj[i].renderer.enabled = true;
			}
		}
		if(player.rank < 45) {
			pShopRankTxt[2].renderer.enabled = true;
			for(int i = 7; i <= 9; i++) {
				shopItems[i].renderer.material.SetTexture("_MainTex", lockTex[2]);
				shopItems[i].collider.enabled = false;
				itemTxt[i].renderer.enabled = false;
				itemPriceObj[i].renderer.enabled = false;
			}
		}
		else {
			pShopRankTxt[2].renderer.enabled = false;
			for(int i = 7; i <= 9; i++) {
				shopItems[i].renderer.material.SetTexture("_MainTex", shopItemTex[i]);
				shopItems[i].collider.enabled = true;
				itemTxt[i].renderer.enabled = true;
				itemPriceObj[i].renderer.enabled = true;
			}
		}
		if(player.rank < 60) {
			pShopRankTxt[3].renderer.enabled = true;
			for(int i = 10; i <= 11; i++) {
				shopItems[i].renderer.material.SetTexture("_MainTex", lockTex[3]);
				shopItems[i].collider.enabled = false;
				itemTxt[i].renderer.enabled = false;
				itemPriceObj[i].renderer.enabled = false;
			}
		}
		else {
			pShopRankTxt[3].renderer.enabled = false;
			for(int i = 10; i <= 11; i++) {
				shopItems[i].renderer.material.SetTexture("_MainTex", shopItemTex[i]);
				shopItems[i].collider.enabled = true;
				itemTxt[i].renderer.enabled = true;
				itemPriceObj[i].renderer.enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Unowned items show their price in green. Owned items show "SOLD" in red.
	/// </summary>
	public void PurchaseWinTxt () {
		Player player = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		iNameTxt.GetComponent<GUIText>().text = itemName;
		if(player.items[itemElement] == false) {
			iPriceTxt.GetComponent<Text_Color>().color = Color.green;
			iPriceTxt.GetComponent<Text_Color>().UpdateColor();
			iPriceTxt.GetComponent<GUIText>().text = itemPrice.ToString("C0");
		}
		else {
			iPriceTxt.GetComponent<Text_Color>().color = Color.red;
			iPriceTxt.GetComponent<Text_Color>().UpdateColor();
			iPriceTxt.GetComponent<GUIText>().text = "SOLD";
		}
		iDescriptTxt.GetComponent<GUIText>().text = itemDescript;
		iParen1Txt.GetComponent<GUIText>().text = itemParen1;
		iParen2Txt.GetComponent<GUIText>().text = itemParen2;
	}
	
	/// <summary>
	/// Locks the shop behind the window, then enables Buy only when the item is unowned and
	/// affordable. Upgrades 5, 6, 7 and 9 also need base item 0, 1, 2 or 4. For example, item 6
	/// without item 1 leaves Buy off whatever the bank holds. The fader moves forward to z -0.78 on
	/// layer 9 and the bank text greys.
	/// </summary>
	public void PurchaseWindowOn () {
		Player player = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		okProShopBtn.collider.enabled = false;
		for(int i = 0; i <= 11; i++)
			shopItems[i].collider.enabled = false;
		if(itemElement == 5) {
			if(player.items[0] == true) {
				if(player.items[itemElement] == false && player.currBank >= itemPrice) BuyBtnOn();
				else BuyBtnOff();
			}
			else BuyBtnOff();
		}
		else if(itemElement == 6) {
			if(player.items[1] == true) {
				if(player.items[itemElement] == false && player.currBank >= itemPrice) BuyBtnOn();
				else BuyBtnOff();
			}
			else BuyBtnOff();
		}
		else if(itemElement == 7) {
			if(player.items[2] == true) {
				if(player.items[itemElement] == false && player.currBank >= itemPrice) BuyBtnOn();
				else BuyBtnOff();
			}
			else BuyBtnOff();
		}
		else if(itemElement == 9) {
			if(player.items[4] == true) {
				if(player.items[itemElement] == false && player.currBank >= itemPrice) BuyBtnOn();
				else BuyBtnOff();
			}
			else BuyBtnOff();
		}
		else {
			if(player.items[itemElement] == false && player.currBank >= itemPrice) BuyBtnOn();
			else BuyBtnOff();
		}
		purchaseWin.gameObject.SetActive(true);
		Vector3 faderPos = fader.position;
		faderPos.z = -0.78f;
		fader.position = faderPos;
		fader.gameObject.layer = 9;
		LightenText();
		bankTxtProShop.GetComponent<Text_Color>().color = Color.gray;
		bankTxtProShop.GetComponent<Text_Color>().UpdateColor();
	}
	
	/// <summary>
	/// Shows the active Buy texture and enables the button's collider.
	/// </summary>
	public void BuyBtnOn () {
		buyBtn.renderer.material.SetTexture("_MainTex", buyBtn.GetComponent<Buy_Button>().normal);
		buyBtn.collider.enabled = true;
	}
	
	/// <summary>
	/// Shows the inactive Buy texture and disables the button's collider.
	/// </summary>
	public void BuyBtnOff () {
		buyBtn.renderer.material.SetTexture("_MainTex", buyBtn.GetComponent<Buy_Button>().inactive);
		buyBtn.collider.enabled = false;
	}
	
	/// <summary>
	/// Undoes PurchaseWindowOn: the fader goes back to z -0.83 on layer 8 and the texts return to
	/// their dimmed pause colours. Colliders 0 to 8 are re-enabled, then ProShopWindow re-applies
	/// the rank locks, which also decides whether 9 to 11 become clickable.
	/// </summary>
	public void PurchaseWindowOff () {
		purchaseWin.gameObject.SetActive(false);
		Vector3 faderPos = fader.position;
		faderPos.z = -0.83f;
		fader.position = faderPos;
		fader.gameObject.layer = 8;
		DimText();
		bankTxtProShop.GetComponent<Text_Color>().color = Color.white;
		bankTxtProShop.GetComponent<Text_Color>().UpdateColor();
		okProShopBtn.collider.enabled = true;
		for(int i = 0; i <= 8; i++)
			shopItems[i].collider.enabled = true;
		ProShopWindow();
	}
	
	/// <summary>
	/// Does not re-check price or ownership itself; it relies on PurchaseWindowOn enabling Buy only
	/// when both hold. Items and bank are saved at once, and slot textures refresh so an upgrade
	/// shows straight away.
	/// </summary>
	public void BuyItem () {
		Player player = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		player.items[itemElement] = true;
		player.currBank -= itemPrice;
		SetUsableTextures();
		playList.GetComponent<Player_List>().SaveItems();
		player.savedBank = player.currBank;
		playList.GetComponent<Player_List>().SaveBank();
		PurchaseWindowOff();
        BankUpdate();
	}
	
	/// <summary>
	/// Starts play. It restores normal time, turns on the key light if item 3 is owned, holds the
	/// conveyors, slides in the item panel, enables the ball setter and clears the fader. On a
	/// fresh start it plays the 3-2-1-bowl popups with sound 3 and waits 2.8 s. It then enables the
	/// controls and conveyors, hides the popups and sets started. The ball setter and, with item 3,
	/// the key light must exist in the scene.
	/// </summary>
	public IEnumerator Countdown () {
		Player currPlayer = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		GameObject keyLight = GameObject.Find("Ball_key light");
		GameObject backConv = GameObject.FindWithTag("back_conveyor");
		GameObject frontConv = GameObject.FindWithTag("front_conveyor");
		GameObject ballSetter = GameObject.FindWithTag("ball_setter");
		GameObject clickPlane = GameObject.Find("Ball Click Plane");
		if(currPlayer.items[3] == true) keyLight.light.enabled = true;
		Time.timeScale = 1;
		if(backConv != null ) {
			backConv.GetComponent<ConveyorMotion>().enabled = false;
			frontConv.GetComponent<ConveyorMotion>().enabled = false;
		}
		StartCoroutine(GUIRightOn());
		ballSetter.GetComponent<BallSetter>().enabled = true;
		Vector3 faderPos = fader.position;
		faderPos.z = -0.83f;
		fader.position = faderPos;
		FaderOff();
		LightenText();
		if(started == false) {
			MiscSFX(3);
			three.gameObject.SetActive(true);
			two.gameObject.SetActive(true);
			one.gameObject.SetActive(true);
			bowl.gameObject.SetActive(true);
			yield return new WaitForSeconds(2.8f);
		}
		SideBtnsOn();
		if(backConv != null) {
			backConv.GetComponent<ConveyorMotion>().enabled = true;
			frontConv.GetComponent<ConveyorMotion>().enabled = true;
		}
		if(clickPlane != null) clickPlane.collider.enabled = true;
		three.gameObject.SetActive(false);
		two.gameObject.SetActive(false);
		one.gameObject.SetActive(false);
		bowl.gameObject.SetActive(false);
		started = true;
	}
	
	/// <summary>
	/// Only tipTxt is moved; the shadow text gets the new string but keeps its own position.
	/// </summary>
	public void Tips (string txt, Vector3 pos) {
		tipTxt.GetComponent<GUIText>().text = txt;
		tipTxtShad.GetComponent<GUIText>().text = txt;
		tipTxt.transform.position = pos;
	}
	
	/// <summary>
	/// Uses the song at that index in Music_Manager.songs, looping only when repeat is true.
	/// </summary>
	public void PlaySong (int element, bool repeat) {
		musicManager.audio.clip = musicManager.GetComponent<Music_Manager>().songs[element];
		musicManager.audio.loop = repeat;
		musicManager.audio.Play();
	}
	
	/// <summary>
	/// Random.Range with integer bounds excludes the maximum, so this picks one of ballSFX 0 to 3.
	/// In the web player each one-shot is scaled by the options effects slider; other builds play
	/// at the source's own volume. The other effect methods below follow the same pattern.
	/// </summary>
	public void BallThrowSFX () {
		if(Application.isWebPlayer) sfxManager.audio.PlayOneShot(sfxManager.GetComponent<SFX_Manager>().ballSFX[Random.Range(0, 4)], optControls.GetComponent<Options_Controls>().fxSlider);
		else sfxManager.audio.PlayOneShot(sfxManager.GetComponent<SFX_Manager>().ballSFX[Random.Range(0, 4)]);
	}
	
	public void ShrinkThrowSFX () {
		if(Application.isWebPlayer) sfxManager.audio.PlayOneShot(sfxManager.GetComponent<SFX_Manager>().shrinkBallSFX[Random.Range(0, 3)], optControls.GetComponent<Options_Controls>().fxSlider);
		else sfxManager.audio.PlayOneShot(sfxManager.GetComponent<SFX_Manager>().shrinkBallSFX[Random.Range(0, 3)]);
	}
	
	/// <summary>
	/// Sets the stereo pan of the dedicated gutter source before playing it. Unlike the one-shot
	/// effects, calling Play again restarts the sound.
	/// </summary>
	public void GutterSFX (float pan) {
		sfxGutter.audio.pan = pan;
		sfxGutter.audio.Play();
	}
	
	public void PinHitSFX () {
		if(Application.isWebPlayer) sfxManager.audio.PlayOneShot(sfxManager.GetComponent<SFX_Manager>().pinSFX[Random.Range(0, 6)], optControls.GetComponent<Options_Controls>().fxSlider);
		else sfxManager.audio.PlayOneShot(sfxManager.GetComponent<SFX_Manager>().pinSFX[Random.Range(0, 6)]);
	}	
	
	public void PinToppleSFX () {
		if(Application.isWebPlayer) sfxManager.audio.PlayOneShot(sfxManager.GetComponent<SFX_Manager>().pinToppleSFX[Random.Range(0, 10)], optControls.GetComponent<Options_Controls>().fxSlider);
		else sfxManager.audio.PlayOneShot(sfxManager.GetComponent<SFX_Manager>().pinToppleSFX[Random.Range(0, 10)]);
	}
	
	public void MiscSFX (int element) {
		if(Application.isWebPlayer) sfxManager.audio.PlayOneShot(sfxManager.GetComponent<SFX_Manager>().miscSFX[element], optControls.GetComponent<Options_Controls>().fxSlider);
		else sfxManager.audio.PlayOneShot(sfxManager.GetComponent<SFX_Manager>().miscSFX[element]);
	}
	
	public void PinJumpSFX () {
		if(Application.isWebPlayer) sfxManager.audio.PlayOneShot(sfxManager.GetComponent<SFX_Manager>().pinJumpSFX[Random.Range(0, 4)], optControls.GetComponent<Options_Controls>().fxSlider);
		else sfxManager.audio.PlayOneShot(sfxManager.GetComponent<SFX_Manager>().pinJumpSFX[Random.Range(0, 4)]);
	}
	
	public void ShieldHitSFX () {
		if(Application.isWebPlayer) sfxManager.audio.PlayOneShot(sfxManager.GetComponent<SFX_Manager>().shieldHitSFX[Random.Range(0, 3)], optControls.GetComponent<Options_Controls>().fxSlider);
		else sfxManager.audio.PlayOneShot(sfxManager.GetComponent<SFX_Manager>().shieldHitSFX[Random.Range(0, 3)]);
	}
}
