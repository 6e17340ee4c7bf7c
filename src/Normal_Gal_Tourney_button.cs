using UnityEngine;
using System.Collections;

[System.Serializable]
public class Normal_Gal_Tourney_button : MonoBehaviour
{

    public Texture normal;
    public Texture hover;
    public Texture click;
    public Transform gm;              // Reference to Game Manager
    public Transform playList;        // Player List in scene
    public Transform optionsWin;      // Options window for tourney lost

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

        // Read before the wait so the progress check below uses the player who was current when
        // the click landed.
        Player currPlayer = ((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player)));

        renderer.material.SetTexture("_MainTex", click);

        // Wait for .1 seconds to simulate mouse down and just higlight the button with red (hover)
        yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(.1f));

        renderer.material.SetTexture("_MainTex", normal);

        ((Tourn_Opt_Win)optionsWin.GetComponent(typeof(Tourn_Opt_Win))).tournBtn = transform;

        // At progress 11 the round starts straight away; any other value opens the options window
        // instead, which is given this button first so it can call back into it.
        if (currPlayer.normGTournProg != 11)
        {
            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).TournColOff();
            optionsWin.gameObject.SetActive(true);
            
        }else NormalGalTourney();
    }
    public virtual void NormalGalTourney()
    {
        Player currPlayer = ((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player)));

        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).laneTotal = 0;                // Reset Score to 0

        // A time scale of zero means the game is paused; it is restored along with the fader and
        // the dimmed text so the loaded lane does not start frozen.
        if(Time.timeScale == 0){
            Time.timeScale = 1;
            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).FaderOff();               // Turn off the fader
            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).LightenText();           // When Pause Restore the text for menus and txt
        }

        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ClearBonusText();        // Make Bonus GUIText invisible
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ResetUsableItems();      // Restore number of tnt and wildcards
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ClearNukeCells();

        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).gameMode = 4;

        // Progress 11 to 14 and 25 to 29 load the galactic center lane, and 15 loads the second
        // puzzle lane. Any other value loads nothing, but the reset above still happens and the
        // window still closes.
        if (currPlayer.normGTournProg > 10 && currPlayer.normGTournProg < 15) Application.LoadLevel("Lane_center_Galactic");
        if (currPlayer.normGTournProg == 15) Application.LoadLevel("Lane_puzzle2");
        if (currPlayer.normGTournProg > 24 && currPlayer.normGTournProg < 30) Application.LoadLevel("Lane_center_Galactic");

        //transform = btn object, transform.parent = Text window, transform.parent.parent = bonusTxt (text objs)
        transform.parent.gameObject.SetActive(false);
    }
}
