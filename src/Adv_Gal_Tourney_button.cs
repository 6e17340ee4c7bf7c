/*
 * Menu button for the advanced galactic tournament. Hovering swaps textures. A click plays a sound
 * and shows the click texture for 0.1 seconds. It then either opens the tournament options window
 * or, at progress 41, calls AdvGalTourney directly, which resets level state on gm's Curr_Level,
 * sets gameMode to 5 and loads a scene chosen by the player's advGTournProg.
 */
using UnityEngine;
using System.Collections;

public class Adv_Gal_Tourney_button : MonoBehaviour {

	public Texture normal, hover, click, locked;
	public Transform gm, playList, optionsWin;
	
	void OnMouseEnter () {
		renderer.material.SetTexture("_MainTex", hover);
	}
	
	void OnMouseExit () {
		renderer.material.SetTexture("_MainTex", normal);
	}
	
	IEnumerator OnMouseDown () {
		
		gm.GetComponent<Curr_Level>().MiscSFX(1);
		
		Player currPlayer = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		
		renderer.material.SetTexture("_MainTex", click);
		yield return StartCoroutine(gm.GetComponent<Curr_Level>().YieldTimer(0.1f));
		
		renderer.material.SetTexture("_MainTex", normal);
		
		//Open the options window for new level
		optionsWin.GetComponent<Tourn_Opt_Win>().tournBtn = transform;
		// Only progress 41 skips the options window; every other value calls TournColOff and shows
		// the window.
		if (currPlayer.advGTournProg != 41) {
			
			gm.GetComponent<Curr_Level>().TournColOff();
			optionsWin.gameObject.SetActive(true);
		}
		else
			AdvGalTourney ();
		
	}

	public void AdvGalTourney () {
		Player currPlayer = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		gm.GetComponent<Curr_Level>().laneTotal = 0;
		if (Time.timeScale == 0) {
			Time.timeScale = 1;
			gm.GetComponent<Curr_Level>().FaderOff();
			gm.GetComponent<Curr_Level>().LightenText();
		}
		gm.GetComponent<Curr_Level>().ClearBonusText();
		gm.GetComponent<Curr_Level>().ResetUsableItems();
		gm.GetComponent<Curr_Level>().ClearNukeCells();
		gm.GetComponent<Curr_Level>().gameMode = 5;
	
		
		// The ranges don't overlap: 41–44 and 55–59 load the galactic center lane and 45 the
		// puzzle lane. Any other value loads nothing but still hides the parent.
		if (currPlayer.advGTournProg > 40 && currPlayer.advGTournProg < 45)
			Application.LoadLevel("Lane_center_Galactic");
		if (currPlayer.advGTournProg == 45)
			Application.LoadLevel("Lane_puzzle5");
		if (currPlayer.advGTournProg > 54 && currPlayer.advGTournProg < 60)
			Application.LoadLevel ("Lane_center_Galactic");
		transform.parent.gameObject.SetActive(false);
	}
	
}
