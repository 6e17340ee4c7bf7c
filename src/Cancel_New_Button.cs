using UnityEngine;
using System.Collections;

public class Cancel_New_Button : MonoBehaviour {
	
	public Texture normal, hover, click, inactive;
	public Transform newWindow, createBtn, okBtn, delBtn, playList, play0, play1, play2, play3, play4, play5, play6, play7, gm;
	
	void Start () {
		if (playList.GetComponent<Player_List>().currPlayer == null) //If there isn't a player selected, disable the button
			renderer.material.SetTexture("_MainTex", inactive);
	}
	
	/// <summary>
	/// Hover and exit keep the inactive texture while no player is selected.
	/// </summary>
	void OnMouseEnter () {
		if (playList.GetComponent<Player_List>().currPlayer == null) //If there isn't a player selected, disable the button
			renderer.material.SetTexture("_MainTex", inactive);
		else
			renderer.material.SetTexture("_MainTex", hover);
	}
	
	void OnMouseExit () {
		if (playList.GetComponent<Player_List>().currPlayer == null) //If there isn't a player selected, disable the button
			renderer.material.SetTexture("_MainTex", inactive);
		else
			renderer.material.SetTexture("_MainTex", normal);
	}
	
	IEnumerator OnMouseDown () {
		// With no current player the click is ignored, so this window stays open until a player
		// exists.
		if (playList.GetComponent<Player_List>().currPlayer != null) { //If there is a player selected, enable the button
			gm.GetComponent<Curr_Level>().MiscSFX(0);
			renderer.material.SetTexture("_MainTex", click);
			yield return StartCoroutine(gm.GetComponent<Curr_Level>().YieldTimer(0.1f));
			renderer.material.SetTexture("_MainTex", normal);
			CancelNew();
		}
	}
	
	public void CancelNew () {
		newWindow.gameObject.SetActive(false);
		createBtn.GetComponent<Create_Player>().newUp = false;
		gm.GetComponent<Curr_Level>().ChangePlayerColOn();
		// Clearing newUp and newPlayer makes the next opening of the window start with an empty
		// name.
		createBtn.GetComponent<Create_Player>().newPlayer = "";
	}
}
