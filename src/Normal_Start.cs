/*
 * Resets time and the Game Manager's fader and started flag, then after half a second opens the
 * new-player window or the main menu.
 */
using UnityEngine;
using System.Collections;

public class Normal_Start : MonoBehaviour 
{
	public IEnumerator Start ()
	{
		Time.timeScale = 1;
		
		GameObject playList = GameObject.Find ("GUI_Player List");
		GameObject createBtn = GameObject.Find ("GUI_Create New Player");
		GameObject gm = GameObject.Find ("Game Manager");
		
		gm.GetComponent<Curr_Level> ().FaderOff ();
		gm.GetComponent<Curr_Level> ().started = false;
		
		GameObject menuBtn = GameObject.Find ("GUI_Menu_button");
		
		yield return new WaitForSeconds (0.5f);
		
		// With no current player selected, a player must be created before the menu is shown.
		if (playList.GetComponent<Player_List> ().currPlayer == null)
		{
			createBtn.GetComponent<Create_Player> ().NewPlayerWindow ();
		}
		else 
		{menuBtn.GetComponent<Menu_Button> ().MainMenu();}
	}
}
