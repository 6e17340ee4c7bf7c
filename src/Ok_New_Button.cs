/*
 * Confirms a new player's name. The button shows the inactive texture while Create_Player's
 * newPlayer is empty; otherwise a click plays sound 0, flashes the click texture, then runs OkNew.
 * OkNew writes the name and default progress values into the slot chosen by Change_Player_Button
 * and makes that player current. It then refreshes the score and player text, closes the
 * new-player and change windows and resets the create button. Last, it saves the player list,
 * name, current player, level progress and tournaments through Player_List.
 */
using UnityEngine;
using System.Collections;

public class Ok_New_Button : MonoBehaviour {

	public Texture normal;
	public Texture hover;
	public Texture click;
	public Texture inactive;

	public Transform createBtn;
	public Transform cancelBtn;
	public Transform changeWin;
	public Transform newWindow;
	public Transform changeBtn;
	public Transform playBtn;
	public Transform playList;
	public Transform playerScrnTxt;
	public Transform playerScrnTxtShd;
	public Transform menuPlayTxt;
	public Transform hilightBar;
	public Transform gm;

	void Update () {
		// Runs every frame so the texture follows newPlayer as it changes: an empty name forces
		// the inactive texture, and a non-empty one restores the normal texture unless a mouse
		// event has set hover or click.
		if (((Create_Player)createBtn.GetComponent(typeof(Create_Player))).newPlayer == "") {
			renderer.material.SetTexture ("_MainTex", inactive);
			return;
		}
		if (renderer.material.GetTexture ("_MainTex") != hover && renderer.material.GetTexture ("_MainTex") != click) {
			renderer.material.SetTexture ("_MainTex", normal);
			return;
		}
		
	}
	void OnMouseEnter () {
		// The same empty-name check as Update keeps the hover texture off a button that cannot be
		// used yet.
		if (((Create_Player)createBtn.GetComponent(typeof(Create_Player))).newPlayer == "") {
			renderer.material.SetTexture ("_MainTex", inactive);
			return;
		}
		renderer.material.SetTexture ("_MainTex", hover);
	}

	void OnMouseExit () {
		if (((Create_Player)createBtn.GetComponent(typeof(Create_Player))).newPlayer == "") {
			renderer.material.SetTexture ("_MainTex", inactive);
			return;
		}
		renderer.material.SetTexture ("_MainTex", normal);
	}

	IEnumerator OnMouseDown () {
		// With an empty name the click does nothing, not even the sound.
		if (((Create_Player)createBtn.GetComponent(typeof(Create_Player))).newPlayer != "") {
			((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX(0);
			renderer.material.SetTexture("_MainTex", click);
			yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(0.1f));
			renderer.material.SetTexture ("_MainTex", normal);
			OkNew();
		}
	}	

	public virtual void OkNew () {
		int createSlot;
		// createSlot indexes the parallel arrays playerList, players and playTxt, so it must be a
		// valid index into all three.
		createSlot = ((Change_Player_Button)changeBtn.GetComponent(typeof(Change_Player_Button))).createSlot;
		string newName;
		newName = ((Create_Player)createBtn.GetComponent(typeof(Create_Player))).newPlayer;
		
		int[] playerList;
		playerList = ((Player_List)playList.GetComponent(typeof(Player_List))).playerList;
		Transform[] players;
		players = ((Player_List)playList.GetComponent(typeof(Player_List))).players;
		Transform[] playTxt;
		playTxt = ((Player_List)playList.GetComponent(typeof(Player_List))).playTxt;
		// set name in slot
		((GUIText)playTxt[createSlot].GetComponent(typeof(GUIText))).text = newName;
		playerList[createSlot] = 1;
		// set player to defaults
		((Player)players[createSlot].GetComponent(typeof(Player))).playerName = newName;
		((Player)players[createSlot].GetComponent(typeof(Player))).levelProgress = 1;		
		((Player)players[createSlot].GetComponent(typeof(Player))).normTournProg = 6;
		((Player)players[createSlot].GetComponent(typeof(Player))).advTournProg = 36;
		((Player)players[createSlot].GetComponent(typeof(Player))).hardTournProg = 66;
		((Player)players[createSlot].GetComponent(typeof(Player))).normGTournProg = 11;
		((Player)players[createSlot].GetComponent(typeof(Player))).advGTournProg = 41;
		((Player)players[createSlot].GetComponent(typeof(Player))).hardGTournProg = 71;
		// If there is a previous current player, its currScore and currPlayer flag are cleared
		// first, so the old player no longer carries the flag once the new slot gets currPlayer =
		// 1; with no current player this step is skipped.
		if (((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer != null) {
			((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).currScore = 0;
			((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).currPlayer = 0;
		}
		((Player)players[createSlot].GetComponent(typeof(Player))).currPlayer = 1;
		
		((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer = players[createSlot];
		((Player_List)playList.GetComponent(typeof(Player_List))).hilight = players[createSlot];

		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).SavedScoreToScreen();
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).SetPlayerText();
		// The play and cancel buttons are reset to the normal textures held by their own
		// components.
		playBtn.renderer.material.SetTexture ("_MainTex", ((Play_Button)playBtn.GetComponent(typeof(Play_Button))).sNormal);
		cancelBtn.renderer.material.SetTexture ("_MainTex", ((Cancel_New_Button)cancelBtn.GetComponent(typeof(Cancel_New_Button))).normal);

		newWindow.gameObject.SetActive(false);
		((Create_Player)createBtn.GetComponent(typeof(Create_Player))).newPlayer = "";
		((Create_Player)createBtn.GetComponent(typeof(Create_Player))).newUp = false;
		// The highlight bar moves to the new player's position, matching the hilight reference set
		// above.
		hilightBar.position = players[createSlot].position;
		changeWin.gameObject.SetActive(false);
		Vector3 vec;
		vec = createBtn.position;
		// Only y changes: Vector3 is a struct, so the position is copied, edited and written back,
		// which keeps x and z.
		vec.y = 7.556386f;
		createBtn.position = vec;
		
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).GUIOff ();
		
		((Player_List)playList.GetComponent(typeof(Player_List))).SavePlayerList();
		((Player_List)playList.GetComponent(typeof(Player_List))).SaveName();
		((Player_List)playList.GetComponent(typeof(Player_List))).SaveCurr();		
		((Player_List)playList.GetComponent(typeof(Player_List))).SaveLevelProgress();
		((Player_List)playList.GetComponent(typeof(Player_List))).SaveTournaments();
	}
	public virtual void Main () {}
}
