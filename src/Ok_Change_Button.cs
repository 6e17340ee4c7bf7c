using UnityEngine;
using System.Collections;

/// <summary>
/// The ok button for the player change window
/// </summary>
[System.Serializable]
public class Ok_Change_Button : MonoBehaviour
{
    public Texture normal;
    public Texture hover;
    public Texture click;

    public Transform createBtn;   // reference to the button to create a profile
    public Transform changeWin;   // Reference to the window
    public Transform menuBtn;     
    public Transform playBtn;
    public Transform playList;    // Player List in scene
    public Transform playerScrnTxt;
    public Transform playerScrnTxtShd;
    public Transform menuPlayTxt;
    public Transform gm;          // Reference to Game Manager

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

        // Wait for .1 seconds to simulate mouse down and just higlight the button with red (hover)
        yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(.1f));

        renderer.material.SetTexture("_MainTex", normal);
        OkChange();
    }
    public virtual void OkChange()
    {
        // The highlighted entry is the profile picked in the list; it becomes current only when it
        // differs from the existing one.
        Transform hilitePlayer = ((Player_List)playList.GetComponent(typeof(Player_List))).hilight;

        // The old profile's flag is cleared before the reference is swapped, so only one Player
        // ever has currPlayer set to 1.
        if (((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer != hilitePlayer)   // If the user didnt hit the curr player again
        {
            ((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).currPlayer = 0;     // player score no current
            ((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer = hilitePlayer;                   //Set curr player to the new player (score -> prev. score)
            ((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).currPlayer = 1;    // player score current

            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).SavedScoreToScreen();                                     // Sets score GUIText to players max prev score

            // A player on level 1 gets the Play button's sNormal texture, as Play_Button gives it.
            if (((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).levelProgress == 1) playBtn.renderer.material.SetTexture("_MainTex", ((Play_Button)playBtn.GetComponent(typeof(Play_Button))).sNormal);    // Reset the Play Game button to the normal color
            else playBtn.renderer.material.SetTexture("_MainTex", ((Play_Button)playBtn.GetComponent(typeof(Play_Button))).normal);

            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).GUIOff();                             // Makes Instructions and menus disapear for fresh start
        }
        else ((Menu_Button)menuBtn.GetComponent(typeof(Menu_Button))).MainMenu();
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).SetPlayerText();                                 // Sets the player text GUIText on the screen
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ChangePlayerColOff();    // Disable the collision for this screen
        changeWin.gameObject.SetActive(false);

        // Puts the create-profile button back at y 7.556386 after the change window closes.
        Vector3 v3 = createBtn.position;
        v3.y = 7.556386f;
        createBtn.position = v3;
        
        ((Player_List)playList.GetComponent(typeof(Player_List))).SaveCurr();
        ((Player_List)playList.GetComponent(typeof(Player_List))).LoadLevelProgress();         // Update the level(s) they have completed
    }
}
