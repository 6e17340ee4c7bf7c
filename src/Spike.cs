/*
 * Drives a spike while it is tagged active_spike. Once it is idle and at or past z -0.786, it has
 * a small per-frame chance to play its animation with sounds. Between z 1.16 and 1.50, it returns
 * itself to the queue through Restock.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Spike : MonoBehaviour {
	
	public GameObject gm;
	public GameObject colorZoneObj;
	
	public bool colorZone;
	public int colorZoneElement;
	
    virtual public void Start() {
		gm = GameObject.Find("Game Manager");
		colorZoneObj = GameObject.Find("Color Zone");
	}
	
	 virtual public void Update () {
		if (transform.tag == "active_spike") {
			if (!animation.IsPlaying("Spike")) {
				if (transform.position.z >= -0.786f) {
					// At normal time scale, Random.value above 0.999 gives about a
					// one-in-a-thousand chance per frame, so how often it triggers depends on the
					// frame rate.
					if (Time.timeScale == 1 && Random.value > 0.999f)
						StartCoroutine(SpikeAnim());
				}
			}
			// Restock clears the active_spike tag, so this runs once per pass through the window.
			if (transform.position.z > 1.16f)
				if (transform.position.z < 1.50f)
					Restock();
		}
	}

    virtual public IEnumerator SpikeAnim() {
		(((Curr_Level)(gm.GetComponent("Curr_Level")))).MiscSFX(26);
		animation.Play();
		yield return new WaitForSeconds(3);
		(((Curr_Level)(gm.GetComponent("Curr_Level")))).MiscSFX(27);
	}
	
	 virtual public void Restock () {
		transform.parent = null;
		transform.position = new Vector3(0, -2, 3);
		animation.Stop();
		// The child Spike is lowered to y -0.4, and the shadow is scaled to zero in x and y,
		// resetting both before reuse.
		var spikePos = transform.FindChild("Spike").localPosition;
		spikePos.y = -0.4f;
		transform.FindChild("Spike").localPosition = spikePos;
		var shadowScaleX = transform.FindChild("Spike_Shadow").localScale;
		shadowScaleX.x = 0;
		transform.FindChild("Spike_Shadow").localScale = shadowScaleX;
		var shadowScaleY = transform.FindChild("Spike_Shadow").localScale;
		shadowScaleY.y = 0;
		transform.FindChild("Spike_Shadow").localScale = shadowScaleY;
		// If this spike holds a slot in the ColorZone's colorArray, that slot is set to null.
		if (colorZone == true) {
			colorZone = false;
			((ColorZone)(colorZoneObj.GetComponent("ColorZone"))).colorArray[colorZoneElement] = null;
		}
		// Retagging to queue_spike and disabling this component stop Update until something
		// enables it again.
		transform.tag = "queue_spike";
		((Spike)(GetComponent("Spike"))).enabled = false;
	}
}
