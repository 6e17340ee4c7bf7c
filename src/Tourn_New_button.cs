/*
 * Button in the tournament options window that starts the chosen tournament over: it reads the
 * stored tournament button, resets the current player's progress and score for that tournament,
 * launches it, saves the tournaments and closes the window.
 */
using UnityEngine;
using System.Collections;

public class Tourn_New_button : MonoBehaviour 
{
	public Texture normal;
	public Texture hover;
	public Texture click;
	
	public Transform gm;
	public Transform playList;
	public Transform optionsWin;
	
	public void OnMouseEnter ()
	{ renderer.material.SetTexture ("_MainTex", hover); }
	
	public void OnMouseExit ()
	{ renderer.material.SetTexture ("_MainTex", normal); }
	
	public IEnumerator OnMouseDown ()
	{
		// Both are read before the click delay, so the tournament and player are the ones current
		// when the click began.
		var tournBtn = optionsWin.GetComponent<Tourn_Opt_Win> ().tournBtn;
		Player currPlayer = playList.GetComponent<Player_List> ().currPlayer.GetComponent<Player> ();
		
		gm.GetComponent<Curr_Level> ().MiscSFX (1);
		
		renderer.material.SetTexture ("_MainTex", click);
		
		yield return StartCoroutine (gm.GetComponent<Curr_Level> ().YieldTimer (0.1f));
		
		renderer.material.SetTexture ("_MainTex", normal);
		
		// Dispatch is by the GameObject's name; each branch sets that tournament's progress to its
		// own fixed start value and its score to 0 before starting it, and a name matching none of
		// the six leaves the player unchanged but still saves and closes.
		if (tournBtn.name == "GUI_Normal_Tourney_button")
		{
			currPlayer.normTournProg = 6;
			currPlayer.normTournScore = 0;
			tournBtn.GetComponent<Normal_Tourney_button> ().NormalTourney ();
		}
		else if (tournBtn.name == "GUI_Adv_Tourney_button")
		{
			currPlayer.advTournProg = 36;
			currPlayer.advTournScore = 0;
			tournBtn.GetComponent<Adv_Tourney_button> ().AdvTourney ();
		}
		else if (tournBtn.name == "GUI_Hard_Tourney_button")
		{
			currPlayer.hardTournProg = 66;
			currPlayer.hardTournScore = 0;
			tournBtn.GetComponent<Hard_Tourney_button> ().HardTourney();
		}
		else if (tournBtn.name == "GUI_Normal_Gal_Tourney_button")
		{
			currPlayer.normGTournProg = 11;
			currPlayer.normGTournScore = 0;
			tournBtn.GetComponent<Normal_Gal_Tourney_button> ().NormalGalTourney ();
		}
		else if (tournBtn.name == "GUI_Adv_Gal_Tourney_button")
		{
			currPlayer.advGTournProg = 41;
			currPlayer.advGTournScore = 0;
			tournBtn.GetComponent<Adv_Gal_Tourney_button> ().AdvGalTourney ();
		}
		else if (tournBtn.name == "GUI_Hard_Gal_Tourney_button")
		{
			currPlayer.hardGTournProg = 71;
			currPlayer.hardGTournScore = 0;
			tournBtn.GetComponent<Hard_Gal_Tourney_button> ().HardGalTourney ();
		}
		
		playList.GetComponent<Player_List> ().SaveTournaments();

		transform.parent.gameObject.SetActive (false);
	}
}
