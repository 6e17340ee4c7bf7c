/*
 * Menu button for the advanced tournament. Hovering swaps textures. A click plays a sound and
 * shows the click texture for 0.1 seconds. It then either opens the tournament options window or,
 * at progress 36, calls AdvTourney directly, which resets level state on gm's Curr_Level, sets
 * gameMode to 2 and loads a scene chosen by the player's advTournProg.
 */
using UnityEngine;
using System.Collections;

public class Adv_Tourney_button : MonoBehaviour {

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
		if (currPlayer.advTournProg != 36) {
			
			gm.GetComponent<Curr_Level>().TournColOff();
			optionsWin.gameObject.SetActive(true);
		}
		else
			AdvTourney ();
		
	}

	public void AdvTourney () {
		Player currPlayer = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>();
		gm.GetComponent<Curr_Level>().laneTotal = 0;
		// If time was frozen, it restarts time and clears the fader and dimmed text; otherwise
		// those calls are skipped.
		if (Time.timeScale == 0) {
			Time.timeScale = 1;
			gm.GetComponent<Curr_Level>().FaderOff();
			gm.GetComponent<Curr_Level>().LightenText();
		}
		gm.GetComponent<Curr_Level>().ClearBonusText();
		gm.GetComponent<Curr_Level>().ResetUsableItems();
		gm.GetComponent<Curr_Level>().ClearNukeCells();
		gm.GetComponent<Curr_Level>().gameMode = 2;
	
		// The ranges don't overlap: 32–39 and 46–53 load the gold center lane, 40 the puzzle lane
		// and 60 the right-wall lane. Any other value loads nothing but still hides the parent.
		if (currPlayer.advTournProg > 31 && currPlayer.advTournProg < 40)
			Application.LoadLevel("Lane_center_gold");
		if (currPlayer.advTournProg == 40)
			Application.LoadLevel("Lane_puzzle4");
		if (currPlayer.advTournProg > 45 && currPlayer.advTournProg < 54)
			Application.LoadLevel ("Lane_center_gold");
		if (currPlayer.advTournProg == 60)
			Application.LoadLevel ("Lane_right wall_gold");
		transform.parent.gameObject.SetActive(false);
	}
}
