using UnityEngine;
using System.Collections;

[System.Serializable]
public class Normal_Tourney_button : MonoBehaviour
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

        Player currPlayer = ((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player)));

        renderer.material.SetTexture("_MainTex", click);

        // Wait for .1 seconds to simulate mouse down and just higlight the button with red (hover)
        yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(.1f));

        renderer.material.SetTexture("_MainTex", normal);

        ((Tourn_Opt_Win)optionsWin.GetComponent(typeof(Tourn_Opt_Win))).tournBtn = transform;
          
        // Only progress 6 starts the round directly; any other value opens the options window,
        // which is handed this button so it can call back into it.
        if (currPlayer.normTournProg != 6)
        {
            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).TournColOff();
            optionsWin.gameObject.SetActive(true);

        }else NormalTourney();
    }
    public virtual void NormalTourney()
    {
        Player currPlayer = ((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player)));

        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).laneTotal = 0;                // Reset Score to 0

        if(Time.timeScale == 0){
            Time.timeScale = 1;
            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).FaderOff();               // Turn off the fader
            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).LightenText();           // When Pause Restore the text for menus and txt
        }

        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ClearBonusText();        // Make Bonus GUIText invisible
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ResetUsableItems();      // Restore number of tnt and wildcards
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ClearNukeCells();

        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).gameMode = 1;

        // Progress 2 to 9 and 16 to 23 load the center lane, 10 loads the first puzzle lane, and
        // 30 loads the right wall lane. Values such as 6 or 1 fall outside every range, so only
        // the resets run and no level loads.
        if(currPlayer.normTournProg > 1 && currPlayer.normTournProg < 10)Application.LoadLevel("Lane_center");
        if(currPlayer.normTournProg == 10)Application.LoadLevel("Lane_puzzle1");
        if(currPlayer.normTournProg > 15 && currPlayer.normTournProg < 24)Application.LoadLevel("Lane_center");
        if(currPlayer.normTournProg == 30)Application.LoadLevel("Lane_right wall");

        //transform = btn object, transform.parent = Text window, transform.parent.parent = bonusTxt (text objs)
        transform.parent.gameObject.SetActive(false);
    }
}
