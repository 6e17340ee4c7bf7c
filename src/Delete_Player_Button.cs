/*
 * Opens the delete-confirmation window. Hover swaps textures, and a click plays MiscSFX(1), shows
 * the click texture and waits 0.1 s. It then activates delWindow and calls ChangePlayerColOff.
 */
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class Delete_Player_Button : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture normal;
	public UnityEngine.Texture hover;
	public UnityEngine.Texture click;
	public UnityEngine.Transform delWindow;
	public UnityEngine.Transform gm;
	
	public virtual void OnMouseEnter()
	{
		this.renderer.material.SetTexture("_MainTex", this.hover);
	}

	public virtual void OnMouseExit()
	{
		this.renderer.material.SetTexture("_MainTex", this.normal);
	}

	public virtual IEnumerator OnMouseDown()
	{
		((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).MiscSFX(1);
		this.renderer.material.SetTexture("_MainTex", this.click);
		// The window only opens after the YieldTimer coroutine completes.
		yield return this.StartCoroutine(((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).YieldTimer(0.1f));
		this.DelConfirmWindow();
	}

	public virtual void DelConfirmWindow()
	{
		this.delWindow.gameObject.SetActive(true);
		((Curr_Level)this.gm.GetComponent(typeof(Curr_Level))).ChangePlayerColOff();
	}
}
