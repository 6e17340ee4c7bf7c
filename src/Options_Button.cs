using UnityEngine;
using System.Collections;

// This script applies to the Options Button that appears on the main menu and in-game pause menu. Only the in-game options menu has the Return To Main Menu Button.

[System.Serializable]
public class Options_Button : MonoBehaviour {

	public Texture normal;
	public Texture hover;
	public Texture click;
	public Transform optWindow;
	public bool optUp;
	public Transform gm;
	public Transform musicBar;
	public Transform fxBar;
	
	public virtual void OnMouseEnter () 
	{
		renderer.material.SetTexture("_MainTex", hover);
	}
	
	public virtual void OnMouseExit () 
	{
		renderer.material.SetTexture("_MainTex", normal);
	}
	
	/// <summary>
	/// Unity runs OnMouseDown as a coroutine here, so the click texture stays up for 0.1 s before
	/// it reverts and the window opens.
	/// </summary>
	public virtual System.Collections.IEnumerator OnMouseDown () 
	{
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX(1);						// Button click audio
		renderer.material.SetTexture("_MainTex", click);									// Texture change for when button is selected
		yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(0.1f));
		renderer.material.SetTexture("_MainTex", normal);
		OptionsWindow();	
	}
	
	// Opens the options menu.
	public virtual void OptionsWindow () 
	{
		// Speed 0 then Play freezes each bar's clip at its current time. Options_Controls can then
		// scrub the bar by setting its time.
		musicBar.animation["GUI_Music_level"].speed = 0;			// Sets the Music and Sound FX progress bars to the left.
		musicBar.animation.Play();
		fxBar.animation["GUI_Music_level"].speed = 0;
		fxBar.animation.Play();
		
		// Options_Controls draws and applies its controls only while this flag is true.
		optUp = true;												// Bool optUp activates the Options menu
		
		// This also hides this button, since it sits under the same parent. The flag is set first
		// so the window still draws.
		transform.parent.gameObject.SetActive(false);												// Disables the Options and Quit buttons.
		optWindow.gameObject.SetActive(true);														// Enables the Options menu.
	}
}
