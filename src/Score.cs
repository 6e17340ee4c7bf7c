/*
 * On each UpdateScore call, shows the current player's score with "n0" grouping, e.g. 12345 as
 * "12,345".
 */
using UnityEngine;

[System.Serializable]
public class Score : MonoBehaviour {
	
	public Transform playList;
	
	public virtual void UpdateScore () {
		guiText.text = playList.GetComponent<Player_List>().currPlayer.GetComponent<Player>().currScore.ToString("n0");
	}
}
