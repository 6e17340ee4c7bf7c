/*
 * Makes a clickable button that swaps its texture on hover and click, then slides the current and
 * next balls right by playing one of four animation clips. The clip depends on whether the ball
 * setter is shrunken and on the current ball's x position. Nothing plays while time is paused or
 * once the current ball is clicked.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ball_Slide_right : MonoBehaviour {
	
	public GameObject gm;
	public Texture normal;
	public Texture hover;
	public Texture click;
	public GameObject nextBall;
	public GameObject currBall;
	public GameObject ballSetter;
	
	////<summary> Setup object</summary>
	public void  Start (){
		gm = GameObject.Find("Game Manager");
		ballSetter = GameObject.FindWithTag("ball_setter");
	}
	
	////<summary> Change to hover</summary>
	public void  OnMouseEnter (){
		renderer.material.SetTexture("_MainTex", hover);
	}
	
	////<summary> Change to normal</summary>
	public void  OnMouseExit (){
		renderer.material.SetTexture("_MainTex", normal);
	}
	
	////<summary> Return to normal after delay</summary>
	///<returns> IEnumerator</returns>
	public IEnumerator  OnMouseDown (){
		renderer.material.SetTexture("_MainTex", click);
		// The click texture stays for the 0.1 second timer, and the ball checks run only after it
		// ends.
		yield return StartCoroutine(gm.GetComponent<Curr_Level>().YieldTimer(0.1f));
		renderer.material.SetTexture("_MainTex", normal);
		
		// These locals hide the public fields, so the balls are looked up by tag again on each
		// click.
		var nextBall = GameObject.FindWithTag("next_ball");
		var currBall = GameObject.FindWithTag("curr_ball");
	
		////<summary> Play animation</summary>
		if (Time.timeScale > 0 && !(currBall.GetComponent<ballThrow>().clicked)) {
			if (!(ballSetter.GetComponent<BallSetter>().shrunken)) {
				// These are exact float comparisons: only an x of exactly 0 or 0.4569431 plays a
				// clip, and any other position does nothing.
				if (currBall.transform.position.x == 0) {
					// Speed is set to 1 before playing the first clips, while the "right2" clips
					// keep whatever speed they already have.
					nextBall.animation["Ball_Slide right"].speed = 1;
					currBall.animation["Ball_Slide right"].speed = 1;
					nextBall.animation.Play("Ball_Slide right");
					currBall.animation.Play("Ball_Slide right");
				}
				if (currBall.transform.position.x == 0.4569431f) {
					nextBall.animation.Play("Ball_Slide right2");
					currBall.animation.Play("Ball_Slide right2");	
				}
			}
			else {
				if (currBall.transform.position.x == 0) {
					nextBall.animation["Ball_Slide right_S"].speed = 1;
					currBall.animation["Ball_Slide right_S"].speed = 1;
					nextBall.animation.Play("Ball_Slide right_S");
					currBall.animation.Play("Ball_Slide right_S");
				}
				if (currBall.transform.position.x == 0.4569431f) {
					nextBall.animation.Play("Ball_Slide right2_S");
					currBall.animation.Play("Ball_Slide right2_S");
				}
			}
		}
	}
}
