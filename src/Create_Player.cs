/*
 * Opens the new-player window and, while it is up, draws a name field with immediate-mode GUI. A
 * click plays a sound and calls NewPlayerWindow. That method picks the window texture by whether a
 * current player exists, sets newUp and calls ChangePlayerColOff. OnGUI then edits newPlayer and
 * passes Return and Escape on to the ok and cancel buttons.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

[Serializable]
public class Create_Player : MonoBehaviour
{
	public Texture normal;

	public Texture hover;

	public Texture normalWin;

	public Texture altWin;

	public Transform newWindow;

	public Transform okNewBtn;

	public Transform cancelBtn;

	public bool newUp = false;

	public string newPlayer = string.Empty;

	public GUIStyle txtfield;

	public Transform playList;

	public Transform gm;

	public void Start()
	{
		newWindow.renderer.material.SetTexture("_MainTex", normalWin);
	}

	public void OnMouseEnter()
	{
		renderer.material.SetTexture("_MainTex", hover);
	}

	public void OnMouseExit()
	{
		renderer.material.SetTexture("_MainTex", normal);
	}

	public void OnMouseDown()
	{
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX(1);
		NewPlayerWindow();
	}

	public void NewPlayerWindow()
	{
		if (((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer == null)
		{
			newWindow.renderer.material.SetTexture("_MainTex", altWin);
		}
		else
		{
			newWindow.renderer.material.SetTexture("_MainTex", normalWin);
		}
		newWindow.gameObject.SetActive(true);
		newUp = true;
		((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ChangePlayerColOff();
	}

	public void OnGUI()
	{
		if (newUp == true)
		{
			GUI.SetNextControlName("NewTxtField");
			// The field accepts at most 9 characters, and the next line strips anything outside
			// ASCII letters and digits.
			newPlayer = GUI.TextField(new Rect(322f, 280f, 159f, 26f), newPlayer, 9, txtfield);
			newPlayer = Regex.Replace(newPlayer, "[^a-zA-Z0-9]", string.Empty);
			newPlayer = newPlayer.Replace("\n"[0].ToString(), string.Empty);
			// Focus is requested on every GUI pass, so typed keys go to the field.
			GUI.FocusControl("NewTxtField");
			// Return confirms only on key release and only with a non-empty name.
			if (Event.current.keyCode == KeyCode.Return && Event.current.type == EventType.KeyUp && newPlayer != string.Empty)
			{
				((Ok_New_Button)okNewBtn.GetComponent(typeof(Ok_New_Button))).OkNew();
			}
			// Escape cancels only when a current player exists, so with no player the window
			// cannot be dismissed this way.
			if (Event.current.keyCode == KeyCode.Escape && ((Player_List)playList.GetComponent(typeof(Player_List))).currPlayer != null)
			{
				((Cancel_New_Button)cancelBtn.GetComponent(typeof(Cancel_New_Button))).CancelNew();
			}
		}
	}
}
