/*
 * Runs the Play button on the main menu and the in-game pause menu: it swaps textures on hover and
 * click, then resumes, restarts or starts a game. OnMouseDown plays the click sound and waits 0.1
 * seconds through Curr_Level on gm, then branches on Time.timeScale, where 0 means the pause menu
 * is open. StartGame then picks a scene from the current Player's levelProgress. That Player is
 * looked up through Player_List on playList at every use, so switching profiles takes effect
 * immediately.
 */
using UnityEngine;
using System.Collections;

// This script also reads the Player Profile script 'SavePlayer' to pick the level to load.

[System.Serializable]
public class Play_Button : MonoBehaviour {

	public Texture normal;
	public Texture hover;
	public Texture click;
	public Texture sNormal;
	public Texture sHover;
	public Texture sClick;
	public Transform chngBtn;
	public Transform survivalBtn;
	public Transform tournamentBtn;
	public Transform proBtn;	
	public Transform optBtn;
	public Transform quitBtn;	
	public Transform playList;
	public Transform gm;
	
	public virtual void Start () 
	{
		// Start checks only levelProgress, not timeScale, so a player on level 1 sees the
		// s-textures as soon as the menu appears.
		if(((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).levelProgress == 1)
		renderer.material.SetTexture("_MainTex", sNormal);	
	}

	// Changes the texture for the menu items when the cursor passes over and exits them.
	public virtual void OnMouseEnter () 
	{
		// The s-texture set is used only while time runs and the player is on level 1, so a paused
		// menu always shows the plain set.
		if(Time.timeScale == 1 && ((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).levelProgress == 1)
		renderer.material.SetTexture("_MainTex", sHover);
		else	
		renderer.material.SetTexture("_MainTex", hover);
	}
	
	public virtual void OnMouseExit () 
	{
		if(Time.timeScale == 1 && ((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).levelProgress == 1)
		renderer.material.SetTexture("_MainTex", sNormal);
		else	
		renderer.material.SetTexture("_MainTex", normal);
	}
	
	// Activates the Game Manager script that soul produces each level and initiates it's functions.
	public virtual System.Collections.IEnumerator OnMouseDown () 
	{
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX(1);							// Button click audio
		if(Time.timeScale == 1 && ((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).levelProgress == 1)
		renderer.material.SetTexture("_MainTex", sClick);									// Texture change for when button is selected
		else	
		renderer.material.SetTexture("_MainTex", click);	
		// The click texture stays on for the 0.1 second wait, and the same test then picks which
		// normal texture to restore.
		yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(0.1f));
		if(Time.timeScale == 1 && ((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).levelProgress == 1)
		renderer.material.SetTexture("_MainTex", sNormal);
		else	
		renderer.material.SetTexture("_MainTex", normal);	
		
		// The first else pairs with the gameMode test and the second with this timeScale test.
		// Paused in gameMode 0, the game resumes. Paused in any other mode, the level restarts.
		// Not paused, meaning the main menu, a new game starts.
		if(Time.timeScale == 0)
		if(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).gameMode == 0)
		{
			((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Resume();
			transform.parent.gameObject.SetActive(false);
		}
		else
		{
			// In gameMode 7, the survival score is recorded before the counters are reset.
			if(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).gameMode == 7)
			((Curr_Level)gm.GetComponent(typeof(Curr_Level))).SurvivalScore();
			
			((Curr_Level)gm.GetComponent(typeof(Curr_Level))).laneTotal = 0;
			// StartCoroutine runs StartGame up to its first yield right away. By the next call,
			// gameMode is already 0 and any scene load has been requested.
			StartCoroutine(StartGame());
			((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ResetUsableItems();
			((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ClearNukeCells();
			((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ClearBonusText();	// Stops the last lane's counters
			// The pause menu had time stopped at 0, so restarting sets it back to 1 before the
			// fader and text are restored.
			Time.timeScale = 1;
			((Curr_Level)gm.GetComponent(typeof(Curr_Level))).FaderOff();
			((Curr_Level)gm.GetComponent(typeof(Curr_Level))).LightenText();
			transform.parent.gameObject.SetActive(false);
		}
		else
		{
			((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ClearNukeCells();
			StartCoroutine(StartGame());
		}
	}
	
	// Evoked when a game begins.  Loads the current level the Player is on.
	public virtual System.Collections.IEnumerator StartGame () 
	{
		// UpSell is always true, so this compares demo with true. A demo player past level 20 gets
		// the "UpSell" scene and no lane.
		var UpSell = true;
		var currPlayer = ((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player)));
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).gameMode = 0;
		
		if(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).demo == UpSell && currPlayer.levelProgress > 20)
		Application.LoadLevel("UpSell");
		
		else
		{
		// These ifs are not chained with else. Their ranges do not overlap, so each levelProgress
		// from 1 to 90 matches exactly one branch. For example, 47 matches only 45 < x < 54, which
		// loads Lane_center_gold and sets proNew3. Values outside 1 to 90 load nothing.
		if(currPlayer.levelProgress == 1)
		Application.LoadLevel("Lane_left wall");
			
		if(currPlayer.levelProgress == 31)
		{
		Application.LoadLevel("Lane_left wall_gold");	// Level 31 starts new lane gold.
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).proNew2 = true;
		}
		
		if(currPlayer.levelProgress == 61)
		Application.LoadLevel("Lane_left wall_red");	// Level 61 starts new lane red.
		
		if(currPlayer.levelProgress == 30)
		Application.LoadLevel("Lane_right wall");
		
		if(currPlayer.levelProgress == 60)
		Application.LoadLevel("Lane_right wall_gold");	// Level 60 is the last gold lane.
		
		if(currPlayer.levelProgress == 90)
		Application.LoadLevel("Lane_right wall_red");	// Level 90 is the last lane must clear level.
		
		if(currPlayer.levelProgress > 1 && currPlayer.levelProgress < 10)
		Application.LoadLevel("Lane_center");
		
		if(currPlayer.levelProgress == 10)
		Application.LoadLevel("Lane_puzzle1");		// Level 10 starts the must clear series for the first lane.
		
		if(currPlayer.levelProgress > 10 && currPlayer.levelProgress < 15)
		Application.LoadLevel("Lane_center_Galactic");
		
		if(currPlayer.levelProgress == 15)
		Application.LoadLevel("Lane_puzzle2");
		
		if(currPlayer.levelProgress == 24)
		Application.LoadLevel("Lane_puzzle3");
		
		if(currPlayer.levelProgress == 40)
		Application.LoadLevel("Lane_puzzle4");
		
		if(currPlayer.levelProgress == 45)
		Application.LoadLevel("Lane_puzzle5");	
		
		if(currPlayer.levelProgress == 54)
		Application.LoadLevel("Lane_puzzle6");	
		
		if(currPlayer.levelProgress == 70)
		Application.LoadLevel("Lane_puzzle7");	
		
		if(currPlayer.levelProgress == 75)
		Application.LoadLevel("Lane_puzzle8");
		
		if(currPlayer.levelProgress == 84)
		Application.LoadLevel("Lane_puzzle9");
		
		// proNew1 is set for every value from 16 to 23, not only 16. The same holds for proNew3
		// from 46 to 53.
		if(currPlayer.levelProgress > 15 && currPlayer.levelProgress < 24)
		{
		Application.LoadLevel("Lane_center");		// Level 16 starts a new level type.
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).proNew1 = true;
		}
		
		if(currPlayer.levelProgress > 24 && currPlayer.levelProgress < 30)
		Application.LoadLevel("Lane_center_Galactic");
		
		if(currPlayer.levelProgress > 31 && currPlayer.levelProgress < 40)
		Application.LoadLevel("Lane_center_gold");
		
		if(currPlayer.levelProgress > 40 && currPlayer.levelProgress < 45)
		Application.LoadLevel("Lane_center_Galactic");
		
		if(currPlayer.levelProgress > 45 && currPlayer.levelProgress < 54)
		{
		Application.LoadLevel("Lane_center_gold");	// Level 46 starts the 3rd new gold lane.
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).proNew3 = true;
		}
		
		if(currPlayer.levelProgress > 54 && currPlayer.levelProgress < 60)
		Application.LoadLevel("Lane_center_Galactic");
		
		if(currPlayer.levelProgress > 61 && currPlayer.levelProgress < 70)
		Application.LoadLevel("Lane_center_red");	// Level 62 starts the first new red center lane.
		
		if(currPlayer.levelProgress > 70 && currPlayer.levelProgress < 75)
		Application.LoadLevel("Lane_center_Galactic");
		
		if(currPlayer.levelProgress > 75 && currPlayer.levelProgress < 84)
		Application.LoadLevel("Lane_center_red");
		
		if(currPlayer.levelProgress > 84 && currPlayer.levelProgress < 90)
		Application.LoadLevel("Lane_center_Galactic");
		}
		
		// The parent menu object is deactivated one frame later, after the load request.
		yield return null;
		transform.parent.gameObject.SetActive(false);
	}
}
