/*
 * Closes the quit confirmation window, either by a click or by the Escape key. Both paths end in
 * CancelQuitWindow, which hides the quit window and turns the menu buttons' colliders back on.
 * Some of those buttons are gated by flags on the current player and by Time.timeScale. A click
 * plays a sound and shows the pressed texture for 0.1 seconds before acting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Cancel_Quit_Button : MonoBehaviour
{
	public Texture normal;

	public Texture hover;

	public Texture click;

	public Transform xBtn;

	public Transform chngPBtn;

	public Transform playBtn;

	public Transform survivalBtn;

	public Transform tournamentBtn;

	public Transform proBtn;

	public Transform optBtn;

	public Transform quitBtn;

	public Transform quitWindow;

	public Transform conQuitBtn;

	public Transform gm;

	public Transform playList;

	public void OnMouseEnter()
	{
		renderer.material.SetTexture("_MainTex", hover);
	}

	public void OnMouseExit()
	{
		renderer.material.SetTexture("_MainTex", normal);
	}

	public IEnumerator OnMouseDown()
	{
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX(0);
		renderer.material.SetTexture("_MainTex", click);
		yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(0.1f));
		renderer.material.SetTexture("_MainTex", normal);
		CancelQuitWindow();
	}

	public void Update()
	{
		if (UnityEngine.Input.GetKeyDown("escape"))
		{
			renderer.material.SetTexture("_MainTex", normal);
			// Escape bypasses the mouse handlers, so this control and the confirm button are both
			// reset to their normal textures here in case either was left showing hover.
			conQuitBtn.renderer.material.SetTexture("_MainTex", ((Quit_Confirm_Button)conQuitBtn.GetComponent(typeof(Quit_Confirm_Button))).normal);
			CancelQuitWindow();
		}
	}

	public void CancelQuitWindow()
	{
		// Each flag is read from the Player component on Player_List.currPlayer; while a lock is
		// set, that mode's button keeps its collider off.
		if (!((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).survivalLock)
		{
			survivalBtn.collider.enabled = true;
		}
		if (!((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).miniGameLock)
		{
			tournamentBtn.collider.enabled = true;
		}
		// The pro button needs both the player's pShopMessage flag and an unpaused timeScale of
		// exactly 1.
		if (((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).pShopMessage == true && Time.timeScale == 1f)
		{
			proBtn.collider.enabled = true;
		}
		((Play_Button)playBtn.GetComponent(typeof(Play_Button))).enabled = true;
		// The x button regains its collider only while time is stopped.
		if (Time.timeScale == 0f)
		{
			xBtn.collider.enabled = true;
		}
		chngPBtn.collider.enabled = true;
		playBtn.collider.enabled = true;
		optBtn.collider.enabled = true;
		quitBtn.collider.enabled = true;
		quitWindow.gameObject.SetActive(false);
	}
}
