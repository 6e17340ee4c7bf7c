/*
 * Close button for the tournament options window: it swaps textures on hover, and on click plays
 * sound 0, flashes the click texture for 0.1 s, hides its parent window and calls TournColOn on
 * the Game Manager.
 */
using UnityEngine;
using System.Collections;

public class Tourn_Opt_X_button : MonoBehaviour 
{
	public Texture normal;
	public Texture hover;
	public Texture click;
	
	public Transform gm;

	public void OnMouseEnter ()
	{ renderer.material.SetTexture ("_MainTex", hover); }
	
	public void OnMouseExit ()
	{ renderer.material.SetTexture ("_MainTex", normal); }
	
	public IEnumerator OnMouseDown ()
	{
		gm.GetComponent<Curr_Level> ().MiscSFX (0);
		
		renderer.material.SetTexture ("_MainTex", click);
		
		yield return StartCoroutine (gm.GetComponent<Curr_Level> ().YieldTimer (0.1f));
		
		renderer.material.SetTexture ("_MainTex", normal);
		
		transform.parent.gameObject.SetActive (false);
		
		gm.GetComponent<Curr_Level> ().TournColOn ();
	}
}
