/*
 * Confirms a reset: after the click sound and 0.1-second click texture it records the survival
 * score in game mode 7, runs ResetCleanUp, hides its parent and loads a scene. If the victory
 * window is showing, Curr_Level's vicResetScene is loaded; otherwise the current scene is reloaded
 * by name.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Reset_Confirm_Button : MonoBehaviour {
	
	public Texture normal;
	public Texture hover;
	public Texture click;
	public Transform gm; //game manager
	public Transform resetBtn;
	public Transform nextBtn;
	public Transform victoryWin;


	public virtual void OnMouseEnter () {
		renderer.material.SetTexture("_MainTex", hover);
	}
	
	public virtual void OnMouseExit () {
		renderer.material.SetTexture("_MainTex", normal);
	}
	
	public virtual IEnumerator OnMouseDown () {
		gm.GetComponent<Curr_Level>().MiscSFX(0);
		renderer.material.SetTexture("_MainTex", click);
		yield return StartCoroutine(gm.GetComponent<Curr_Level>().YieldTimer(0.1f));
		renderer.material.SetTexture("_MainTex", normal);
		if(gm.GetComponent<Curr_Level>().gameMode == 7){
			gm.GetComponent<Curr_Level>().SurvivalScore();
		}
		gm.GetComponent<Curr_Level>().ResetCleanUp();
		transform.parent.gameObject.SetActive(false);
		if(victoryWin.gameObject.activeInHierarchy == true){
			// The lines after LoadLevel still run in this call, so the victory window is hidden
			// and, in game mode 0, ResetRank runs.
			Application.LoadLevel(gm.GetComponent<Curr_Level>().vicResetScene);
			victoryWin.gameObject.SetActive(false);
			if(gm.GetComponent<Curr_Level>().gameMode == 0)	gm.GetComponent<Curr_Level>().ResetRank();
		} else
			Application.LoadLevel(Application.loadedLevelName);
	}

}
