/*
 * Click target that moves the next and current balls from a side position back to center by
 * playing a side slide clip in reverse. Hover and click swap the button texture. On click, the
 * click texture shows for 0.1 seconds through Curr_Level.YieldTimer, and then both balls are found
 * by tag. The slide happens only while time is running and the current ball has not been clicked.
 * The ball's x position picks the left or right clip, and the "_S" clips are used when BallSetter
 * is shrunken.
 */
using System.Collections;
using UnityEngine;

public class Ball_Slide_center : MonoBehaviour
{
	public GameObject 	gm;
	public Texture 	normal;
	public Texture 	hover;
	public Texture 	click;
	public GameObject 	nextBall;
	public GameObject 	currBall;
	public GameObject 	ballSetter;
	
	public void Start()
	{
		gm = GameObject.Find("Game Manager");
		
		ballSetter = GameObject.FindWithTag("ball_setter");
	}
	
	public void OnMouseEnter()
    {
    	renderer.material.SetTexture("_MainTex", hover);
    }

    public void OnMouseExit()
    {
        renderer.material.SetTexture("_MainTex", normal);
    }

    public IEnumerator OnMouseDown()
    {
        renderer.material.SetTexture("_MainTex", click);
        // The texture reset and the slide wait for the 0.1 second timer to finish.
        yield return StartCoroutine(gm.GetComponent<Curr_Level>().YieldTimer(.1f));
        renderer.material.SetTexture("_MainTex", normal);
		
		GameObject nextBall;
		nextBall = GameObject.FindWithTag("next_ball");
		
		GameObject currBall;
		currBall      = GameObject.FindWithTag("curr_ball");
		
		// A timeScale of zero or less blocks the slide, and so does a ball whose clicked flag is
		// set.
		if(!(Time.timeScale <= 0) && currBall.GetComponent<ballThrow>().clicked == false)
		{
			if(ballSetter.GetComponent<BallSetter>().shrunken == false)
			{
				// Exact float match, so the slide fires only when the ball sits exactly at the
				// side position of x 0.4569431.
				if(currBall.transform.position.x == .4569431f)
				{
					nextBall.animation["Ball_Slide left"].speed     = -1;
					// Starting at the clip's end with speed -1 plays the left slide backwards,
					// returning the ball to center.
					nextBall.animation["Ball_Slide left"].time      = nextBall.animation["Ball_Slide left"].length;
			
					currBall.animation["Ball_Slide left"].speed    = -1;
					currBall.animation["Ball_Slide left"].time    = currBall.animation["Ball_Slide left"].length;
			
					nextBall.animation.Play("Ball_Slide left");
					currBall.animation.Play("Ball_Slide left");
				}
		
				if(currBall.transform.position.x == -.4569431f)
				{
					nextBall.animation["Ball_Slide right"].speed     = -1;
					nextBall.animation["Ball_Slide right"].time      = nextBall.animation["Ball_Slide right"].length;
			
					currBall.animation["Ball_Slide right"].speed    = -1;
					currBall.animation["Ball_Slide right"].time    = currBall.animation["Ball_Slide right"].length;
			
					nextBall.animation.Play("Ball_Slide right");
					currBall.animation.Play("Ball_Slide right");
				}
			}
			else
			{
				if(currBall.transform.position.x == .4569431f)
				{
					nextBall.animation["Ball_Slide left_S"].speed     = -1;
					nextBall.animation["Ball_Slide left_S"].time      = nextBall.animation["Ball_Slide left"].length;
			
					currBall.animation["Ball_Slide left_S"].speed    = -1;
					currBall.animation["Ball_Slide left_S"].time    = currBall.animation["Ball_Slide left"].length;
			
					nextBall.animation.Play("Ball_Slide left_S");
					currBall.animation.Play("Ball_Slide left_S");
				}
		
				if(currBall.transform.position.x == -.4569431f)
				{
					nextBall.animation["Ball_Slide right_S"].speed     = -1;
					nextBall.animation["Ball_Slide right_S"].time      = nextBall.animation["Ball_Slide right"].length;
			
					currBall.animation["Ball_Slide right_S"].speed    = -1;
					currBall.animation["Ball_Slide right_S"].time    = currBall.animation["Ball_Slide right"].length;
			
					nextBall.animation.Play("Ball_Slide right_S");
					currBall.animation.Play("Ball_Slide right_S");
				}
			}
		}
	}
}
