/*
 * Closes the menu from an X button: plays sound 0, shows the click texture for 0.1 seconds, calls
 * Curr_Level.Resume, then hides its parent object. Its inactive texture is applied from outside,
 * by Menu_Button.MainMenu.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Menu_X_Button : MonoBehaviour
{
    public Texture normal;
    public Texture hover;
    public Texture click;
    public Texture inactive;
    public Transform gm;

    public void OnMouseEnter()
    {
        renderer.material.SetTexture("_MainTex", hover);
	}
    
    public void OnMouseExit()
    {
        renderer.material.SetTexture("_MainTex", normal);
    }

    public IEnumerator OnMouseDown()
    {
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX(0);
        renderer.material.SetTexture("_MainTex", click);
        // Resume is called only after the 0.1-second click feedback ends.
        yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(.1f));
        renderer.material.SetTexture("_MainTex", normal);

        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Resume();
        // Deactivates the parent, which hides this button along with it.
        transform.parent.gameObject.SetActive(false);
    }    
    
}
