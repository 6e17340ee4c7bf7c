/*
 * Cancel button for the delete window. A click, or the Escape key, runs CancelDel, which hides the
 * window and calls ChangePlayerColOn on gm's Curr_Level.
 */
using UnityEngine;
using System.Collections;

public class Cancel_Delete_Button : MonoBehaviour {
	
	public Texture normal, hover, click;
	public Transform delWindow, conDelBtn, gm;
	
	void OnMouseEnter () {
		renderer.material.SetTexture("_MainTex", hover);
	}
	
	void OnMouseExit () {
		renderer.material.SetTexture("_MainTex", normal);
	}
	
	IEnumerator OnMouseDown () {
		gm.GetComponent<Curr_Level>().MiscSFX(0);
		renderer.material.SetTexture("_MainTex", click);
		yield return StartCoroutine(gm.GetComponent<Curr_Level>().YieldTimer(0.1f));
		renderer.material.SetTexture("_MainTex", normal);
		CancelDel();
	}
	
	void Update () {
		if (Input.GetKeyDown("escape")) {
			
			// Escape bypasses the mouse handlers, so both this button and the confirm button are
			// set back to their normal textures here in case either was left on its hover texture.
			renderer.material.SetTexture("_MainTex", normal);
			conDelBtn.renderer.material.SetTexture("_MainTex", conDelBtn.GetComponent<Delete_Confirm_Button>().normal);
			CancelDel();
		}
		
	}
	
	public void CancelDel () {
		delWindow.gameObject.SetActive(false);
		gm.GetComponent<Curr_Level>().ChangePlayerColOn();
	}
}
