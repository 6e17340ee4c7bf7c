/*
 * A menu button that swaps its material's main texture on hover and exit. On click it plays sound
 * 0, shows the click texture while waiting on YieldTimer(0.1f), then runs OkCredits.
 */
using UnityEngine;
using System.Collections;

public class Ok_Credits_Button : MonoBehaviour {

	public Texture normal;
	public Texture hover;
	public Texture click;
	
	public Transform optWindow;
	public Transform gm;
	public Transform optBtn;
	
	void OnMouseEnter() {
		renderer.material.SetTexture("_MainTex", hover);
	}
	
	void OnMouseExit() {
		renderer.material.SetTexture("_MainTex", normal);
	}
	
	IEnumerator OnMouseDown() {
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX(0);
		renderer.material.SetTexture("_MainTex", click);
		yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(0.1f));
		renderer.material.SetTexture("_MainTex", normal);
		OkCredits();
	}
	
	public virtual void OkCredits() {
		// Deactivating the parent hides the whole panel, this button included, before the options
		// window is reopened.
		transform.parent.gameObject.SetActive(false);
		((Options_Button)optBtn.GetComponent(typeof(Options_Button))).OptionsWindow();
	}
}
