/*
 * Counts the active, non-falling pins inside this trigger and shows a warning zone while any are
 * there. Trigger enter and exit adjust redZonePinCount and set each pin's redZone flag. Update
 * colors the zone red when the foul line also holds pins and yellow otherwise, and it starts the
 * animation and a warning sound when the count leaves zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RedZone : MonoBehaviour {
	
	public int redZonePinCount;
	public Transform redZone;
	public bool redZnPlay;
	
	public Transform foulPinCount;
	public GameObject gm;
	public bool soundPlaying;

    virtual public void Start() {
		redZonePinCount = 0;
		gm = GameObject.Find("Game Manager");
	}
	
	 virtual public void Update () {
		if (redZonePinCount > 0) {
			// Red takes priority, so any pin counted at the foul line turns the zone red.
			if (((FoulLine)(foulPinCount.GetComponent("FoulLine"))).foulPinCount > 0) {
				if (redZone.renderer.material.color != Color.red)
					redZone.renderer.material.color = Color.red;
			}
			else if (redZone.renderer.material.color != Color.yellow)
				redZone.renderer.material.color = Color.yellow;
			// redZnPlay latches, so the sound and animation start only on the change from zero
			// pins and not on every frame.
			if (!redZnPlay) {
				redZnPlay = true;
				StartCoroutine(WarningSound());
				redZone.renderer.enabled = true;
				redZone.animation.Play("Red Zone");
			} 
		}
		if (redZonePinCount == 0 && redZnPlay == true) {
			redZnPlay = false;
			redZone.animation.Stop("Red Zone");
			redZone.renderer.enabled = false;
		}
	}

    virtual public IEnumerator WarningSound() {
		// soundPlaying blocks overlapping warnings for 3 seconds.
		if (!soundPlaying) {
			soundPlaying = true;
			(((Curr_Level)(gm.GetComponent("Curr_Level")))).MiscSFX(16);
			yield return new WaitForSeconds(3);
			soundPlaying = false;
		}
	}

    virtual public void OnTriggerEnter (Collider col) {
		if (col.transform.parent != null && col.transform.parent.tag == "active_pin" && !((Pin_Properties)(col.GetComponent("Pin_Properties"))).falling) {	
			redZonePinCount++;
			((Pin_Properties)(col.GetComponent("Pin_Properties"))).redZone = true;
		}
	}

    virtual public IEnumerator OnTriggerExit (Collider col) {
		// Only pins flagged on entry are subtracted, so a pin that entered while falling is never
		// decremented.
		if (col.transform.parent != null && col.transform.parent.tag == "active_pin" && ((Pin_Properties)(col.GetComponent("Pin_Properties"))).redZone == true) { 
			redZonePinCount--;
			((Pin_Properties)(col.GetComponent("Pin_Properties"))).redZone = false;
			// After one frame, the count is clamped at zero.
			yield return null; 
			if (redZonePinCount < 0)
				redZonePinCount = 0;
		}
    }
}
