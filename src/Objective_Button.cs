using UnityEngine;
using System.Collections;

[System.Serializable]
public class Objective_Button : MonoBehaviour
{
    public Texture normal;
    public Texture hover;
    public Texture click;

    public Transform objWin;
    public Texture objWinTex;           // TExture for Victory window
    public Texture objTWinTex;          // TExture for Victory window Tourney
    public Texture objSWinTex;          // Texture for survival

    public Transform gm;              // Reference to Game Manager
    public Transform playerList;
    public Transform okObjBtn;
    public Transform pShopObjBtn;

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

        // Wait for .1 seconds to simulate mouse down and just higlight the button with red (hover)
        yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).YieldTimer(.1f));

        // The button stays in its hover texture after the click because the pointer is still over
        // it.
        renderer.material.SetTexture("_MainTex", hover);

        // Mode 7 is survival; the survival score is settled before the objective window covers the
        // board.
        if (((Curr_Level)gm.GetComponent(typeof(Curr_Level))).gameMode == 7) ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).SurvivalScore();

        Objective();
        
    }
    public virtual void Objective()
    {

        // The shop button only shows before play has started and when the player still has the
        // shop message flag set. In that case the Ok button moves to the x position used when it
        // is paired with the shop button.
        if (!((Curr_Level)gm.GetComponent(typeof(Curr_Level))).started && ((Player)((Player_List)playerList.GetComponent(typeof(Player_List))).currPlayer.GetComponent(typeof(Player))).pShopMessage == true) 
        {
            pShopObjBtn.renderer.enabled = true;                              // Activate the Object Button
            pShopObjBtn.collider.enabled = true;                             // Activate the Object Button Hitbox
            Vector3 okPos = okObjBtn.localPosition;
            okPos.x = -0.03693576f;            // Move the Ok btn to the center    
            okObjBtn.localPosition = okPos;
        }
        else
        {
            pShopObjBtn.renderer.enabled = false;                             // Deactivate the Object Button
            pShopObjBtn.collider.enabled = false;                            // Deactivate the Object Button Hitbox
            Vector3 okPos = okObjBtn.localPosition;
            okPos.x = 3.425606e-05f;         // restore the old position
            okObjBtn.localPosition = okPos;
        }

        ((GUIText)((Curr_Level)gm.GetComponent(typeof(Curr_Level))).resultTxt.GetComponent(typeof(GUIText))).text = string.Empty;  // Clear the Result text
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ClearSmallScore();    // Clear Game Mode GUI Text
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).DeactivatePopUps();   // Protection against pop ups
        
        // Mode 0 uses the normal window texture and mode 7 the survival one; every other mode gets
        // the tourney texture.
        if (((Curr_Level)gm.GetComponent(typeof(Curr_Level))).gameMode == 0) objWin.renderer.material.SetTexture("_MainTex", objWinTex); //Reset texture to normal
        else if (((Curr_Level)gm.GetComponent(typeof(Curr_Level))).gameMode == 7) objWin.renderer.material.SetTexture("_MainTex", objSWinTex);
        else objWin.renderer.material.SetTexture("_MainTex", objTWinTex); //Reset texture to normal

        // Moving the window to y 4.866 brings it into view; it is kept elsewhere when hidden.
        Vector3 v3 = objWin.position;
        v3.y = 4.866f;                             // Set the y of the win window
        objWin.position = v3;
        
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ObjectiveTextOn();               // Turn Objective text on
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Pause();
    }
}
