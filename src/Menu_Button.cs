/*
 * Opens the main menu window from a button with hover and click textures. A press plays sound 1,
 * shows the click texture for 0.1 seconds, resets the play button, pauses through Curr_Level, then
 * runs MainMenu. MainMenu sets each menu button's texture and collider from the current Player's
 * lock flags and from Time.timeScale, and then shows the window.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Menu_Button : MonoBehaviour
{
    public Texture normal;
    public Texture hover;
    public Texture click;
    public Transform mainWindow;
    public Transform xBtn;
    public Transform playBtn;
    public Transform survivalBtn;
    public Transform tournamentBtn;
    public Transform proBtn;
    public Transform playList;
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
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX(1);
        renderer.material.SetTexture("_MainTex", click);
        // The click texture stays up for 0.1 seconds while this waits on Curr_Level.YieldTimer.
        yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(.1f));
        renderer.material.SetTexture("_MainTex", hover);

        // Reset here so that MainMenu's optional switch to sNormal starts from a known texture.
        playBtn.renderer.material.SetTexture("_MainTex", ((Play_Button)playBtn.GetComponent(typeof(Play_Button))).normal);

        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Pause();
        MainMenu();
    }
    
    public void MainMenu()
    {

        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).DeactivatePopUps();

        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ClearSmallScore();

        // The Player component comes from the player list's currPlayer.
        Player p = (Player)((Player_List)(playList.GetComponent(typeof(Player_List)))).currPlayer.GetComponent(typeof(Player));

        // Only exact timeScale values 1 and 0 are tested. With 0.5, for example, the play button
        // keeps normal, the pro shop (if unlocked) shows inactive, and the X button is inactive.
        if (Time.timeScale == 1 && p.levelProgress == 1)
            playBtn.renderer.material.SetTexture("_MainTex", ((Play_Button)playBtn.GetComponent(typeof(Play_Button))).sNormal);

        if (p.survivalLock == true)
        {
            survivalBtn.renderer.material.SetTexture("_MainTex", ((Survival_Button)survivalBtn.GetComponent(typeof(Survival_Button))).locked);
            survivalBtn.collider.enabled = false;
        }
        else
        {
            survivalBtn.renderer.material.SetTexture("_MainTex", ((Survival_Button)survivalBtn.GetComponent(typeof(Survival_Button))).normal);
            survivalBtn.collider.enabled = true;
        }

        if (p.miniGameLock == true)
        {
            tournamentBtn.renderer.material.SetTexture("_MainTex", ((Tournament_Button)tournamentBtn.GetComponent(typeof(Tournament_Button))).locked);
            tournamentBtn.collider.enabled = false;
        }
        else
        {
            tournamentBtn.renderer.material.SetTexture("_MainTex", ((Tournament_Button)tournamentBtn.GetComponent(typeof(Tournament_Button))).normal);
            tournamentBtn.collider.enabled = true;
        }

        // With pShopMessage false the pro shop button stays locked whatever the time scale is.
        if (!p.pShopMessage)
        {
            proBtn.renderer.material.SetTexture("_MainTex", ((Pro_Shop_Button)proBtn.GetComponent(typeof(Pro_Shop_Button))).locked);
            proBtn.collider.enabled = false;
        }
        else
        {
            if (Time.timeScale == 1)
            {
                proBtn.renderer.material.SetTexture("_MainTex", ((Pro_Shop_Button)proBtn.GetComponent(typeof(Pro_Shop_Button))).normal);
                proBtn.collider.enabled = true;
            }
            else
            {
                proBtn.renderer.material.SetTexture("_MainTex", ((Pro_Shop_Button)proBtn.GetComponent(typeof(Pro_Shop_Button))).inactive);
                proBtn.collider.enabled = false;
            }
        }

        // The close button works only when timeScale is 0.
        if (Time.timeScale == 0)
        {
            xBtn.renderer.material.SetTexture("_MainTex", ((Menu_X_Button)xBtn.GetComponent(typeof(Menu_X_Button))).normal);
            xBtn.collider.enabled = true;
        }
        else
        {
            xBtn.renderer.material.SetTexture("_MainTex", ((Menu_X_Button)xBtn.GetComponent(typeof(Menu_X_Button))).inactive);
            xBtn.collider.enabled = false;
        }


        // The window is shown only after every button has been set up.
        mainWindow.gameObject.SetActive(true);
    }  
    
}
