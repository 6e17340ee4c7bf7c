/*
 * Confirms a quit. A click flashes the click texture, hides the parent panel and moves bankTxt to
 * x -1. It then goes either to the main menu or to Objective_Button.Objective, depending on the
 * time scale.
 */
using UnityEngine;
using System.Collections;

public class Ok_Quit_Button : MonoBehaviour {

	public Texture normal;
	public Texture hover;
	public Texture click;

	public Transform menuBtn;
	public Transform objBtn;
	public Transform gm;
	public Transform bankTxt;
	
	void OnMouseEnter () {
		renderer.material.SetTexture ("_MainTex", hover);
	}
	
	void OnMouseExit() {
		renderer.material.SetTexture ("_MainTex", normal);
	}
	
	IEnumerator OnMouseDown() {
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX(0);
		renderer.material.SetTexture ("_MainTex", click);
		yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(0.1f));
		renderer.material.SetTexture ("_MainTex", normal);
		transform.parent.gameObject.SetActive(false);
		Vector3 vec;
		vec = bankTxt.position;
		vec.x = -1;
		bankTxt.position = vec;
		// At a time scale of exactly 1, the fader is turned off and MainMenu runs. Any other
		// value, such as 0, calls Objective on objBtn instead.
		if (Time.timeScale == 1) {
			((Curr_Level)gm.GetComponent(typeof(Curr_Level))).FaderOff();
			((Menu_Button)menuBtn.GetComponent(typeof(Menu_Button))).MainMenu();
		} else ((Objective_Button)objBtn.GetComponent(typeof(Objective_Button))).Objective();
		
	}
	
	public virtual void Main () {
	}
}
