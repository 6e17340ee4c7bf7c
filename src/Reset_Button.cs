/*
 * Reset button: a click plays MiscSFX(1), shows the click texture for 0.1 seconds, hides the
 * strike and streak objects, pauses through Curr_Level and then opens the reset window.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Reset_Button : MonoBehaviour {
	
	public Texture normal;
	public Texture hover;
	public Texture click;
	public Transform gm; //game manager
	public Transform resetWindow;
	public Transform fader;
	public Transform resetBtn;
	public Transform nextBtn;
	public Transform strike;
	public Transform streak;

	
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
		// Returns to the hover texture rather than normal, matching a pointer still over the
		// button.
		renderer.material.SetTexture("_MainTex", hover);
		strike.gameObject.SetActive(false);
		streak.gameObject.SetActive(false);
		gm.GetComponent<Curr_Level>().Pause();
		ResetWindow();
	}
	
	public virtual void ResetWindow () {
		gm.GetComponent<Curr_Level>().DeactivatePopUps();
		gm.GetComponent<Curr_Level>().ClearSmallScore();
		// Disabling the reset and next colliders stops their mouse events while the window is
		// open.
		resetBtn.collider.enabled = false;
		nextBtn.collider.enabled = false;
		//set resetWindow
		var faderPos = fader.position;
		// Only z of the fader changes; x and y keep their values.
		faderPos.z = -0.73f;
		fader.position = faderPos;
	
		//reactivate resetwindow
		resetWindow.gameObject.SetActive(true);
	}
}
