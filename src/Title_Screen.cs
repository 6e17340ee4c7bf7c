/*
 * Drives the title screen: it labels the version trial or full from the Game Manager's demo flag,
 * starts the title song, loops a six-frame texture animation, and on a key press plays the fader
 * backwards, hides the text and loads the menu scene.
 */
using UnityEngine;
using System.Collections;

public class Title_Screen : MonoBehaviour 
{
	public Texture frameOne;
	public Texture frameTwo;
	public Texture frameThree;
	public Texture frameFour;
	public Texture frameFive;
	public Texture frameSix;
	
	public Transform fader;
	
	public Transform version;
	public Transform anyKey;
	
	public GameObject gm;
	
	public void Start ()
	{
		var demo = true;
		
		gm = GameObject.Find ("Game Manager");
		if (gm.GetComponent<Curr_Level> ().demo == demo)
		{version.guiText.text = "v 1.0 Trial";}
		else {version.guiText.text = "v 1.0";}
		
		gm.GetComponent<Curr_Level> ().PlaySong (1, true);
		
		StartCoroutine (TitleAnimate ());
	}
	
	public IEnumerator TitleAnimate ()
	{
		// Runs for as long as this object lives; the first two frames show 0.5 s each and the last
		// four 0.25 s, so one cycle takes 2 s.
		while (true)
		{
			renderer.material.SetTexture ("_MainTex", frameOne);
			yield return new WaitForSeconds (0.5f);
	
			renderer.material.SetTexture ("_MainTex", frameTwo);
			yield return new WaitForSeconds (0.5f);
	
			renderer.material.SetTexture ("_MainTex", frameThree);
			yield return new WaitForSeconds (0.25f);
	
			renderer.material.SetTexture ("_MainTex", frameFour);
			yield return new WaitForSeconds (0.25f);
	
			renderer.material.SetTexture ("_MainTex", frameFive);
			yield return new WaitForSeconds (0.25f);
	
			renderer.material.SetTexture ("_MainTex", frameSix);
			yield return new WaitForSeconds (0.25f);
		}
	}
	
	public void Update ()
	{
		if (Input.anyKeyDown)
		{StartCoroutine (ReverseFader());}
	}
	
	public IEnumerator ReverseFader ()
	{
		// Speed -1 with time set to the clip's length plays the fade clip from its end back to its
		// start.
		fader.animation ["Title_fader"].speed = -1;
		fader.animation ["Title_fader"].time = fader.animation ["Title_fader"].length;
		fader.animation.Play();

		// Zero alpha hides the text, since Text_Color_update reapplies its color every frame.
		version.GetComponent<Text_Color_update> ().color.a = 0;
		anyKey.GetComponent<Text_Color_update> ().color.a = 0;
		
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel ("Title-Menu");
	}
}
