using UnityEngine;

// This script giveds the Options menu it's functions.

[System.Serializable]
public class Options_Controls : MonoBehaviour {

	public Transform optBtn;
	public bool fScrnTogl;
	public GUIStyle toggle;
	public float musicSlider;
	public float fxSlider;
	public GUIStyle hSlider;
	public GUIStyle hSliderThumb;
	public Transform musicBar;
	public Transform fxBar;
	public Transform musicManager;
	
	public Options_Controls () 
	{
		fScrnTogl = true;
	}
	
	public virtual void OnGUI () 
	{
		// The block runs only after the options window has been opened.
		if (((Options_Button)optBtn.GetComponent(typeof(Options_Button))).optUp == true)			// Only draws an iImage in the Options menu when the bool 'optUp' is true.
		{	
			fScrnTogl = GUI.Toggle(new Rect(451, 304, 16, 18), fScrnTogl, string.Empty, toggle);
			
			musicSlider = GUI.HorizontalSlider(new Rect(331, 215, 136, 18), musicSlider, 0, 1, hSlider, hSliderThumb);
			fxSlider = GUI.HorizontalSlider(new Rect(331, 267, 136, 18), fxSlider, 0, 1, hSlider, hSliderThumb);
			
			// The slider range 0..1 maps to clip time 0..1.7 s. For example, 0.5 * 100 * 0.017
			// gives 0.85 s.
			musicBar.animation["GUI_Music_level"].time = musicSlider * 100 * 0.017f;		// Sets the progress bar for Music Volume.
			fxBar.animation["GUI_Music_level"].time = fxSlider * 100 * 0.017f;				// Sets the progress bar for SFX Volume.
		}
	}
	
	public virtual void Update () 
	{
		// These assignments run every frame while the window is up, so the sliders override any
		// volume set elsewhere.
		if (((Options_Button)optBtn.GetComponent(typeof(Options_Button))).optUp == true)			// Links the Music and Sound sliders to the menu music and UNITY AudioListener.
		{
			musicManager.audio.volume = musicSlider;
			// The effects slider sets the global AudioListener volume. That volume also scales the
			// music source.
			AudioListener.volume = fxSlider;
		}
	}
}
