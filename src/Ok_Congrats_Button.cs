using UnityEngine;
using System.Collections;

/// <summary>
/// The ok button for the Congratulations page.
/// </summary>
[System.Serializable]
public class Ok_Congrats_Button : MonoBehaviour
{
    public Texture normal;
    public Texture hover;
    public Texture click;

    public GameObject gm;         // Reference to Game Manager
    public GameObject playList;   // PLayerList reference

    public void Start()
	{
		// Both references are found by object name at start, so renaming "Game Manager" or
		// "GUI_Player List" in the scene leaves them null.
		gm = GameObject.Find("Game Manager");
        playList = GameObject.Find("GUI_Player List");
    }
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

        Player currPlayer = ((Player)((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player)));

        // Beating the game (91) drops progress to 61 and saves it, so the player goes into repeat
        // mode on the red left wall lane.
        if (currPlayer.levelProgress == 91) // If player has beat the game
        {
            currPlayer.levelProgress = 61; 
            ((Player_List)playList.GetComponent(typeof(Player_List))).SaveLevelProgress(); // Set the progress back to 61 - Repeat mode
        }

        // Progress 31 loads the gold left wall lane; any value other than 31 or 61 loads nothing.
        if (currPlayer.levelProgress == 31) Application.LoadLevel("Lane_left wall_gold");
        if (currPlayer.levelProgress == 61) Application.LoadLevel("Lane_left wall_red");
    }
}
