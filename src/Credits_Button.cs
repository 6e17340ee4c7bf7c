/*
 * Switches from the options window to the credits window. A click plays a sound, shows the pressed
 * texture for 0.1 seconds, then runs Credits, which clears Options_Button.optUp, hides this
 * control's parent and shows creditsWin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Credits_Button : MonoBehaviour
{
	public Texture normal;

	public Texture hover;

	public Texture click;

	public Transform gm;

	public Transform creditsWin;

	public Transform optBtn;

	public void OnMouseEnter()
	{
		renderer.material.SetTexture("_MainTex", hover);
	}

	public void OnMouseExit()
	{
		renderer.material.SetTexture("_MainTex", normal);
	}

	public IEnumerator OnMouseDown()
	{
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX(1);
		renderer.material.SetTexture("_MainTex", click);
		yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(0.1f));
		renderer.material.SetTexture("_MainTex", normal);
		Credits();
	}

	public void Credits()
	{
		((Options_Button)optBtn.GetComponent(typeof(Options_Button))).optUp = false;
		transform.parent.gameObject.SetActive(false);
		creditsWin.gameObject.SetActive(true);
	}
}
