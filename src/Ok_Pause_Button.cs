/*
 * Resume button for the pause panel. A click plays sound 0, flashes the click texture, hides the
 * parent panel and calls Curr_Level.Resume.
 */
using UnityEngine;
using System.Collections;

public class Ok_Pause_Button : MonoBehaviour {

	public Texture normal;
	public Texture hover;
	public Texture click;

	public Transform gm;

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
		// The panel is hidden before Resume, so it is already gone when play continues.
		transform.parent.gameObject.SetActive(false);
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Resume ();
	}
}
