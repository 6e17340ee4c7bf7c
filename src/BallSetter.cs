/*
 * Sets up and cycles three balls: the current ball, the next ball and a return ball. Start looks
 * up scene objects by name, waits 0.05 seconds, then claims "queue_ball" objects in a fixed order:
 * next, then return, then current. Each claim retags its ball, so the following lookup finds a
 * different one. RandomBallFlavor picks a flavor from a pin in conveyorArray, and SetFlavor paints
 * whichever ball randomBall points at. BallRotation then moves each ball's material and flavor
 * along the chain, using nextMat and nextFlavor on the next ball's ballThrow as the handoff.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallSetter : MonoBehaviour
{
	public GameObject 	gm;
	private GameObject currBall;
	private GameObject nextBall;
	private GameObject returnBall;
	/// <summary>
	/// Target of SetFlavor; it must be pointed at a ball before RandomBallFlavor is called.
	/// </summary>
	private GameObject randomBall;
	/// <summary>
	/// Flavor picked by RandomBallFlavor; it is used both as the ballMats index and as the ball's
	/// flavor value.
	/// </summary>
	private int choice;
	public Transform 	speedZn;
	public int 	hi;
	/// <summary>
	/// Flavor picked last time; RandomBallFlavor tries not to repeat it.
	/// </summary>
	public int 	lastRand;
	public int 	hibackup;
	/// <summary>
	/// Indexed by flavor, so every pin flavor must be lower than this array's length.
	/// </summary>
	public Material[] 	ballMats = new Material[8];
	public bool 	stopReturn;
	
	public GameObject 	returnShadow;
	public GameObject 	nextShadow;
	public GameObject 	currShadow;

	public bool 	shrunken;
	/// <summary>
	/// Copied into the current ball's charges at startup.
	/// </summary>
	public int 	streakMod;

	public List<Transform> 	conveyorArray = new List<Transform>();
	public GameObject 	pinSetter;
	/// <summary>
	/// With 18 or more pins, only the first depth entries are sampled, so it must not exceed the
	/// list's count.
	/// </summary>
	public int 	depth;
	
	public IEnumerator Start()
	{
		gm = GameObject.Find("Game Manager");
		
		returnShadow = GameObject.Find("Return Ball Shadow");
		nextShadow   = GameObject.Find("Next Ball Shadow");
		currShadow   = GameObject.Find("Curr Ball Shadow");
		
		pinSetter    = GameObject.Find("PinSetter");

		hi = 0;
		lastRand = 0;
		
		yield return new WaitForSeconds(0.05f);
		
		stopReturn = false;

		
		// Next goes first because ReturnBall writes into nextBall's ballThrow, and CurrBall copies
		// nextBall's material.
		yield return StartCoroutine(NextBallStartUp());
		
		ReturnBallStartUp();
		CurrBallStartUp();
	}
	
	public void ReturnBallStartUp()
	{
		//Find the return ball and set it as the return ball rotation
		returnBall = GameObject.FindWithTag("queue_ball");
		// Retagging takes this ball out of the queue_ball set, so later lookups find other balls.
		returnBall.gameObject.tag = "return_ball";
			
		returnShadow.GetComponent<Returnball_Shadow>().enabled = true;

		returnBall.GetComponent<ballThrow>().enabled      = false;
		returnBall.rigidbody.isKinematic = false;
		
		ReturnBall();
	}

	public IEnumerator NextBallStartUp()
	{
		//Find the next ball and set it at the next ball rotation
		nextBall = GameObject.FindWithTag("queue_ball");
		nextBall.gameObject.tag = "next_ball";
		
		nextBall.GetComponent<ballThrow>().enabled      = false;
		// Found by the tag just set, so the flavor roll lands on this ball.
		randomBall = GameObject.FindWithTag("next_ball");
			
		RandomBallFlavor();
		
		nextBall.transform.eulerAngles = new Vector3(358.0024f, 177.6802f, 150.1705f);
		nextBall.transform.position    = new Vector3(0.0f, 0.1095226f, 1.415898f);

		Color e = currShadow.renderer.material.color;
		e.a    = 1;
		currShadow.renderer.material.color         = e;
		
		currShadow.renderer.enabled                = true;
		
		nextBall.collider.isTrigger                = true;

		yield return null;
	}
	
	public void CurrBallStartUp()
	{
		//Find the curr ball and set it at the curr ball rotation
		currBall      = GameObject.FindWithTag("queue_ball");
		currBall.gameObject.tag = "curr_ball";
		
		// Carries streakMod into the ball that is about to be thrown.
		currBall.GetComponent<ballThrow>().charges = streakMod;

		currShadow.GetComponent<Currball_Shadow>().enabled = true;
		currBall.rigidbody.isKinematic = false;
		
		CurrBall();
	}

	public void CurrBall()
	{
		//Freeze ball and set it to curr ball rotation
		currBall.rigidbody.velocity        = new Vector3(0.0f, 0.0f, 0.0f);
		currBall.rigidbody.angularVelocity = new Vector3(0.0f, 0.0f, 0.0f);
		currBall.rigidbody.isKinematic     = true;
		currBall.renderer.enabled          = false;
		
		// Scale is reset to 1 first, so a shrink from an earlier rotation does not stick when
		// shrunken is off.
		Vector3 ballScale = currBall.transform.localScale;
		ballScale.x = 1;
		ballScale.y = 1;
		ballScale.z = 1;
		currBall.transform.localScale = ballScale;
						
		currBall.transform.eulerAngles = new Vector3(358.0024f, 177.6802f, 150.1705f);
		currBall.transform.position    = new Vector3(0.0f, 0.1095226f, 1.415898f);
		
		Vector3 shadowScale = currShadow.transform.localScale;
		shadowScale.x = 1.8f;
		shadowScale.y = 1.8f;
		currShadow.transform.localScale = shadowScale;

		currShadow.transform.position = new Vector3(0.03f, 0.002f, 1.375898f);
		
		// Shrunk mode halves the ball scale to 0.5 and the shadow scale from 1.8 to 0.9. It also
		// lowers the ball from y 0.1095 to 0.0553.
		if(shrunken == true)
		{
			ballScale = currBall.transform.localScale;
			ballScale.x = .5f;
			ballScale.y = .5f;
			ballScale.z = .5f;
			currBall.transform.localScale = ballScale;
			
			Vector3 ballPosition = currBall.transform.position;
			ballPosition.y = .0553f;
			currBall.transform.position = ballPosition;
			
			shadowScale = currShadow.transform.localScale;
			shadowScale.x = .9f;
			shadowScale.y = .9f;
			currShadow.transform.localScale = shadowScale;
		}
		
		//Set all next ball stats to the curr ball
		currBall.renderer.material = nextBall.renderer.material;
		currBall.GetComponent<ballThrow>().flavor  = nextBall.GetComponent<ballThrow>().flavor;
		
		currBall.GetComponent<ballThrow>().special = false;
		currBall.GetComponent<ballThrow>().clicked = false;
		
		// Side buttons come back only once the level has started and the ball is not in a streak.
		if(gm.GetComponent<Curr_Level>().started == true && currBall.GetComponent<ballThrow>().streak == false)
			gm.GetComponent<Curr_Level>().SideBtnsOn();
		
		currBall.GetComponent<ballThrow>().fading = false;
	}

	public void ReturnBall()
	{
		
		returnBall.rigidbody.velocity        = new Vector3(0.0f, 0.0f, 0.0f);
		returnBall.rigidbody.angularVelocity = new Vector3(0.0f, 0.0f, 0.0f);
		
		returnBall.transform.position    = new Vector3(0.8401201f, 0.3570875f, 1.751089f);
		returnBall.transform.eulerAngles = new Vector3(45.0f, 0.0f, -30.0f);
		// Only when stopReturn is set is the return ball frozen in place; otherwise physics keeps
		// acting on it.
		if (	stopReturn == true)
			returnBall.rigidbody.isKinematic = true;


		returnShadow.transform.position  = new Vector3(0.7254967f, 0.9070875f, 1.711089f);

		randomBall = GameObject.FindWithTag("return_ball");
		
		RandomBallFlavor();
		
		// The return ball's freshly rolled look is stored as pending on the next ball; NextBall
		// applies it on the following rotation.
		nextBall.GetComponent<ballThrow>().nextMat     = returnBall.renderer.material;
		nextBall.GetComponent<ballThrow>().nextFlavor  = returnBall.GetComponent<ballThrow>().flavor;
	}
	
	public void NextBall()
	{
		
		// Applies the pending look that the last ReturnBall call stored.
		nextBall.renderer.material = nextBall.GetComponent<ballThrow>().nextMat;
		nextBall.GetComponent<ballThrow>().flavor = nextBall.GetComponent<ballThrow>().nextFlavor;
		
		Vector3 ballScale = nextBall.transform.localScale;
		ballScale.x = 1;
		ballScale.y = 1;
		ballScale.z = 1;
		nextBall.transform.localScale = ballScale;
		
		nextBall.renderer.enabled      = true;
		nextShadow.GetComponent<Projector>().enabled = true;
		
		if(shrunken == true)
			nextBall.animation.Play("nextBall_shrink");
		else
			nextBall.animation.Play("nextBall");
		//Triggers animation of moving next ball from off screen to the next ball position
	}
	
	public void RandomBallFlavor()
	{
		int pinIndex = 0;
		
		// With an empty conveyor nothing changes: the ball keeps its old look and lastRand stays.
		if(conveyorArray.Count > 0)
		{
			// Under 18 pins the whole list is sampled; otherwise only indices 0 to depth-1 are.
			if(conveyorArray.Count < 18)
			{
				pinIndex = Random.Range(0,conveyorArray.Count);
					
				// On a repeat, the first pin with a different flavor wins. For flavors [2,2,5]
				// with lastRand 2 and a roll of 0, the scan gives index 2 and flavor 5. If every
				// pin matches, the repeat stays.
				if(conveyorArray[pinIndex].GetComponent<Pin_Properties>().flavor == lastRand)
	 			{
	 				for(int x = 0; x < conveyorArray.Count; x++)
	 				{
						if(conveyorArray[x].GetComponent<Pin_Properties>().flavor != lastRand)
						{
							pinIndex = x;
							break;
				
						}
					}
				}
			}
			else
			{
				// The integer Random.Range excludes its upper bound, so this yields 0 to depth-1.
				pinIndex = Random.Range(0,depth);
			
				if(conveyorArray[pinIndex].GetComponent<Pin_Properties>().flavor == lastRand)
	 			{
	 				for(int x = 0; x < depth; x++)
	 				{
						if(conveyorArray[x].GetComponent<Pin_Properties>().flavor != lastRand)
						{
							pinIndex = x;
							break;
				
						}
					}
				}
			}
		
			lastRand = conveyorArray[pinIndex].GetComponent<Pin_Properties>().flavor;
			choice   = conveyorArray[pinIndex].GetComponent<Pin_Properties>().flavor;
			SetFlavor();
		}
	}
	
	public void SetFlavor()
	{
		//Based on the random flavor apply it to the ball that needs it
		randomBall.renderer.material    = ballMats[choice];
		randomBall.GetComponent<ballThrow>().flavor  = choice;
	}
	
	/// <summary>
	/// NextBall must read the pending values before ReturnBall overwrites them with new ones.
	/// </summary>
	public void BallRotation()
	{
		NextBall();
		CurrBall();
		ReturnBall();
	}
}
