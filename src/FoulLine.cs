using UnityEngine;
using System.Collections;

/// <summary>
/// The trigger at the foul line. A standing active pin across it is flagged foul and counted in
/// foulPinCount, which stops the conveyors, and counts as one warning. Unless the count falls back
/// to zero within graceTime (the pin knocked down, or pushed back by a lead ball), the lane ends in
/// defeat type 1.
/// </summary>
public class FoulLine : MonoBehaviour {

	public int foulPinCount;
	public int warnings;
	public float graceTime = 3;
	public float foulTime;
	public GameObject gm;

	void Start () {
		gm = GameObject.Find("Game Manager");
	}

	void Update () {
		if (foulPinCount > 0) foulTime += Time.deltaTime;
		else foulTime = 0;
		// Defeat pauses play (time scale 0), so the timer does not run on behind the window.
		if (foulTime >= graceTime) {
			foulTime = 0;
			gm.GetComponent<Curr_Level>().defeatType = 1;
			gm.GetComponent<Curr_Level>().Defeat();
		}
	}

	void OnTriggerEnter (Collider col) {
		if (col.transform.parent != null && col.transform.parent.tag == "active_pin" && !col.GetComponent<Pin_Properties>().falling) {
			foulPinCount++;
			col.GetComponent<Pin_Properties>().foul = true;
			warnings++;
			if (GameObject.Find("Ln_Rules").GetComponent<Lane_Rules>().bonusType == 5) {
				if (gm.GetComponent<Stopwatch>().warningStarted == false) gm.GetComponent<Stopwatch>().warningStarted = true;
				gm.GetComponent<Stopwatch>().guiNumber = warnings;
			}
		}
	}

	// Pairs with the entry as RedZone does: only pins flagged here are taken off, so a pin pushed
	// back by a lead ball (which already cleared the count) or moved away by ReStock is not counted
	// twice.
	IEnumerator OnTriggerExit (Collider col) {
		if (col.transform.parent != null && col.transform.parent.tag == "active_pin" && col.GetComponent<Pin_Properties>().foul) {
			foulPinCount--;
			col.GetComponent<Pin_Properties>().foul = false;
			yield return null;
			if (foulPinCount < 0)
				foulPinCount = 0;
		}
	}
}
