using UnityEngine;
using System.Collections;

/// <summary>
/// A trigger over the playing area that lists the pins, meteors, spikes and bonuses on the lane,
/// one slot of the lane grid's 91 each: an object entering takes the first empty slot and records
/// it, and frees it when it restocks. An entry is the transform just under the object that sits on
/// the grid (pin, meteorite, spike mesh, bonus mesh), as the readers take entry.parent.
/// </summary>
public class ColorZone : MonoBehaviour {

	public Transform[] colorArray = new Transform[91];

	void OnTriggerEnter (Collider col) {
		int i = System.Array.FindIndex(colorArray, t => t == null);
		if (i < 0) return;
		Pin_Properties pin = col.GetComponent<Pin_Properties>();
		Meteor meteor = col.GetComponent<Meteor>();
		Bonus_Object bonus = col.GetComponent<Bonus_Object>();
		Spike spike = col.transform.parent != null ? col.transform.parent.GetComponent<Spike>() : null;
		if (pin != null && !pin.colorZone) {
			pin.colorZone = true;
			pin.colorZoneElement = i;
			colorArray[i] = col.transform;
		}
		else if (meteor != null && !meteor.colorZone) {
			meteor.colorZone = true;
			meteor.colorZoneElement = i;
			colorArray[i] = col.transform;
		}
		else if (spike != null && !spike.colorZone) {
			spike.colorZone = true;
			spike.colorZoneElement = i;
			colorArray[i] = col.transform;
		}
		// The bonus's collider is on the bonus itself, which a collected buff leaves parentless;
		// its mesh keeps a parent for the readers.
		else if (bonus != null && !bonus.colorZone) {
			bonus.colorZone = true;
			bonus.colorZoneElement = i;
			colorArray[i] = bonus.bonusObj;
		}
	}
}
