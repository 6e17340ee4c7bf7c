/*
 * A usable-item button that loads a special flavor and material into the current and next balls.
 * Every texture choice follows one priority: cellSlot3, then cellSlot2, then cellSlot1, then
 * upgrade, then the base set. A click marks the current ball special and stores this button in it.
 * ActivateItem then either disables the button for a cooldown or, for flavor 13, clears the cell
 * slots. Flavor 13 without cellSlot3 instead pauses the level and opens nukeWindow.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Usable_button : MonoBehaviour
{

	public Transform gm;

	public Transform playList;

	public Texture normal;

	public Texture hover;

	public Texture click;

	public Texture inactiveTex;

	public Texture normalUp;

	public Texture hoverUp;

	public Texture clickUp;

	public Texture inactiveTexUp;

	public Material ballReplaceMat;

	public Material ballReplaceMatUp;

	public bool inactive;

	public int flavor;

	public int flavorUp;

	public float waitTime;

	public float upWaitTime;

	public Transform coolDownBar;

	public bool upgrade;

	public bool cellSlot1;

	public bool cellSlot2;

	public bool cellSlot3;

	public Texture normCell2;

	public Texture cell2Hover;

	public Texture cell2Click;

	public Texture normCell3;

	public Texture cell3Hover;

	public Texture cell3Click;

	public Transform nukeWindow;

	public float countdownTime;

	public virtual void OnMouseEnter()
	{
		// The first true flag wins, so cellSlot3 overrides every other state, and cellSlot1 uses
		// the same textures as upgrade.
		if (cellSlot3 == true)
		{
			renderer.material.SetTexture("_MainTex", cell3Hover);
		}
		else if (cellSlot2 == true)
		{
			renderer.material.SetTexture("_MainTex", cell2Hover);
		}
		else if (cellSlot1 == true)
		{
			renderer.material.SetTexture("_MainTex", hoverUp);
		}
		else if (upgrade == true)
		{
			renderer.material.SetTexture("_MainTex", hoverUp);
		}
		else
		{
			renderer.material.SetTexture("_MainTex", hover);
		}
	}

	/// <summary>
	/// OnMouseExit is also called after a click and after a cooldown to restore the resting texture
	/// for the current slot state.
	/// </summary>
	public virtual void OnMouseExit()
	{
		if (cellSlot3 == true)
		{
			renderer.material.SetTexture("_MainTex", normCell3);
		}
		else if (cellSlot2 == true)
		{
			renderer.material.SetTexture("_MainTex", normCell2);
		}
		else if (cellSlot1 == true)
		{
			renderer.material.SetTexture("_MainTex", normalUp);
		}
		else
		{
			if (upgrade == true)
			{
				renderer.material.SetTexture("_MainTex", normalUp);
			}
			else
			{
				renderer.material.SetTexture("_MainTex", normal);
			}
		}
	}

	public virtual IEnumerator OnMouseDown()
	{
		(gm.GetComponent(typeof(Curr_Level)) as Curr_Level).MiscSFX(15);
		if (cellSlot3 == true)
		{
			renderer.material.SetTexture("_MainTex", cell3Click);
		}
		else if (cellSlot2 == true)
		{
			renderer.material.SetTexture("_MainTex", cell2Click);
		}
		else
		{
			if (cellSlot1 == true)
			{
				renderer.material.SetTexture("_MainTex", clickUp);
			}
			else
			{
				if (upgrade == true)
				{
					renderer.material.SetTexture("_MainTex", clickUp);
				}
				else
				{
					renderer.material.SetTexture("_MainTex", click);
				}
			}
		}
		yield return StartCoroutine((gm.GetComponent(typeof(Curr_Level)) as Curr_Level).YieldTimer(0.1f));
		OnMouseExit();
		// Both balls are found by tag on each click, and both are assumed to exist.
		GameObject currBall = GameObject.FindWithTag("curr_ball");
		GameObject nextBall = GameObject.FindWithTag("next_ball");
		// For flavor 13 without cellSlot3, no ball is loaded; the level is paused and the nuke
		// window opens instead.
		if (flavor == 13)
		{
			if (!cellSlot3)
			{
				(gm.GetComponent(typeof(Curr_Level)) as Curr_Level).Pause();
				(gm.GetComponent(typeof(Curr_Level)) as Curr_Level).DeactivatePopUps();
				(gm.GetComponent(typeof(Curr_Level)) as Curr_Level).ClearSmallScore();
				nukeWindow.gameObject.SetActive(true);
			}
			else
			{
				nextBall.renderer.material = ballReplaceMat;
				currBall.renderer.material = ballReplaceMat;
				(currBall.GetComponent(typeof(ballThrow)) as ballThrow).flavor = flavor;
			}
		}
		else
		{
			// When upgraded, both balls get the Up material and the current ball gets flavorUp
			// instead of flavor.
			if (upgrade == true)
			{
				nextBall.renderer.material = ballReplaceMatUp;
				currBall.renderer.material = ballReplaceMatUp;
				(currBall.GetComponent(typeof(ballThrow)) as ballThrow).flavor = flavorUp;
			}
			else
			{
				nextBall.renderer.material = ballReplaceMat;
				currBall.renderer.material = ballReplaceMat;
				(currBall.GetComponent(typeof(ballThrow)) as ballThrow).flavor = flavor;
			}
		}
		GameObject clickPlane = GameObject.Find("Ball Click Plane");
		// A flavor 13 click marks the ball special only when it loaded the ball, that is, when
		// cellSlot3 is set.
		if (flavor == 13)
		{
			if (cellSlot3 == true)
			{
				((currBall.GetComponent(typeof(ballThrow)) as ballThrow)).special = true;
				((currBall.GetComponent(typeof(ballThrow)) as ballThrow)).usableItem = transform;
			}
		}
		else
		{
			((currBall.GetComponent(typeof(ballThrow)) as ballThrow)).special = true;
			((currBall.GetComponent(typeof(ballThrow)) as ballThrow)).usableItem = transform;
		}
		// The particle emitter is on only for flavors 10 and 15, and is switched off for all
		// others.
		if (flavor == 10 || flavor == 15)
		{
			(currBall.GetComponentInChildren(typeof(ParticleEmitter)) as ParticleEmitter).emit = true;
		}
		else
		{
			(currBall.GetComponentInChildren(typeof(ParticleEmitter)) as ParticleEmitter).emit = false;
		}
		// Flavors 11 and 16 disable the ball click plane's collider, while any other flavor
		// re-enables it.
		if (flavor == 11 || flavor == 16)
		{
			clickPlane.collider.enabled = false;
		}
		else
		{
			clickPlane.collider.enabled = true;
		}
	}

	public virtual IEnumerator ActivateItem()
	{
		GameObject currBall = GameObject.FindWithTag("curr_ball");
		if (flavor != 13)
		{
			collider.enabled = false;
			inactive = true;
			if (upgrade == true)
			{
				renderer.material.SetTexture("_MainTex", inactiveTexUp);
			}
			else
			{
				renderer.material.SetTexture("_MainTex", inactiveTex);
			}
			// If the current player owns item 11, the cooldown is shortened by 15 seconds; for
			// example, a waitTime of 45 gives a countdownTime of 30.
			if (((playList.GetComponent(typeof(Player_List)) as Player_List).currPlayer.GetComponent(typeof(Player)) as Player).items[11] == true)
			{
				if (!upgrade)
				{
					countdownTime = waitTime - 15;
				}
				else
				{
					countdownTime = upWaitTime - 15;
				}
			}
			else
			{
				if (!upgrade)
				{
					countdownTime = waitTime;
				}
				else
				{
					countdownTime = upWaitTime;
				}
			}
			// Speed 1/countdownTime stretches a one-second clip over the whole countdown; for
			// example, 30 seconds gives a speed of about 0.033.
			coolDownBar.animation["Cooldown_animation"].speed = 1 / countdownTime;
			coolDownBar.renderer.enabled = true;
			coolDownBar.animation.Play();
			yield return new WaitForSeconds(countdownTime);
			OnMouseExit();
			inactive = false;
			// The collider comes back only if the ball found when the cooldown began is not on a
			// streak; otherwise the button stays unclickable.
			if (!(currBall.GetComponent(typeof(ballThrow)) as ballThrow).streak)
			{
				collider.enabled = true;
			}
		}
		else
		{
			// Flavor 13 has no cooldown and only clears its cell slots. cellSlot1 survives when
			// upgraded, so OnMouseExit then shows the Up texture.
			cellSlot3 = false;
			cellSlot2 = false;
			if (!upgrade)
			{
				cellSlot1 = false;
			}
			OnMouseExit();
		}
	}
}

public enum MoveType
{
	Time,
	Speed,
}
