/*
 * Runs one bowling pin from idle to knocked down and back into the queue. Start looks up the scene
 * objects the pin shares with the lane zones and the ball setter, and OnMouseDown lets a clicked
 * pin choose the flavor for the current ball. Update and OnCollisionEnter set hit when the pin
 * leaves the lane bounds or is struck. Hit then starts FadeOut, and FadeOut starts ReStock, which
 * resets the pin and undoes any zone counts it held. The jump, phase and parachute flags drive
 * idle animations, and the shield flags absorb collisions through HitShield.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class Pin_Properties : MonoBehaviour
{
	/// <summary>
	/// Compared with the ball's flavor and with other pins in the ColorZone, and copied to the ball
	/// or the paint collider when the pin is clicked.
	/// </summary>
	public int flavor;
	
	public Material hitMat;
	public Material flashMat;
	public Material shieldMat;
	public Material shield2Mat;
	public Material hitShieldMat;
	
	public bool falling;
	public bool speedZone;
	public bool colorZone;
	public int colorZoneElement;
	public bool foul;
	public bool redZone;
	public bool hit;
	public bool jump;
	public bool shield;
	public bool shield2;
	public bool phase;
	public bool parachute;
	public float dropPos;
	
	public bool frozen;
	
	public bool extraPin;
		
	public Transform shadow;
	public Transform shieldObj;
	public Transform frozenObj;
	public Transform parachuteObj;
	
	public GameObject colorZoneObj;
	public GameObject speedZoneObj;
	public GameObject foulLine;
	public GameObject redZoneObj;
	public GameObject clickPlane;
	public GameObject paintCollider;
	
	/// <summary>
	/// Set when the pin leaves the lane bounds, so Hit does not add it to pinTotal; cleared again
	/// in ReStock.
	/// </summary>
	public bool badPin;
	
	public GameObject gm;
	public GameObject ballSetter;
		
	
	/// <summary>
	/// Later methods call GetComponent on these without null checks, so each named or tagged object
	/// must exist in the scene.
	/// </summary>
	public virtual void Start ()
	{
		gm = GameObject.Find ("Game Manager");
		colorZoneObj = GameObject.Find ("Color Zone");
		speedZoneObj = GameObject.FindWithTag ("speedZone");
		foulLine = GameObject.FindWithTag ("foul_line");
		redZoneObj = GameObject.Find ("Red Zone Collider");
		clickPlane = GameObject.Find ("Ball Click Plane");
		paintCollider = GameObject.Find ("Paint Ball collider");
		ballSetter = GameObject.FindWithTag ("ball_setter");
				
	}
	
	

	
	/// <summary>
	/// Acts only while a current ball exists. The first block runs when that ball has a streak, the
	/// next ball sits at or below y 0.1095226, and no color has been chosen yet.
	/// </summary>
	public virtual void OnMouseDown ()
	{
		GameObject nextBall = GameObject.FindWithTag ("next_ball");
		GameObject currBall = GameObject.FindWithTag ("curr_ball");
		if (currBall != null) {
			if (((ballThrow)currBall.GetComponent (typeof(ballThrow))).streak == true)
			if (nextBall.transform.position.y <= 0.1095226f)
			if (((ballThrow)currBall.GetComponent (typeof(ballThrow))).colorChosen == false) {
				((ballThrow)currBall.GetComponent (typeof(ballThrow))).colorChosen = true;
				((ballThrow)currBall.GetComponent (typeof(ballThrow))).flavor = flavor;
				{
					// Scans the first 91 slots of colorArray; ReStock nulls slots as pins leave,
					// hence the null check. Matching, active, unshielded pins get hitMat.
					for (int t = 0; t < 91; t++)
					if (((ColorZone)colorZoneObj.GetComponent (typeof(ColorZone))).colorArray [t] != null)
					if (((ColorZone)colorZoneObj.GetComponent (typeof(ColorZone))).colorArray [t].parent.tag == "active_pin")
					if (((Pin_Properties)((ColorZone)colorZoneObj.GetComponent (typeof(ColorZone))).colorArray [t].GetComponent (typeof(Pin_Properties))).flavor == flavor)
					if (((Pin_Properties)((ColorZone)colorZoneObj.GetComponent (typeof(ColorZone))).colorArray [t].GetComponent (typeof(Pin_Properties))).shield == false)
						((ColorZone)colorZoneObj.GetComponent (typeof(ColorZone))).colorArray [t].renderer.material = hitMat;
				}
			}

			// For ball flavors 11 and 16, hands this pin's flavor to the Paint_Collider. If the
			// first block already set colorChosen on a streak ball, this branch is skipped.
			if (((ballThrow)currBall.GetComponent (typeof(ballThrow))).flavor == 11 || ((ballThrow)currBall.GetComponent (typeof(ballThrow))).flavor == 16)
			if (((ballThrow)currBall.GetComponent (typeof(ballThrow))).colorChosen == false) {
				((ballThrow)currBall.GetComponent (typeof(ballThrow))).colorChosen = true;
				((Paint_Collider)paintCollider.GetComponent (typeof(Paint_Collider))).flavor = flavor;
				clickPlane.GetComponent<Collider> ().enabled = true;
			}
		}
				
	}
	
	
	
	public virtual void Update ()
	{
		// Any pin leaving the lane bounds (x outside -1.5..1.5, z outside -4.8..3.13) is marked
		// bad and treated as hit, so it fades and restocks without adding to pinTotal. A pin
		// already hit and falling is left to the fade it is in.
		if (transform.position.x > 1.5f || !(transform.position.x >= -1.5f))
		if (badPin == false && falling == false) {
			badPin = true;
			hit = true;
		}
		if (transform.position.z > 3.13f || !(transform.position.z >= -4.8f))
		if (badPin == false && falling == false) {
			badPin = true;
			hit = true;	
		}
		
		
	
		// Hit clears hit before its first yield, and StartCoroutine runs synchronously up to that
		// yield, so each knock starts Hit only once.
		if (hit == true)
			StartCoroutine (Hit ());

		
		// A jumping pin freezes when the SpeedZone is frozen. Otherwise, once its bounce has
		// finished, the level has started, z >= -0.786 and timeScale is exactly 1, it has a 0.1%
		// chance per frame to bounce: at 60 fps that is about once every 17 s.
		if (jump == true) {
			if (frozen == false) {
				if (((SpeedZone)speedZoneObj.GetComponent (typeof(SpeedZone))).frozen == true)
					StartCoroutine (FrozenFadeIn ());
					
				else if (this.animation.IsPlaying ("Pin Bounce") == false) {
					if (((Curr_Level)gm.GetComponent (typeof(Curr_Level))).started == true) {
						// The comparison reads as z >= -0.786.
						if (transform.position.z < -0.786f == false) {
							if (Time.timeScale == 1 && !(UnityEngine.Random.value <= 0.999f)) {
								((Curr_Level)gm.GetComponent (typeof(Curr_Level))).PinJumpSFX ();
								this.animation.Play ("Pin Bounce");
								shadow.animation.Play ("Pin Bounce_shadow");
							}
						}
					}
				}
			}

			else {
				// A frozen pin thaws when the SpeedZone unfreezes. frozen is cleared first so the
				// fade-out starts only once.
				if (((SpeedZone)speedZoneObj.GetComponent (typeof(SpeedZone))).frozen == false) {
					frozen = false;	
					StartCoroutine (FrozenFadeOut ());
				}
			}
		}
		// Below z 0.95 the pin has a 0.05% chance per frame to play the phase animation. Between
		// 0.95 and 1.5 phasing ends and both alphas and the collider are restored; beyond 1.5
		// phase stays set.
		if (phase == true) {
			if (transform.position.z < 0.95f)
			if (this.animation.IsPlaying ("Pin Phase") == false) {
				if (!(UnityEngine.Random.value <= 0.9995f)) {
					this.animation.Play ("Pin Phase");
					shadow.animation.Play ("Pin Phase_shadow");
				}
			}
			if (transform.position.z >= 0.95f)
			if (transform.position.z < 1.5f) {
				phase = false;
				this.animation.Stop ("Pin Phase");
				
				Color c = this.renderer.material.color;
				c.a = 1;
				this.renderer.material.color = c;
				this.collider.enabled = true;
				
				shadow.animation.Stop ("Pin Phase_shadow");
				Color r = shadow.renderer.material.color;
				r.a = 0.4313726f;
				shadow.renderer.material.color = r;
			}
			
								
		}
		// The parachute drops once z reaches dropPos, but only while z is below 0.73. The flag is
		// cleared first so the drop plays once.
		if (parachute == true)
		if (transform.position.z >= dropPos)
		if (transform.position.z < 0.73f) {
			parachute = false;
			ParachuteDrop ();
		}
			
	}
	
	
	
	/// <summary>
	/// frozen is set before the wait, so Update does not start a second fade-in during that second.
	/// </summary>
	public virtual IEnumerator FrozenFadeIn ()
	{
		frozen = true;
		frozenObj.renderer.enabled = true;
		frozenObj.animation ["frozen_pin_fade"].speed = 1;
		yield return new WaitForSeconds (1f);
		frozenObj.animation.Play ();
	}
	
	
	/// <summary>
	/// Plays the same clip backward from its end (time = length, speed -1), then hides the overlay
	/// after a second.
	/// </summary>
	public virtual IEnumerator FrozenFadeOut ()
	{
		frozenObj.animation ["frozen_pin_fade"].time = frozenObj.animation ["frozen_pin_fade"].length;
		frozenObj.animation ["frozen_pin_fade"].speed = -1;
		frozenObj.animation.Play ();
		yield return new WaitForSeconds (1f);
		frozenObj.renderer.enabled = false;
	}
	
	
	/// <summary>
	/// An unshielded pin that is not falling topples only if it is non-kinematic and is touched by
	/// another active pin or by the current ball; a kinematic pin only plays a hit sound. A
	/// shielded pin is never marked hit here.
	/// </summary>
	public virtual void OnCollisionEnter (Collision col)
	{
		if (falling == false && shield == false) {
			if (!(this.rigidbody.isKinematic)) {
				if (col.transform.parent != null) {
					if (col.collider.transform.parent.tag == "active_pin") {
						hit = true;
						((Curr_Level)gm.GetComponent (typeof(Curr_Level))).PinToppleSFX ();
					}
				} else {
					if (col.collider.transform.tag == "curr_ball") {
						hit = true;
						((Curr_Level)gm.GetComponent (typeof(Curr_Level))).PinToppleSFX ();
					}
				}
			}
			else
				if (col.collider.transform.tag == "curr_ball")
				((Curr_Level)gm.GetComponent (typeof(Curr_Level))).PinHitSFX ();
		}
		
		else if (shield == true) {
			((Curr_Level)gm.GetComponent (typeof(Curr_Level))).ShieldHitSFX ();
			StartCoroutine (HitShield ());
		}

		
	}
	
	
	/// <summary>
	/// Clears the bounce, freeze, phase and parachute state, releases the pin and counts it on the
	/// current ball. It then flashes flashMat for 0.1 s before switching to hitMat and fading out.
	/// </summary>
	public virtual IEnumerator Hit ()
	{
			ballThrow ball = (ballThrow)GameObject.FindWithTag ("curr_ball").GetComponent (typeof(ballThrow));
			if (jump == true) {
					jump = false;
					this.animation.Stop ("Pin Bounce");
					this.transform.localScale = new Vector3 (1, 1, 1);
					shadow.animation.Stop ("Pin Bounce_shadow");
			}
			if (frozen == true) {
				frozen = false;
				frozenObj.renderer.enabled = false;
			}
				if (phase == true)
					phase = false;
				if (parachute == true)
					parachute = false;
				this.animation.Stop ("Pin Drop");
				shadow.animation.Stop ("Pin Drop_shadow");
				shadow.localScale = new Vector3 (1, 1, 1);
				{
					Color r = shadow.renderer.material.color;
					r.a = 0.4313726f;
					shadow.renderer.material.color = r;
				}
				// Pins at or above y 1.75 keep whatever constraints they had, such as the
				// FreezePositionY set by ReStock or ParachuteDrop.
				if (!(transform.position.y >= 1.75f))
					this.rigidbody.constraints = RigidbodyConstraints.None;
				// Detaches the pin's parent holder; ReStock later moves that holder to the queue
				// position.
				transform.parent.parent = null;
				falling = true;
				shadow.renderer.enabled = false;
				// fadeCount rises here and falls in FadeOut, so it counts pins still fading.
				ball.fadeCount = ball.fadeCount + 1;
				if (badPin == false)
					ball.pinTotal = ball.pinTotal + 1;
				if (extraPin == true)
					ball.extraPins = ball.extraPins + 1;
				hit = false;
				this.transform.renderer.material = flashMat;

				yield return new WaitForSeconds (0.1f);
				this.transform.renderer.material = hitMat;
				StartCoroutine (FadeOut ());
	}
	
	
	/// <summary>
	/// Two layers: a hit with shield2 set removes only shield2. The next hit clears shield and
	/// hides the shield object. Either way the material returns to shieldMat.
	/// </summary>
	public virtual IEnumerator HitShield ()
	{
		if (shield2 == true) {
			shield2 = false;
			shieldObj.renderer.material = hitShieldMat;
			yield return new WaitForSeconds (0.1f);
			shieldObj.renderer.material = shieldMat;
		}
		else {
			shield = false;
			shieldObj.renderer.material = hitShieldMat;
			yield return new WaitForSeconds (0.1f);
			shieldObj.renderer.enabled = false;
			shieldObj.renderer.material = shieldMat;
		}

	}
	
	
	/// <summary>
	/// Strips both shield layers at once.
	/// </summary>
	public virtual IEnumerator HitShield2 ()
	{
		shield = false;
		shield2 = false;
		shieldObj.renderer.material = hitShieldMat;
		yield return new WaitForSeconds (0.1f);
		shieldObj.renderer.enabled = false;
		shieldObj.renderer.material = shieldMat;
	}
	
	
	public virtual void ParachuteDrop ()
	{
		this.animation.Play ("Pin Drop");
		shadow.animation.Play ("Pin Drop_shadow");
		this.transform.Find ("Parachute").animation.Play ("parachute_fade");
		this.rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
	}
	
	
	
	/// <summary>
	/// Alpha drops from 1 to 0 at a rate of 2.75 per second, so the fade lasts about 0.36 s (1 /
	/// 2.75). The parachute fades along with the pin.
	/// </summary>
	public virtual IEnumerator FadeOut ()
	{
		GameObject ball = GameObject.FindWithTag ("curr_ball");
		float i = 0;
		float rate = 2.75f;
		while (i < 1) {
			i += Time.deltaTime * rate;
			float a = Mathf.Lerp (1, 0, i);
			Color c = this.transform.renderer.material.color;
			c.a = a;
			this.transform.renderer.material.color = c;
			Color x = parachuteObj.renderer.material.color;
			x.a = a;
			parachuteObj.renderer.material.color = x;
			yield return null;
		}
		((ballThrow)ball.GetComponent (typeof(ballThrow))).fadeCount = ((ballThrow)ball.GetComponent (typeof(ballThrow))).fadeCount - 1;
		StartCoroutine (ReStock ());
	}
	
	
	
	/// <summary>
	/// Parks the holder at (0, -2, 3), makes the pin kinematic and clears its flags. For each zone
	/// the pin was counted in, it decrements that zone's counter, waits a frame, then clamps the
	/// counter at zero.
	/// </summary>
	public virtual IEnumerator ReStock ()
	{
		((BallSetter)ballSetter.GetComponent (typeof(BallSetter))).conveyorArray.Remove (transform);
		this.rigidbody.isKinematic = true;
		this.transform.parent.position = new Vector3 (0, -2, 3);
		this.transform.localPosition = new Vector3 (0, 0, 0);
		this.transform.rotation = Quaternion.identity;
		this.rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
		extraPin = false;
		falling = false;
		badPin = false;
		if (speedZone == true) {
			speedZone = false;
			((SpeedZone)speedZoneObj.GetComponent (typeof(SpeedZone))).pinCount = ((SpeedZone)speedZoneObj.GetComponent (typeof(SpeedZone))).pinCount - 1;
			((SpeedZone)speedZoneObj.GetComponent (typeof(SpeedZone))).speedAry.Remove (flavor);
			yield return null;
			if (((SpeedZone)speedZoneObj.GetComponent (typeof(SpeedZone))).pinCount < 0)
			((SpeedZone)speedZoneObj.GetComponent (typeof(SpeedZone))).pinCount = 0;
		}
		if (foul == true) {
			foul = false;
			((FoulLine)foulLine.GetComponent (typeof(FoulLine))).foulPinCount = ((FoulLine)foulLine.GetComponent (typeof(FoulLine))).foulPinCount - 1;
			yield return null;
			if (((FoulLine)foulLine.GetComponent (typeof(FoulLine))).foulPinCount < 0)
			((FoulLine)foulLine.GetComponent (typeof(FoulLine))).foulPinCount = 0;
		}
		if (redZone == true) {
			redZone = false;
			((RedZone)redZoneObj.GetComponent (typeof(RedZone))).redZonePinCount = ((RedZone)redZoneObj.GetComponent (typeof(RedZone))).redZonePinCount - 1;
			yield return null;
			if (((RedZone)redZoneObj.GetComponent (typeof(RedZone))).redZonePinCount < 0)
	 		((RedZone)redZoneObj.GetComponent (typeof(RedZone))).redZonePinCount = 0;
		}
		if (colorZone == true) {
			colorZone = false;
			((ColorZone)colorZoneObj.GetComponent (typeof(ColorZone))).colorArray [colorZoneElement] = null;
		}
		// After retagging, the active_pin checks in OnCollisionEnter, OnMouseDown and
		// Power_Collider no longer match this pin.
		transform.parent.tag = "queue_pin";
		
		{
			Color e = parachuteObj.renderer.material.color;
			e.a = 1;
			parachuteObj.renderer.material.color = e;
		}
		this.transform.renderer.enabled = true;
		shadow.renderer.enabled = true;
				
	}
	
	
	public virtual void Main ()
	{
		
	}
}
