/*
 * Closes the reset confirmation window by a click or by Escape. CancelReset resumes play through
 * Curr_Level unless the victory window is showing, then hides this control's parent, re-enables
 * the reset and next buttons' colliders and moves the fader back in depth.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Cancel_Reset_Button : MonoBehaviour
{
	public Texture normal;

	public Texture hover;

	public Texture click;

	public Transform conRsetBtn;

	public Transform gm;

	public Transform vicWindow;

	public Transform fader;

	public Transform resetBtn;

	public Transform nextBtn;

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
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX(0);
		renderer.material.SetTexture("_MainTex", click);
		yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(0.1f));
		renderer.material.SetTexture("_MainTex", normal);
		CancelReset();
	}

	public void Update()
	{
		if (Input.GetKeyDown("escape"))
		{
			// Escape skips the mouse handlers, so the confirm button's texture is reset here as
			// well as this control's own.
			conRsetBtn.renderer.material.SetTexture("_MainTex", ((Reset_Confirm_Button)conRsetBtn.GetComponent(typeof(Reset_Confirm_Button))).normal);
			renderer.material.SetTexture("_MainTex", normal);
			CancelReset();
		}
	}

	public void CancelReset()
	{
		// While the victory window is up, play stays as it is, so Resume runs only when that
		// window is inactive in the hierarchy.
		if (!vicWindow.gameObject.activeInHierarchy)
		{
			((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Resume();
		}
		transform.parent.gameObject.SetActive(false);
		resetBtn.collider.enabled = true;
		nextBtn.collider.enabled = true;
		// Only z changes; the fader keeps its x and y.
		fader.position = new Vector3(fader.position.x, fader.position.y, -0.83f);
	}
}
