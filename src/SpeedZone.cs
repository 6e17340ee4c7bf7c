/*
 * Sets the speed of two ConveyorMotion components every frame based on what is in the lane. Pins
 * under an active_pin parent are counted when they enter and leave this trigger, and their flavors
 * are kept in speedAry. Update stops both conveyors while the foul line holds pins and runs them
 * at lnSpeed / spdDiv while this zone holds pins. Otherwise it restores lnSpeed, divided by spdDiv
 * / 3 once a slowed speed has been set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class SpeedZone : MonoBehaviour {
	
	public float lnSpeed;
	public float speedBackup;

	public int spdDiv;

	public Transform conveyor1;
	public Transform conveyor2;

	public bool speedSet;	

	public int pinCount;
	
	public Transform foulLine;
	public List<int> speedAry = new List<int>();
	public bool frozen;
	public bool iced;

    /// <summary>
    /// After one frame, the count is reset and both speeds are set to 0.7.
    /// </summary>
    virtual public IEnumerator Start() {
		yield return null;
		pinCount = 0;
		lnSpeed = .7f;
		speedBackup = .7f;
	}

    virtual public void Update () {
		if (((FoulLine)(foulLine.GetComponent("FoulLine"))).foulPinCount > 0) {
			((ConveyorMotion)(conveyor1.GetComponent("ConveyorMotion"))).speed = 0;
			((ConveyorMotion)(conveyor2.GetComponent("ConveyorMotion"))).speed = 0;
		}
		else if (pinCount > 0) {
			// Speeds are written only when they differ from the target; for example, lnSpeed 0.7
			// and spdDiv 2 give 0.35.
			if (((ConveyorMotion)(conveyor1.GetComponent("ConveyorMotion"))).speed != lnSpeed / spdDiv) {
				((ConveyorMotion)(conveyor1.GetComponent("ConveyorMotion"))).speed = lnSpeed / spdDiv;
				((ConveyorMotion)(conveyor2.GetComponent("ConveyorMotion"))).speed = lnSpeed / spdDiv;
				if (!speedSet) speedSet = true;
			}
		}
		else if (pinCount == 0)
			if (!speedSet) {
				lnSpeed = speedBackup;
				((ConveyorMotion)(conveyor1.GetComponent("ConveyorMotion"))).speed = lnSpeed;
				((ConveyorMotion)(conveyor2.GetComponent("ConveyorMotion"))).speed = lnSpeed;
			}
			else {
				// Unless iced, lnSpeed is first reset from speedBackup. The divisor then uses
				// integer division, so spdDiv 6 gives lnSpeed / 2.
				if (!iced)
					lnSpeed = speedBackup;
				((ConveyorMotion)(conveyor1.GetComponent("ConveyorMotion"))).speed = lnSpeed / (spdDiv / 3);
				((ConveyorMotion)(conveyor2.GetComponent("ConveyorMotion"))).speed = lnSpeed / (spdDiv / 3);
			}
	}

    virtual public void OnTriggerEnter (Collider col) {
		if (col.transform.parent != null && col.transform.parent.tag == "active_pin") {
			pinCount++;	
			((Pin_Properties)(col.GetComponent("Pin_Properties"))).speedZone = true;
			speedAry.Add(((Pin_Properties)(col.GetComponent("Pin_Properties"))).flavor);
		}
	}

    virtual public IEnumerator OnTriggerExit (Collider col) {
		if (col.transform.parent != null && col.transform.parent.tag == "active_pin" && ((Pin_Properties)(col.GetComponent("Pin_Properties"))).speedZone == true) {
			pinCount--;
			((Pin_Properties)(col.GetComponent("Pin_Properties"))).speedZone = false;
			// List.Remove drops only the first matching flavor, so one entry is removed for each
			// pin that leaves.
			speedAry.Remove(((Pin_Properties)(col.GetComponent("Pin_Properties"))).flavor);
			yield return null;
			if (pinCount < 0)
				pinCount = 0;
		}
    }
}
