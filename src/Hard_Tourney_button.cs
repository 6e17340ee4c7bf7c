/*
 * Starts or sets up the hard tournament. A click plays a sound, waits 0.1 s and stores this button
 * in Tourn_Opt_Win.tournBtn. At progress 66 it starts HardTourney directly. Otherwise it calls
 * TournColOff and shows the options window. HardTourney unpauses if needed, clears bonus text,
 * items and nuke cells, sets gameMode 3 and loads a lane chosen by hardTournProg.
 */
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class Hard_Tourney_button : UnityEngine.MonoBehaviour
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
		if (currPlayer.hardTournProg != 66)
		{
			((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).TournColOff();
			this.optionsWin.gameObject.SetActive(true);
		}
		else
			this.HardTourney();
	}

	public virtual void HardTourney()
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
		((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).gameMode = 3;
		// Progress 62–69 and 76–83 load Lane_center_red, 70 loads Lane_puzzle7 and 90 loads
		// Lane_right wall_red. For example, 72 matches no branch, so nothing loads.
		if (currPlayer.hardTournProg > 61 && currPlayer.hardTournProg < 70)
			UnityEngine.Application.LoadLevel("Lane_center_red");
		if (currPlayer.hardTournProg == 70)
			UnityEngine.Application.LoadLevel("Lane_puzzle7");
		if (currPlayer.hardTournProg > 75 && currPlayer.hardTournProg < 84)
			UnityEngine.Application.LoadLevel("Lane_center_red");
		if (currPlayer.hardTournProg == 90)
			UnityEngine.Application.LoadLevel("Lane_right wall_red");
		// The parent object is deactivated whether or not a scene was requested.
		this.transform.parent.gameObject.SetActive(false);
	}
}
