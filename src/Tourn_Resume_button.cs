/*
 * Resume button in the tournament options window: after the click sound and a 0.1 s texture flash
 * it calls the start method of the tournament stored in Tourn_Opt_Win, without first resetting
 * progress or score as the New button does, then hides the window.
 */
using UnityEngine;
using System.Collections;

public class Tourn_Resume_button : MonoBehaviour 
{
	public Texture normal;
	public Texture hover;
	public Texture click;
	
	public Transform gm;
	public Transform optionsWin;
	
	public void OnMouseEnter ()
	{ renderer.material.SetTexture ("_MainTex", hover); }
	
	public void OnMouseExit ()
	{ renderer.material.SetTexture ("_MainTex", normal); }
	
	public IEnumerator OnMouseDown ()
	{
		// Read before the delay, so the target is fixed at click time.
		var tournBtn = optionsWin.GetComponent<Tourn_Opt_Win> ().tournBtn;
	
		gm.GetComponent<Curr_Level> ().MiscSFX (1);
		
		renderer.material.SetTexture ("_MainTex", click);
		
		yield return StartCoroutine (gm.GetComponent<Curr_Level> ().YieldTimer (0.1f));
		
		renderer.material.SetTexture ("_MainTex", normal);

		// The tournament button's GameObject name picks which of the six start methods to call; an
		// unmatched name starts nothing, and the window is still closed.
		if (tournBtn.name == "GUI_Normal_Tourney_button")
		{tournBtn.GetComponent<Normal_Tourney_button> ().NormalTourney ();}
		else if (tournBtn.name == "GUI_Adv_Tourney_button")
		{tournBtn.GetComponent<Adv_Tourney_button> ().AdvTourney ();}
		else if (tournBtn.name == "GUI_Hard_Tourney_button")
		{tournBtn.GetComponent<Hard_Tourney_button> ().HardTourney ();}
		else if (tournBtn.name == "GUI_Normal_Gal_Tourney_button")
		{tournBtn.GetComponent<Normal_Gal_Tourney_button> ().NormalGalTourney ();}
		else if (tournBtn.name == "GUI_Adv_Gal_Tourney_button")
		{tournBtn.GetComponent<Adv_Gal_Tourney_button> ().AdvGalTourney ();}
		else if (tournBtn.name == "GUI_Hard_Gal_Tourney_button")
		{tournBtn.GetComponent<Hard_Gal_Tourney_button> ().HardGalTourney ();}

		transform.parent.gameObject.SetActive (false);
	}
}
