/*
 * A clickable button that gives hover and click feedback by swapping the main texture of its
 * material. On click it plays a sound, waits briefly, may record a survival score, and then
 * replaces its parent panel with the tournament win screen. That screen's six trophy labels are
 * filled from the current player's trophy counts.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Tournament_Button : MonoBehaviour
{

	public Texture normal;

	public Texture hover;

	public Texture click;

	public Texture locked;

	public Transform gm;

	public Transform playList;

	public Transform tournamentWin;

	public Transform normTrophyTxt;

	public Transform advTrophyTxt;

	public Transform hardTrophyTxt;

	public Transform normGTrophyTxt;

	public Transform advGTrophyTxt;

	public Transform hardGTrophyTxt;

	public virtual void OnMouseEnter()
	{
		renderer.material.SetTexture("_MainTex", hover);
	}

	public virtual void OnMouseExit()
	{
		renderer.material.SetTexture("_MainTex", normal);
	}

	public virtual IEnumerator OnMouseDown()
	{
		(gm.GetComponent(typeof(Curr_Level)) as Curr_Level).MiscSFX(1);
		renderer.material.SetTexture("_MainTex", click);
		// The 0.1 second wait, run through Curr_Level's timer coroutine, keeps the click texture
		// visible before the normal texture returns.
		yield return StartCoroutine((gm.GetComponent(typeof(Curr_Level)) as Curr_Level).YieldTimer(0.1f));
		renderer.material.SetTexture("_MainTex", normal);
		// SurvivalScore runs only while the game is paused (timeScale 0) and gameMode is 7, and it
		// runs before the win screen is built.
		if (Time.timeScale == 0 && (gm.GetComponent(typeof(Curr_Level)) as Curr_Level).gameMode == 7)
		{
			(gm.GetComponent(typeof(Curr_Level)) as Curr_Level).SurvivalScore();
		}
		TournamentWin();
	}

	public virtual void TournamentWin()
	{
		// The player is looked up again from Player_List.currPlayer on every call, so the labels
		// show whoever is current at click time.
		Player player = (playList.GetComponent(typeof(Player_List)) as Player_List).currPlayer.GetComponent(typeof(Player)) as Player;
		(gm.GetComponent(typeof(Curr_Level)) as Curr_Level).TournColOn();
		(normTrophyTxt.GetComponent(typeof(GUIText)) as GUIText).text = player.normTrophy.ToString();
		(advTrophyTxt.GetComponent(typeof(GUIText)) as GUIText).text = player.advTrophy.ToString();
		(hardTrophyTxt.GetComponent(typeof(GUIText)) as GUIText).text = player.hardTrophy.ToString();
		(normGTrophyTxt.GetComponent(typeof(GUIText)) as GUIText).text = player.normGTrophy.ToString();
		(advGTrophyTxt.GetComponent(typeof(GUIText)) as GUIText).text = player.advGTrophy.ToString();
		(hardGTrophyTxt.GetComponent(typeof(GUIText)) as GUIText).text = player.hardGTrophy.ToString();
		// The panel holding this button is hidden before the win window is activated.
		transform.parent.gameObject.SetActive(false);
		tournamentWin.gameObject.SetActive(true);
	}
}
