/*
 * Confirms deletion of the highlighted player slot. Hovering and clicking swap textures, and a
 * click plays MiscSFX(0) and waits 0.1 s before Delete starts as a separate coroutine. Delete
 * gives the slot a fresh Player component, calls DeletePlayer, marks the slot 0 in playerList and
 * blanks its label. It then moves the highlight bar to the first slot still marked 1. If no slot
 * is marked 1, DeleteLastCleanUp resets the menu instead. Finally it calls ChangePlayerColOn,
 * hides the delete window and saves the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class Delete_Confirm_Button : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Textures written to the material's _MainTex: hover on enter, click during the 0.1 s press,
	/// and normal on exit and after the press.
	/// </summary>
	public UnityEngine.Texture normal;
	public UnityEngine.Texture hover;
	public UnityEngine.Texture click;
	public UnityEngine.Transform createBtn;
	public UnityEngine.Transform playBtn;
	public UnityEngine.Transform changeBtn;
	public UnityEngine.Transform changeWin;
	public UnityEngine.Transform delWin;
	public UnityEngine.Transform cancelNewBtn;
	public UnityEngine.Transform playList;
	public UnityEngine.Transform playerScrnTxt;
	public UnityEngine.Transform playerScrnTxtShd;
	public UnityEngine.Transform menuPlayTxt;
	public UnityEngine.Transform hilightBar;
	public UnityEngine.Transform gm;
	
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
		((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).MiscSFX(0);
		this.renderer.material.SetTexture("_MainTex", this.click);
		// Waits for the YieldTimer coroutine to finish so the click texture is visible before it
		// reverts.
		yield return this.StartCoroutine(((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).YieldTimer(0.1f));
		this.renderer.material.SetTexture("_MainTex", this.normal);
		this.StartCoroutine(this.Delete());
	}

	public  virtual IEnumerator Delete()
	{
		Player_List playListScript = (Player_List)this.playList.GetComponent(typeof(Player_List));
		UnityEngine.Transform hilighted = playListScript.hilight;
		// Destroy only takes effect after the current frame, so until then the old Player sits
		// beside the one added next.
		UnityEngine.Object.Destroy(hilighted.GetComponent(typeof(Player)));
		hilighted.gameObject.AddComponent("Player");
		// Waiting one frame lets the old Player go, so the GetComponent below returns the new one
		// before FillArrays runs.
		yield return null;
		((Player)hilighted.GetComponent(typeof(Player))).FillArrays();
		((Player_List)this.playList.GetComponent(typeof(Player_List))).DeletePlayer();
		// A 0 marks the slot empty, and the IndexOf searches below look for slots still holding 1.
		playListScript.playerList[((Player_Hilight)hilighted.GetComponent(typeof(Player_Hilight))).element] = 0;
		((UnityEngine.GUIText)playListScript.playTxt[((Player_Hilight)hilighted.GetComponent(typeof(Player_Hilight))).element].GetComponent(typeof(UnityEngine.GUIText))).text = string.Empty;
		if (hilighted == playListScript.currPlayer)
		{
			// The first occupied slot wins. For example, playerList {0,1,1} gives 1, so the bar
			// moves to players[1]. A result of -1 means no player remains.
			int hilightSlot = System.Array.IndexOf<int>(playListScript.playerList, 1);
			if (hilightSlot == -1)
				this.DeleteLastCleanUp();
			else
			{
				this.hilightBar.position = playListScript.players[hilightSlot].position;
				playListScript.hilight = playListScript.players[hilightSlot];
			}
		}
		else
		{
			int playerSearch = System.Array.IndexOf<int>(playListScript.playerList, 1);
			if (playerSearch == -1)
				this.DeleteLastCleanUp();
			else
			{
				this.hilightBar.position = playListScript.players[playerSearch].position;
				playListScript.hilight = playListScript.players[playerSearch];
			}
		}
		((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).ChangePlayerColOn();
		this.delWin.gameObject.SetActive(false);
		((Player_List)this.playList.GetComponent(typeof(Player_List))).SavePlayerList();
	}

	/// <summary>
	/// Puts the menu into its no-player state. It nulls hilight and currPlayer, hides the change
	/// and delete windows, zeroes createSlot, sets the cancel and play button textures, blanks
	/// three labels and calls GUIOff.
	/// </summary>
	public virtual void DeleteLastCleanUp()
	{
		Player_List playListScript = (Player_List)this.playList.GetComponent(typeof(Player_List));
		playListScript.hilight = null;
		playListScript.currPlayer = null;
		// position returns a Vector3 copy, so the new y value only applies once the copy is
		// written back.
		UnityEngine.Vector3 hilightPos = this.hilightBar.position;
		hilightPos.y = 0.06082366f;
		this.hilightBar.position = hilightPos;
		this.changeWin.gameObject.SetActive(false);
		UnityEngine.Vector3 createPos = this.createBtn.position;
		createPos.y = 7.556386f;
		this.createBtn.position = createPos;
		this.delWin.gameObject.SetActive(false);
		((Change_Player_Button)this.changeBtn.GetComponent(typeof(Change_Player_Button))).createSlot = 0;
		this.cancelNewBtn.renderer.material.SetTexture("_MainTex", ((Cancel_New_Button)this.cancelNewBtn.GetComponent(typeof(Cancel_New_Button))).inactive);
		this.playBtn.renderer.material.SetTexture("_MainTex", ((Play_Button)this.playBtn.GetComponent(typeof(Play_Button))).sNormal);
		((UnityEngine.GUIText)this.playerScrnTxt.GetComponent(typeof(UnityEngine.GUIText))).text = string.Empty;
		((UnityEngine.GUIText)this.playerScrnTxtShd.GetComponent(typeof(UnityEngine.GUIText))).text = string.Empty;
		((UnityEngine.GUIText)this.menuPlayTxt.GetComponent(typeof(UnityEngine.GUIText))).text = string.Empty;
		((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).GUIOff();
	}
}
