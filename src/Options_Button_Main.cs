using UnityEngine;
using System.Collections;

// This script works the same way as 'Options_Button.cs', except that it opens the Pro Shop window.

[System.Serializable]
public class Options_Button_Main : MonoBehaviour {

	public Texture normal;
	public Texture hover;
	public Texture click;
	public Transform proShopWin;
	public Transform bankTxt;
	public Transform gm;
	
	public virtual void OnMouseEnter () 
	{
		renderer.material.SetTexture("_MainTex", hover);
	}
	
	public virtual void OnMouseExit () 
	{
		renderer.material.SetTexture("_MainTex", normal);
	}
	
	public virtual System.Collections.IEnumerator OnMouseDown () 
	{
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX(1);
		renderer.material.SetTexture("_MainTex", click);									
		yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(0.1f));
		renderer.material.SetTexture("_MainTex", normal);
		ProShop();
	}
	
	// Pops Pro Shop window.
	public virtual void ProShop () 
	{
		// The parent menu is moved to y = 9 rather than deactivated, so this object keeps running.
		Vector3 parentPos = transform.parent.position;
		parentPos.y = 9;
		transform.parent.position = parentPos;
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ObjectiveTextOff();
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ProShopWindow();
		// Enabled after the Curr_Level calls, which run first.
		proShopWin.gameObject.SetActive(true);
		// Puts the bank text at x = 0 while the shop is open.
		var	bankPos = bankTxt.position;
		bankPos.x = 0;
		bankTxt.position = bankPos;
	}
}
