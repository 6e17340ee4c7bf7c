using UnityEngine;
using System;
using System.Collections;

// This script holds the 'Player' progress data and sets up the player profile.
// It's important to always remember the array calls start at 0.

[System.Serializable]
public class Player : MonoBehaviour {
	
	public string playerName;
	/// <summary>
	/// Only the profile with value 1 registers itself as the list's current player at startup.
	/// </summary>
	public int currPlayer;
	public int levelProgress;
	public int currBank;
	public int savedBank;
	public bool pShopMessage;
	public bool survivalLock;
	public bool miniGameLock;
	public bool[] items;
	public int currScore;
	public int savedScore;
	public int rank;
	public bool[] tournLocks;
	public int normTournProg;
	public int advTournProg;
	public int hardTournProg;
	public int normGTournProg;
	public int advGTournProg;
	public int hardGTournProg;
	public int normTournScore;
	public int advTournScore;
	public int hardTournScore;
	public int normGTournScore;
	public int advGTournScore;
	public int hardGTournScore;
	public int normTrophy;
	public int advTrophy;
	public int hardTrophy;
	public int normGTrophy;
	public int advGTrophy;
	public int hardGTrophy;
	public int survivalScore;
	
	public Player () 
	{	playerName = string.Empty; 
		// A new profile starts with survival and the mini game locked.
		survivalLock = true; 
		miniGameLock = true; 
		// Twelve items, indices 0 to 11, match the loop in FillArrays.
		items = new bool[12];			// For Pro Items unlocked.
		// Six tournament locks, indices 0 to 5.
		tournLocks = new bool[6]; 
	}
	
	public virtual System.Collections.IEnumerator Start ()
	{
		// Waits half a second before Find. "GUI_Player List" must exist by then or the lookup
		// returns null.
		yield return new WaitForSeconds (0.5f);
		GameObject playList = GameObject.Find("GUI_Player List");
		if(currPlayer == 1)
		{
		((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer = this.transform;
		((Player_List)playList.GetComponent(typeof(Player_List))).LoadLevelProgress();
		}
		
	}
	
	public virtual void FillArrays () 
	{
		for (var i = 0 ; i <= 11 ; i++)			// Sets the items array to false.
		items[i] = false;
		
		// Locks every tournament, then unlocks slots 0 and 3, so two tournaments are open on a
		// reset profile.
		for (var n = 0 ; n <= 5 ; n++)			// Sets the tournLocks array to true.
		tournLocks[n] = true;
		tournLocks[0] = false;					// [0] and [3] Off to start.
		tournLocks[3] = false;
	}
}
