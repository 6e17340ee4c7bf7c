/*
 * Cancel button for the purchase window. Hovering swaps textures, and a click plays sound 0, shows
 * the click texture for 0.1 seconds, then calls PurchaseWindowOff on gm's Curr_Level.
 */
using UnityEngine;
using System.Collections;

public class Cancel_Purchase_Button : MonoBehaviour {
	
	public Texture normal, hover, click;
	public Transform gm;
	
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
		gm.GetComponent<Curr_Level>().PurchaseWindowOff();
	}
	
}
