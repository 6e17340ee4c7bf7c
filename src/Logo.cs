/*
 * Plays the logo animation and sends the player to the title screen. It first copies the player
 * list's saved music and effects levels into the option sliders, then applies those values to the
 * music source and the global listener volume. About 3.75 seconds after Start begins, the Title
 * Screen scene is loaded.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Logo : MonoBehaviour
{
    public Transform playList;
    public Transform optControls;
    public Transform musicManager;

    public IEnumerator Start()
    {
        ((Options_Controls)(optControls.GetComponent(typeof(Options_Controls)))).musicSlider = ((Player_List)(playList.GetComponent(typeof(Player_List)))).musicLvl;
        ((Options_Controls)(optControls.GetComponent(typeof(Options_Controls)))).fxSlider = ((Player_List)(playList.GetComponent(typeof(Player_List)))).fxLvl;

        // The logo animation starts after one second, and the volumes are set in the same frame.
        yield return new WaitForSeconds(1);
        transform.animation.Play();

        // The slider values are read back here after the wait, so any changes made to them
        // meanwhile are the ones applied.
        musicManager.audio.volume = ((Options_Controls)(optControls.GetComponent(typeof(Options_Controls)))).musicSlider;
        AudioListener.volume = ((Options_Controls)(optControls.GetComponent(typeof(Options_Controls)))).fxSlider;
        // Music is unaffected by AudioListener.volume, which holds the effects level.
        musicManager.audio.ignoreListenerVolume = true;

        yield return new WaitForSeconds(2.75f);
        Application.LoadLevel("Title Screen");
    }
    
}
