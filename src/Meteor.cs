/*
 * Drives a meteor hazard on the lane. Update watches its z position: past -0.9 it schedules a drop
 * animation, and near the lane's end it restocks. A glowing meteor struck by the current ball
 * plays a sound, turns into a trigger, plays the backward animation and restocks 0.3 s later.
 * While it is a trigger, it marks unshielded active pins as hit. Restock parks and hides the
 * meteor, resets its flags and disables this component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Meteor : MonoBehaviour
{
	public bool checkZ;
	public bool endCheck;
	public bool glowing;
	public AudioClip sound;
	public GameObject gm;
	
	public GameObject colorZoneObj;
	public bool colorZone = false;
	public int colorZoneElement;

	/// <summary>
	/// Starting with checkZ and glowing true lets a new meteor watch its z position and be knocked
	/// back by the ball.
	/// </summary>
	public Meteor ()
	{
		checkZ = true;
		glowing = true;
	}

	public void Start ()
	{
		gm = GameObject.Find ("Game Manager");
		colorZoneObj = GameObject.Find ("Color Zone");
	}

	public void Update ()
	{
		if (checkZ == true) {
			if (transform.position.z < -0.9f) {
				checkZ = false;
				endCheck = true;
				// The int overload of Random.Range excludes its upper bound, so the drop waits 5
				// to 19 whole seconds.
				Invoke("AnimateDrop", Random.Range(5, 20));
			}
		}
		// An armed meteor restocks once the conveyor has carried it to the lane's end (z 1.16).
		// Because && binds tighter than ||, the z >= 1.5 test restocks on its own, even when
		// endCheck is false.
		if (endCheck == true && transform.position.z >= 1.16f || transform.position.z >= 1.5f) {
			endCheck = false;
			Restock ();
		}
	}

	public void AnimateDrop ()
	{
		transform.parent.animation.Play ("Meteor_drop");
	}
	
	public IEnumerator OnCollisionEnter (Collision col)
	{
		if (col.collider.transform.tag == "curr_ball" && glowing == true) {
			gm.GetComponent<Curr_Level> ().MiscSFX (25);
			// As a trigger it passes through pins and reaches OnTriggerEnter; clearing endCheck
			// keeps the z 1.16 test from restocking during the wait.
			collider.isTrigger = true;
			transform.parent.animation.Play ("Meteor_backward");
			endCheck = false;
			yield return new WaitForSeconds (0.3f);
			Restock ();
		}
	}


	public void OnTriggerEnter (Collider col)
	{
		if (col.transform.parent != null) {
			if (col.transform.parent.tag == "active_pin" && !col.GetComponent<Pin_Properties> ().shield) {
				col.GetComponent<Pin_Properties> ().hit = true;
			}
		}
	}

	public void Restock ()
	{
		Transform particleTrail = transform.parent.FindChild ("Meteor_particle trail");
		particleTrail.particleSystem.enableEmission = false;

		// Detaching the parent makes the next position a world position.
		transform.parent.parent = null;
		transform.parent.position = new Vector3 (0, -2, 3);
		transform.localPosition = new Vector3 (-0.86f, 1.7f, 0);
		transform.collider.isTrigger = false;
		
		renderer.enabled = false;
		var renderColor = renderer.material.color;
		renderColor.a = 1;
		renderer.material.color = renderColor; // Setting Meteor alpha to 1.
		
		var shadowColor = transform.parent.FindChild("Meteorite_Shadow").renderer.material.color;
		shadowColor.a = 0;
		transform.parent.FindChild("Meteorite_Shadow").renderer.material.color = shadowColor;
		particleTrail.localPosition = new Vector3 (-0.86f, 1.7f, 0);
		checkZ = true;
		endCheck = false;
		glowing = true;
		if (colorZone == true) {
			colorZone = false;
			// Frees the ColorZone slot this meteor held, at index colorZoneElement.
			colorZoneObj.GetComponent<ColorZone>().colorArray [colorZoneElement] = null;
		}
		transform.parent.audio.enabled = false;
		transform.parent.tag = "queue_meteor";
		// Update stops running until the component is enabled again.
		GetComponent<Meteor> ().enabled = false;
	}


}
