/*
 * Starts or sets up the hard Galactic tournament. A click plays a sound, waits 0.1 s and stores
 * this button in Tourn_Opt_Win.tournBtn. At progress 71 it starts HardGalTourney directly.
 * Otherwise it calls TournColOff and shows the options window. HardGalTourney unpauses if needed,
 * resets level state, sets gameMode 6 and loads a lane chosen by progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class Hard_Gal_Tourney_button : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture normal;
	public UnityEngine.Texture hover;
	public UnityEngine.Texture click;
	public UnityEngine.Texture locked;
	public UnityEngine.Transform gm;
	public UnityEngine.Transform playList;
	public UnityEngine.Transform optionsWin;
	
	public virtual void OnMouseEnter()
	{
		this.renderer.material.SetTexture("_MainTex", this.hover);
	}

	public virtual void OnMouseExit()
	{
		this.renderer.material.SetTexture("_MainTex", this.normal);
	}

	public virtual IEnumerator OnMouseDown()
	{
		((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).MiscSFX(1);
		// Needs Player_List.currPlayer to be set, and it is read before the wait.
		Player currPlayer = (Player)((Player_List)this.playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player));
		this.renderer.material.SetTexture("_MainTex", this.click);
		yield return this.StartCoroutine(((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).YieldTimer(0.1f));
		this.renderer.material.SetTexture("_MainTex", this.normal);
		((Tourn_Opt_Win)this.optionsWin.GetComponent(typeof(Tourn_Opt_Win))).tournBtn = this.transform;
		if (currPlayer.hardGTournProg != 71)
		{
			((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).TournColOff();
			this.optionsWin.gameObject.SetActive(true);
		}
		else
			this.HardGalTourney();
	}

	public virtual void HardGalTourney()
	{
		Player currPlayer = (Player)((Player_List)this.playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player));
		((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).laneTotal = 0;
		// When paused at timeScale 0, the game is resumed and FaderOff and LightenText are called
		// before loading.
		if (UnityEngine.Time.timeScale == 0)
		{
			UnityEngine.Time.timeScale = 1f;
			((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).FaderOff();
			((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).LightenText();
		}
		((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).ClearBonusText();
		((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).ResetUsableItems();
		((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).ClearNukeCells();
		((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).gameMode = 6;
		// Progress 71–74 and 85–89 load Lane_center_Galactic, and 75 loads Lane_puzzle8. For
		// example, 80 matches no branch, so no scene is requested, yet the parent is still hidden.
		if (currPlayer.hardGTournProg > 70 && currPlayer.hardGTournProg < 75)
			UnityEngine.Application.LoadLevel("Lane_center_Galactic");
		if (currPlayer.hardGTournProg == 75)
			UnityEngine.Application.LoadLevel("Lane_puzzle8");
		if (currPlayer.hardGTournProg > 84 && currPlayer.hardGTournProg < 90)
			UnityEngine.Application.LoadLevel("Lane_center_Galactic");
		this.transform.parent.gameObject.SetActive(false);
	}
}
