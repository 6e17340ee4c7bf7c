/*
 * Menu quit button: hover and click swap textures, and a click plays MiscSFX(1), waits 0.1 seconds
 * on the Curr_Level timer, then opens the quit window, first calling SurvivalScore when time is
 * stopped in game mode 7.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Quit_Button : MonoBehaviour {
	
	public Texture normal;
	public Texture hover;
	public Texture click;
	
	public Transform xBtn;
	public Transform chngPBtn;
	public Transform playBtn;
	public Transform survivalBtn;
	public Transform tournamentBtn;
	public Transform proBtn;
	public Transform optBtn;
	public Transform quitWindow;
	public Transform gm; //game manager
	
	
	public virtual void OnMouseEnter () {
		renderer.material.SetTexture("_MainTex", hover);
	}
	
	public virtual void OnMouseExit () {
		renderer.material.SetTexture("_MainTex", normal);
	}
	
	public virtual IEnumerator OnMouseDown () {
		gm.GetComponent<Curr_Level>().MiscSFX(1);
		renderer.material.SetTexture("_MainTex", click);
		yield return StartCoroutine(gm.GetComponent<Curr_Level>().YieldTimer(0.1f));
		renderer.material.SetTexture("_MainTex", normal);
		//survival score check
		if(Time.timeScale == 0 && gm.GetComponent<Curr_Level>().gameMode == 7){
			gm.GetComponent<Curr_Level>().SurvivalScore();
		}
		QuitWindow();
	}
	
	/// <summary>
	/// Turns off the Play_Button script and the colliders of every listed menu button, this one
	/// included, so none of them receives mouse events while the quit window is up; nothing here
	/// turns them back on.
	/// </summary>
	public virtual void QuitWindow () {
		playBtn.GetComponent<Play_Button>().enabled = false;
		xBtn.collider.enabled = false;
		chngPBtn.collider.enabled = false;
		playBtn.collider.enabled = false;
		survivalBtn.collider.enabled = false;
		tournamentBtn.collider.enabled = false;
		proBtn.collider.enabled = false;
		optBtn.collider.enabled = false;
		transform.collider.enabled = false;
		quitWindow.gameObject.SetActive(true);
	}
}
