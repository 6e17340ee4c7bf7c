/*
 * Opens the change-player window from a click, after a sound and 0.1 seconds of the pressed
 * texture. ChangeWindow hides this control's parent, shows the change window, calls
 * Curr_Level.ChangePlayerColOn and places createTxt next to the player list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Change_Player_Button : MonoBehaviour
{
	public Texture normal;

	public Texture hover;

	public Texture click;

	public Transform changeWindow;

	public int createSlot = 0;

	public Transform createTxt;

	public Vector3 createPos = default(Vector3);

	public Transform playList;

	public Transform gm;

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
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX(1);
		renderer.material.SetTexture("_MainTex", click);
		yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(0.1f));
		renderer.material.SetTexture("_MainTex", normal);
		ChangeWindow();
	}

	public void ChangeWindow()
	{
		transform.parent.gameObject.SetActive(false);
		changeWindow.gameObject.SetActive(true);
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ChangePlayerColOn();
		// createSlot is the index of the first element equal to 0 in Player_List.playerList, or -1
		// when no element is 0.
		createSlot = Array.IndexOf(((Player_List)playList.GetComponent(typeof(Player_List))).playerList, 0);
		if (createSlot >= 0)
		{
			Vector3 position = createTxt.position;
			// Each row is 0.28 units lower than the one before; for example, createSlot 3 gives
			// 5.63 - 0.28 * 2 = 5.07.
			position.y = 5.63f - 0.28f * (createSlot - 1);
			createTxt.position = position;
		}
		else
		{
			Vector3 position = createTxt.position;
			position.y = 7.556386f;
			createTxt.position = position;
		}
	}
}
