/*
 * Closes the tournament window and returns to the main menu. A click first plays a sound and shows
 * the pressed texture for 0.1 seconds, then runs CancelTournament.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Cancel_Tournament_Button : MonoBehaviour
{
	public Texture normal;

	public Texture hover;

	public Texture click;

	public Transform gm;

	public Transform menuBtn;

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
		CancelTournament();
	}

	public void CancelTournament()
	{
		// The window is hidden before Menu_Button.MainMenu runs, so it is already off when the
		// menu logic takes over.
		transform.parent.gameObject.SetActive(false);
		((Menu_Button)menuBtn.GetComponent(typeof(Menu_Button))).MainMenu();
	}
}
