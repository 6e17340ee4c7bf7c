/*
 * Applies and saves the options window's settings. A click plays sound 0 and flashes the click
 * texture. OkOptions then copies the values from Options_Controls into Player_List, closes the
 * window and returns to the main menu.
 */
using UnityEngine;
using System.Collections;

public class Ok_Options_Button : MonoBehaviour {

	public Texture normal;
	public Texture hover;
	public Texture click;

	public Transform optWindow;
	public Transform menuBtn;
	public Transform optBtn;
	public Transform optCtrl;
	public Transform playList;

	public Transform gm;

	void OnMouseEnter () {
		renderer.material.SetTexture ("_MainTex", hover);
	}
	
	void OnMouseExit() {
		renderer.material.SetTexture ("_MainTex", normal);
	}
	
	IEnumerator OnMouseDown() {
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX(0);
		renderer.material.SetTexture("_MainTex", click);
		yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(0.1f));
		renderer.material.SetTexture ("_MainTex", normal);
		OkOptions();
	}
	
	public virtual void OkOptions() {
		// The fullscreen toggle is applied to the screen at once and mirrored in
		// Player_List.fullScreen so that SaveOptions can store it.
		if (((Options_Controls)optCtrl.GetComponent(typeof(Options_Controls))).fScrnTogl == true) {
			Screen.fullScreen = true;
			((Player_List)playList.GetComponent(typeof(Player_List))).fullScreen = true;
		} else {
			Screen.fullScreen = false;
			((Player_List)playList.GetComponent(typeof(Player_List))).fullScreen = false;
		}
		((Player_List)playList.GetComponent(typeof(Player_List))).musicLvl = ((Options_Controls)optCtrl.GetComponent(typeof(Options_Controls))).musicSlider;
		((Player_List)playList.GetComponent(typeof(Player_List))).fxLvl = ((Options_Controls)optCtrl.GetComponent(typeof(Options_Controls))).fxSlider;
		((Options_Button)optBtn.GetComponent(typeof(Options_Button))).optUp = false;
		// optUp is cleared before the window is hidden. SaveOptions runs last, after the music and
		// effects levels have been copied.
		optWindow.gameObject.SetActive(false);
		((Menu_Button)menuBtn.GetComponent(typeof(Menu_Button))).MainMenu();
		((Player_List)playList.GetComponent(typeof(Player_List))).SaveOptions();
	}
}
