/*
 * Closes the objectives panel. A click flashes the click texture, moves the parent panel to y 9,
 * hides the objective text and starts the countdown coroutine.
 */
using UnityEngine;
using System.Collections;

public class Ok_Objectives_Button : MonoBehaviour {
	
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
		// The sound plays only once Curr_Level.started is true; the rest of the click runs either
		// way.
		if (((Curr_Level)gm.GetComponent(typeof(Curr_Level))).started == true) ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX(0);
		renderer.material.SetTexture ("_MainTex", click);
		yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(0.1f));
		renderer.material.SetTexture ("_MainTex", normal);
		Vector3 vec;
		vec = transform.parent.position;
		vec.y = 9f;
		transform.parent.position = vec;
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ObjectiveTextOff();
		StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Countdown());
	}
	
	public virtual void Main () {
	}
}
