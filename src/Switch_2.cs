/*
 * Blinks its own material between two textures forever and, when a ball tagged curr_ball enters,
 * sends the boss and its shadow along their front-back animation. The boss's yaw picks the
 * direction, and the part shadows' own animations play alongside. During the move the switch's
 * trigger and then the boss parts' colliders are switched off. After timed waits, only parts still
 * rendered get their colliders back, and then the switch reopens.
 */
using System;
using UnityEngine;

[Serializable]
public class Switch_2 : MonoBehaviour
{
	public Transform bossParent;

	public Transform shadowParent;

	public Transform cockpit;

	public Transform cockpitShadow;

	public Transform fuselage;

	public Transform fuselageShadow;

	public Transform wingL;

	public Transform wingLShadow;

	public Transform wingR;

	public Transform wingRShadow;

	public Transform engine;

	public Transform engineShadow;

	public Texture normal;

	public Texture lit;

	public virtual System.Collections.IEnumerator Start()
	{
		while (true)
		{
			// Shows normal for one second, then lit for a tenth of a second, and repeats.
			this.renderer.material.SetTexture("_MainTex", this.normal);
			yield return new WaitForSeconds(1f);
			this.renderer.material.SetTexture("_MainTex", this.lit);
			yield return new WaitForSeconds(0.1f);
		}
	}

	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider col)
	{
		if (col.transform.tag == "curr_ball")
		{
			// Exactly zero yaw plays the clip forward; any other yaw starts at the clip's end with
			// speed -1, so it plays backward.
			if (this.bossParent.eulerAngles.y == 0f)
			{
				this.bossParent.animation["Shuttle_front-back"].speed = 1f;
				this.shadowParent.animation["Shuttle_front-back_shadow"].speed = 1f;
			}
			else
			{
				this.bossParent.animation["Shuttle_front-back"].time = this.bossParent.animation["Shuttle_front-back"].length;
				this.bossParent.animation["Shuttle_front-back"].speed = -1f;
				this.shadowParent.animation["Shuttle_front-back_shadow"].time = this.shadowParent.animation["Shuttle_front-back_shadow"].length;
				this.shadowParent.animation["Shuttle_front-back_shadow"].speed = -1f;
			}
			// Closed so the ball can't retrigger the switch until the last step, three seconds on.
			this.collider.enabled = false;
			this.bossParent.animation.Play();
			this.shadowParent.animation.Play();
			this.cockpitShadow.animation.Play();
			this.fuselageShadow.animation.Play();
			this.wingLShadow.animation.Play();
			this.wingRShadow.animation.Play();
			this.engineShadow.animation.Play();
			yield return new WaitForSeconds(1f);
			// One second into the move, the parts stop taking hits.
			this.cockpit.collider.enabled = false;
			this.fuselage.collider.enabled = false;
			this.wingL.collider.enabled = false;
			this.wingR.collider.enabled = false;
			this.engine.collider.enabled = false;
			yield return new WaitForSeconds(1f);
			// Only parts whose renderer is still on get their collider back: a destroyed part takes
			// no more hits off the boss's total.
			if (this.cockpit.renderer.enabled == true)
			{
				this.cockpit.collider.enabled = true;
			}
			if (this.fuselage.renderer.enabled == true)
			{
				this.fuselage.collider.enabled = true;
			}
			if (this.wingL.renderer.enabled == true)
			{
				this.wingL.collider.enabled = true;
			}
			if (this.wingR.renderer.enabled == true)
			{
				this.wingR.collider.enabled = true;
			}
			if (this.engine.renderer.enabled == true)
			{
				this.engine.collider.enabled = true;
			}
			yield return new WaitForSeconds(1f);
			this.collider.enabled = true;
		}
	}
}
