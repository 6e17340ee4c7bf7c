using UnityEngine;
using System.Collections;

[System.Serializable]
public class Next_Button : MonoBehaviour
{
    public Texture normal;
    public Texture hover;
    public Texture click;
    public Transform gm;       // Reference to Game Manager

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
        Next();
    }
    public virtual void Next()
    {
        //transform = btn obj, transform.parent = txtWin, transform.parent.parent = Player Txt Scr
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).LaneTransition();
        transform.parent.gameObject.SetActive(false);
    }
}
