/*
 * Draws a status line through OnGUI: a countdown while timeStarted is set, and a guiNumber label
 * for each other started flag. When the countdown reaches zero it sets defeatType 2 on the
 * Curr_Level component of the same object and calls Defeat.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Stopwatch : MonoBehaviour {
	
	public int laneStartTime;
	public int countDownStart;
	public int remainingTime;
	public string textTime;
	public bool strikeStarted;
	public bool timeStarted;
	public bool ballStarted;
	public bool missStarted;
	public bool warningStarted;
	public bool specialStarted; 
	
	public GUIStyle timeStyle;
	
	public int guiNumber;//used to display ball, streak, etc in guiText
	public int minutes;
	public int seconds;
	
	public virtual void OnGUI () {
		if(timeStarted == true){
			//cycle minutes/seconds
			remainingTime = (int)((countDownStart + 1) - (Time.time - laneStartTime));
			minutes = (remainingTime / 60);
			seconds = (remainingTime % 60);
			
			//Display
			textTime =String.Format("{0:0}:{1:00}", minutes, seconds);
			GUI.Label(new Rect(41, 250, 100, 30), ("Time remaining - " + textTime), timeStyle);
			//when done, call defeat
			if(remainingTime == 0){
				// Clearing timeStarted first keeps Defeat from being called again on later OnGUI
				// passes.
				timeStarted = false;
				transform.GetComponent<Curr_Level>().defeatType = 2;
				transform.GetComponent<Curr_Level>().Defeat();
			}
		}
		
		if(ballStarted == true){
			//Display
			GUI.Label(new Rect(41, 250, 100, 30), ("Balls remaining: " + guiNumber), timeStyle);
		}
		
		if(strikeStarted == true) {
			//Display
			GUI.Label(new Rect(41, 250, 100, 30), ("Strikes: " + guiNumber), timeStyle);
		}
		
		if(missStarted == true) {
			//Display
			GUI.Label(new Rect(41, 250, 100, 30), ("Misses: " + guiNumber), timeStyle);
		}
		
		if(warningStarted == true) {
			//Display
			GUI.Label(new Rect(41, 250, 100, 30), ("Foul Line Warnings: " + guiNumber), timeStyle);
		}
		
		if(specialStarted == true) {
			//Display
			GUI.Label(new Rect(41, 250, 100, 30), ("Special Balls used: " + guiNumber), timeStyle);
		}

	}
}
