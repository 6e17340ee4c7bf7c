using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class Quit_Confirm_Button : MonoBehaviour {
	
	public Texture normal;
	public Texture hover;
	public Texture click;
	
	public Transform gm; //game manager
	
	public virtual void OnMouseEnter () {
		renderer.material.SetTexture("_MainTex", hover);
	}
	
	public virtual void OnMouseExit () {
		renderer.material.SetTexture("_MainTex", normal);
	}
	
	public virtual IEnumerator OnMouseDown () {
		gm.GetComponent<Curr_Level>().MiscSFX(0);
		renderer.material.SetTexture("_MainTex", click);
		yield return StartCoroutine(gm.GetComponent<Curr_Level>().YieldTimer(0.1f));
		#if !UNITY_EDITOR
		#if !UNITY_WEBPLAYER
		System.Diagnostics.Process.GetCurrentProcess().Kill();
		#endif
		#endif
	}
}
