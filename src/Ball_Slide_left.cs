/*
 * Click target that slides the next and current balls one step left, using the same texture swap,
 * 0.1 second delay and pause and clicked guard as the center button. From center (x 0) it plays
 * "Ball_Slide left" forward. From the right position (x -0.4569431) it plays "Ball_Slide left2".
 * Shrunken mode uses the "_S" variants.
 */
using System.Collections;
using UnityEngine;

public class Ball_Slide_left : MonoBehaviour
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
        yield return StartCoroutine(gm.GetComponent<Curr_Level>().YieldTimer(.1f));
        renderer.material.SetTexture("_MainTex", normal);
		
		GameObject nextBall;
		nextBall = GameObject.FindWithTag("next_ball");
		
		GameObject currBall;
		currBall      = GameObject.FindWithTag("curr_ball");
		
		if(!(Time.timeScale <= 0) && currBall.GetComponent<ballThrow>().clicked == false)
		{
			if(ballSetter.GetComponent<BallSetter>().shrunken == false)
			{
				if(currBall.transform.position.x == 0.0f)
				{
					// Speed is forced back to 1 because the center button leaves this clip at -1
					// after reversing it.
					nextBall.animation["Ball_Slide left"].speed     = 1;
					currBall.animation["Ball_Slide left"].speed    = 1;
			
					nextBall.animation.Play("Ball_Slide left");
					currBall.animation.Play("Ball_Slide left");
				}
		
				// A separate clip handles the jump from the right position, since "Ball_Slide
				// left" starts from center.
				if(currBall.transform.position.x == -.4569431f)
				{
					nextBall.animation.Play("Ball_Slide left2");
					currBall.animation.Play("Ball_Slide left2");	
				}
			}
			else
			{
				if(currBall.transform.position.x == 0.0f)
				{
					nextBall.animation["Ball_Slide left_S"].speed     = 1;
					currBall.animation["Ball_Slide left_S"].speed    = 1;
			
					nextBall.animation.Play("Ball_Slide left_S");
					currBall.animation.Play("Ball_Slide left_S");
				}
		
				if(currBall.transform.position.x == -.4569431f)
				{
					nextBall.animation.Play("Ball_Slide left2_S");
					currBall.animation.Play("Ball_Slide left2_S");	
				}
			}
		}
	}
}
