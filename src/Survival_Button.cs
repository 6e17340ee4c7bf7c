/*
 * Menu button that starts survival mode: it swaps textures on hover and click, plays a click
 * sound, waits 0.1 s, then either resumes a paused survival game or resets the shared level state
 * and loads the survival lane scene.
 */
using UnityEngine;
using System.Collections;

public class Survival_Button : MonoBehaviour 
{
	public Texture normal;
	public Texture hover;
	public Texture click;
	public Texture locked;
	public Transform gm;
	
	public void OnMouseEnter ()
	{ renderer.material.SetTexture ("_MainTex", hover); }
	
	public void OnMouseExit ()
	{ renderer.material.SetTexture ("_MainTex", normal); }
	
	public IEnumerator OnMouseDown ()
	{
		gm.GetComponent<Curr_Level> ().MiscSFX (1);
		
		renderer.material.SetTexture ("_MainTex", click);
		
		yield return StartCoroutine (gm.GetComponent<Curr_Level> ().YieldTimer (0.1f));
		
		renderer.material.SetTexture ("_MainTex", normal);
		
		// A time scale of zero means play is paused; if mode 7, which Survival sets, is already
		// running it just resumes and hides this menu, otherwise time is restored before a fresh
		// run.
		if (Time.timeScale == 0)
		{
			if (gm.GetComponent<Curr_Level> ().gameMode == 7)
			{
				gm.GetComponent<Curr_Level> ().Resume();
				transform.parent.gameObject.SetActive (false);
			}
			else
			{
				Time.timeScale = 1;
				gm.GetComponent<Curr_Level> ().FaderOff();
				gm.GetComponent<Curr_Level> ().LightenText();
				Survival();
			}
		}
		else {Survival();}
	}
	
	public void Survival ()
	{
		transform.parent.gameObject.SetActive (false);
		
		// Clears lane total, bonus text, items and nuke cells on the Game Manager, and sets the
		// mode before the scene loads so the new run starts empty.
		gm.GetComponent<Curr_Level> ().laneTotal = 0;
		gm.GetComponent<Curr_Level> ().ClearBonusText();
		gm.GetComponent<Curr_Level> ().ResetUsableItems();
		gm.GetComponent<Curr_Level> ().ClearNukeCells();

		gm.GetComponent<Curr_Level> ().gameMode = 7;

		Application.LoadLevel ("Lane_center");
	}
}
