using UnityEngine;

// This script works the hilight bar behind each player on the Player List GUI.

[System.Serializable]
public class Player_Hilight : MonoBehaviour {
	
	public Transform hilightBar;
	public Transform playList;
	public int element;
	public Transform gm;
	
	public virtual void OnMouseDown ()
	{
			// Requires a Player component on this same object.
			string playerName = ((Player)transform.GetComponent(typeof(Player))).playerName;
			// An empty name marks an unused slot. Clicking it plays no sound and leaves the
			// highlight unchanged.
			if(playerName != string.Empty)								// Most names are hidden, so only the loaded names can be selected for the rollover bar.
			{
			((Curr_Level)gm.GetComponent(typeof(Curr_Level))).MiscSFX(0);
			hilightBar.position = transform.position;					// Moves Hilight bar to selected player name
			((Player_List)playList.GetComponent(typeof(Player_List))).hilight = transform;
			}
	}
}
