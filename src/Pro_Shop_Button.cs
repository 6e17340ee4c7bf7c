/*
 * Shows hover and click textures, then opens the pro shop. A click plays MiscSFX(1), holds the
 * click texture for 0.1 seconds via the Curr_Level timer, restores the normal texture and only
 * then calls ProShop.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Pro_Shop_Button : MonoBehaviour {
	
	public Texture normal;
	public Texture hover;
	public Texture click;
	public Texture locked;
	public Texture inactive;
	
	public Transform proShopWin;
	public Transform bankTxt;
	public Transform gm; //game manager
	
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
		renderer.material.SetTexture("_MainTex", normal);
		ProShop();
	}
	
	public virtual void ProShop () {
		// FaderOn is skipped unless timeScale is exactly 1.
		if(Time.timeScale == 1)	gm.GetComponent<Curr_Level>().FaderOn();
		transform.parent.gameObject.SetActive(false);
		gm.GetComponent<Curr_Level>().ProShopWindow();
		proShopWin.gameObject.SetActive(true);
		// Position is a struct copy, so x is zeroed on the copy and written back; y and z keep
		// their values.
		var bankPos = bankTxt.position;
		bankPos.x = 0f;
		bankTxt.position = bankPos;
	}
}
